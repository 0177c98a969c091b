/*
 * A Unity component that lives across scene loads and holds the game's fixed tables: sixteen level
 * entries and nine car spec entries. Awake keeps the object alive between scenes, initializes the
 * ad controller with the configured interstitial id, and seeds PlayerPrefs with default money, car
 * and track strings on first launch. It then starts analytics and sets globalload as its last
 * step. Update reacts to two public flags and turns each one into a single load or show call on
 * the ad controller.
 */
using UnityEngine;
public class global : MonoBehaviour {
	public int selectcar=0;
	public int selectlevel=0;
	/// <summary>
	/// Set true only as the last statement of Awake, so a true value means the PlayerPrefs seeding
	/// and the ad and analytics calls have all run.
	/// </summary>
	public bool globalload=false;
	/// <summary>
	/// Sixteen entries, the same count as the playertrack0 to playertrack15 keys seeded in Awake.
	/// Arguments are name, dmoney, daddmoney, dnewlevelmoney, nbrstartpolice, startpos and
	/// objectifspos. For example, "green forest" gets 200, 20, 2000 and 2, starts at (-338,2,-78)
	/// and lists five objective positions. Objective lists range from 4 entries ("higher") to 11
	/// ("over the montain"), so any reader of them should use Length rather than assume a fixed
	/// size.
	/// </summary>
	public leveldataclass[] leveldata=new leveldataclass[]{new leveldataclass("Welcome",50,5,500,20,new Vector3(815,2,786),new Vector3[]{new Vector3(712,0,795),new Vector3(605,0,813),new Vector3(603,0,956),new Vector3(115,0,882),new Vector3(105,0,555)}),

	new leveldataclass("money never sleep",50,5,500,0,new Vector3(895,18,-140),new Vector3[]{new Vector3(787,0,-147),new Vector3(718,0,-91),new Vector3(705,0,8),new Vector3(616,0,174),new Vector3(777,0,296),new Vector3(920,0,259),new Vector3(893,0,106),new Vector3(805,0,-11)}),

	new leveldataclass("green forest",200,20,2000,2,new Vector3(-338,2,-78),new Vector3[]{new Vector3(-96,0,-109),new Vector3(3,0,-15),new Vector3(-86,0,181),new Vector3(-424,0,202),new Vector3(-308,0,-9)}),
	new leveldataclass("shopping list",400,40,4000,0,new Vector3(-284,2,585),new Vector3[]{new Vector3(3,0,597),new Vector3(303,0,597),new Vector3(505,0,597),new Vector3(704,0,597),new Vector3(304,0,597),new Vector3(-195,0,597)}),

	new leveldataclass("over the montain",700,70,7000,5,new Vector3(955,4,1029),new Vector3[]{new Vector3(1008,18,1061),new Vector3(1095,18,884),new Vector3(1075,18,720),new Vector3(1079,24,510),new Vector3(1050,50,411),new Vector3(1168,22,123),new Vector3(1062,37,330),new Vector3(1125,35,423),new Vector3(995,19,609),new Vector3(1010,19,797),new Vector3(1099,18,943)}),
	new leveldataclass("Highway to hell",1000,100,10000,2,new Vector3(-322,2,904),new Vector3[]{new Vector3(103,0,904),new Vector3(504,0,904),new Vector3(899,0,915),new Vector3(504,0,927),new Vector3(103,0,927),new Vector3(-299,0,915)}),

	new leveldataclass("roof to roof",1500,150,15000,3,new Vector3(573,20,243),new Vector3[]{new Vector3(439,0,175),new Vector3(305,0,97),new Vector3(325,0,296),new Vector3(508,0,377),new Vector3(572,18,247)}),
	new leveldataclass("vamos a la playa",1700,120,19000,8,new Vector3(687,2,969),new Vector3[]{new Vector3(424,0,1105),new Vector3(-105,0,967),new Vector3(-354,0,1089),new Vector3(-383,0,647),new Vector3(-460,0,948),new Vector3(107,0,1046),new Vector3(574,0,964)}),

	new leveldataclass("deep in the city",2400,240,24000,5,new Vector3(15,2,379),new Vector3[]{new Vector3(5,0,695),new Vector3(206,0,496),new Vector3(303,0,595),new Vector3(105,0,396),new Vector3(-82,0,200),new Vector3(106,0,395)}),
	new leveldataclass("a little journey",2800,280,28000,8,new Vector3(731,2,712),new Vector3[]{new Vector3(1049,18,703),new Vector3(1050,18,977),new Vector3(905,0,995),new Vector3(655,0,874),new Vector3(703,0,722)}),

	new leveldataclass("demolition derby",3300,330,33000,10,new Vector3(462,2,180),new Vector3[]{new Vector3(424,0,248),new Vector3(386,0,361),new Vector3(208,0,379),new Vector3(315,0,105),new Vector3(425,0,163)}),
	new leveldataclass("higher",3900,390,39000,10,new Vector3(-135,13,352),new Vector3[]{new Vector3(-41,18,219),new Vector3(4,2,94),new Vector3(-208,0,214),new Vector3(-245,11,341)}),

	new leveldataclass("north to south",4500,450,45000,5,new Vector3(935,2,696),new Vector3[]{new Vector3(309,0,696),new Vector3(-317,0,650),new Vector3(210,0,597),new Vector3(920,0,646)}),
	new leveldataclass("king of the hill",5200,520,52000,10,new Vector3(366,2,377),new Vector3[]{new Vector3(462,4,550),new Vector3(552,11,323),new Vector3(747,5,148),new Vector3(928,15,-124),new Vector3(709,2,396),new Vector3(388,0,404)}),
	new leveldataclass("around the world",6000,600,60000,15,new Vector3(-302,2,904),new Vector3[]{new Vector3(912,0,905),new Vector3(912,0,-10),new Vector3(-304,0,-16),new Vector3(-302,2,904)}),

	new leveldataclass("mission impossible",9000,900,90000,20,new Vector3(205,200,281),new Vector3[]{new Vector3(205,0,295),new Vector3(205,0,394),new Vector3(205,0,295),//1-2-3
		new Vector3(105,2,295),new Vector3(205,2,295),new Vector3(205,2,195),new Vector3(205,2,295),new Vector3(305,2,295) //4-5-6-7-8
		})
	
	};
	/// <summary>
	/// Nine entries, matching the playercar0 to playercar8 keys. Each entry holds exactly seven
	/// Vector4 values, the same count as the seven numbers before the status word in a saved car
	/// string. Every row has at least one all-zero Vector4, so code indexing into insidespec must
	/// handle zero vectors.
	/// </summary>
	public carspecclass[] carspec=new carspecclass[]{new carspecclass(new Vector4[]{new Vector4(100,130,10,100),new Vector4(0.5f,0.7f,12,100),new Vector4(0.02f,0.05f,10,100),new Vector4(0,0,0,0),new Vector4(0,0,0,0),new Vector4(0.2f,0.1f,12,100),new Vector4(0,0,0,0)}),
	new carspecclass(new Vector4[]{new Vector4(0,0,0,0),new Vector4(0.8f,1f,10,500),new Vector4(0,0,0,0),new Vector4(150,200,20,400),new Vector4(2000,5000,15,400),new Vector4(0.15f,0.25f,12,500),new Vector4(0,0,0,0)}),
	new carspecclass(new Vector4[]{new Vector4(130,150,15,700),new Vector4(0,0,0,0),new Vector4(0.03f,0.06f,10,1000),new Vector4(0,0,0,0),new Vector4(0,0,0,0),new Vector4(0.25f,0.15f,10,1000),new Vector4(27,33,12,900)}),
	new carspecclass(new Vector4[]{new Vector4(120,140,10,2000),new Vector4(1.1f,1.2f,15,1500),new Vector4(0,0,0,0),new Vector4(150,200,12,1800),new Vector4(0,0,0,0),new Vector4(0.3f,0.25f,10,2000),new Vector4(0,0,0,0)}),
	new carspecclass(new Vector4[]{new Vector4(150,170,12,4000),new Vector4(0,0,0,0),new Vector4(0.03f,0.06f,15,3000),new Vector4(200,250,10,5000),new Vector4(0,0,0,0),new Vector4(0,0,0,0),new Vector4(30,40,10,4000)}),
	new carspecclass(new Vector4[]{new Vector4(0,0,0,0),new Vector4(2.2f,2.7f,20,6000),new Vector4(0.04f,0.08f,12,7000),new Vector4(0,0,0,0),new Vector4(10000,30000,8,9000),new Vector4(0,0,0,0),new Vector4(35,45,10,7000)}),
	new carspecclass(new Vector4[]{new Vector4(140,160,10,10000),new Vector4(1.7f,1.9f,15,9000),new Vector4(0,0,0,0),new Vector4(200,250,12,10000),new Vector4(0,0,0,0),new Vector4(0.25f,0.2f,8,12000),new Vector4(0,0,0,0)}),
	new carspecclass(new Vector4[]{new Vector4(200,250,15,15000),new Vector4(0,0,0,0),new Vector4(0.04f,0.08f,10,17000),new Vector4(0,0,0,0),new Vector4(3000,10000,10,16000),new Vector4(0,0,0,0),new Vector4(30,40,10,15000)}),
	new carspecclass(new Vector4[]{new Vector4(300,400,10,25000),new Vector4(2,2.3f,12,24000),new Vector4(0,0,0,0),new Vector4(400,600,10,27000),new Vector4(1500,3000,15,24000),new Vector4(0,0,0,0),new Vector4(0,0,0,0)})};
	/// <summary>
	/// Serialized field, so it can be set in the inspector; its only use here is the Init call in
	/// Awake.
	/// </summary>
	public string InterstitialUnityId;
	void Awake()
	{
		// Don't destroy this object during level-loads.
		DontDestroyOnLoad(transform.gameObject);
		
		// Always initialize before calling any other methods.
		AndroidAdMobController.instance.Init(InterstitialUnityId);
		

		 
		// GetString returns an empty string for a missing key, so this block runs only when the
		// marker key has never been written, which means first launch or cleared prefs. The marker
		// is written last, so later launches skip the block and keep saved progress.
		if(PlayerPrefs.GetString("debutdujeu")==string.Empty){
			PlayerPrefs.SetFloat("moneywon",0);
			PlayerPrefs.SetString("finishmessage",string.Empty);
			PlayerPrefs.SetFloat("playermoney",0);
			// Each car string holds seven comma-separated zeros followed by a status word, and all
			// nine cars start as "lock".
			PlayerPrefs.SetString("playercar0","0,0,0,0,0,0,0,lock");
			PlayerPrefs.SetString("playercar1","0,0,0,0,0,0,0,lock");
			PlayerPrefs.SetString("playercar2","0,0,0,0,0,0,0,lock");
			PlayerPrefs.SetString("playercar3","0,0,0,0,0,0,0,lock");
			PlayerPrefs.SetString("playercar4","0,0,0,0,0,0,0,lock");
			PlayerPrefs.SetString("playercar5","0,0,0,0,0,0,0,lock");
			PlayerPrefs.SetString("playercar6","0,0,0,0,0,0,0,lock");
			PlayerPrefs.SetString("playercar7","0,0,0,0,0,0,0,lock");
			PlayerPrefs.SetString("playercar8","0,0,0,0,0,0,0,lock");
			// Each track string holds three zeros and a status word. Tracks 0 and 1 start as
			// "dispo" and tracks 2 to 15 start as "lock".
			PlayerPrefs.SetString("playertrack0","0,0,0,dispo");
			PlayerPrefs.SetString("playertrack1","0,0,0,dispo");
			PlayerPrefs.SetString("playertrack2","0,0,0,lock");
			PlayerPrefs.SetString("playertrack3","0,0,0,lock");
			PlayerPrefs.SetString("playertrack4","0,0,0,lock");
			PlayerPrefs.SetString("playertrack5","0,0,0,lock");
			PlayerPrefs.SetString("playertrack6","0,0,0,lock");
			PlayerPrefs.SetString("playertrack7","0,0,0,lock");
			PlayerPrefs.SetString("playertrack8","0,0,0,lock");
			PlayerPrefs.SetString("playertrack9","0,0,0,lock");
			PlayerPrefs.SetString("playertrack10","0,0,0,lock");	
			PlayerPrefs.SetString("playertrack11","0,0,0,lock");
			PlayerPrefs.SetString("playertrack12","0,0,0,lock");
			PlayerPrefs.SetString("playertrack13","0,0,0,lock");
			PlayerPrefs.SetString("playertrack14","0,0,0,lock");
			PlayerPrefs.SetString("playertrack15","0,0,0,lock");	
			PlayerPrefs.SetString("debutdujeu","oui");		
		}
		// Runs on every launch, after the first-run seeding, so the "startgame" view is sent each
		// time this object wakes.
		AndroidGoogleAnalytics.instance.StartTracking();
		AndroidGoogleAnalytics.instance.SendView("startgame");
		


		globalload=true;
	}
	
	public bool loadinterpub;
	public bool showinterpub;
	/// <summary>
	/// Other code requests ad work by setting a flag. Each flag is cleared before its controller
	/// call, so one true value produces exactly one call. If both flags are set in the same frame,
	/// the load call runs before the show call.
	/// </summary>
	void Update() {
		if(loadinterpub){
			loadinterpub=false;
			AndroidAdMobController.instance.LoadInterstitialAd();
		}
		if(showinterpub){
			showinterpub=false;
			AndroidAdMobController.instance.ShowInterstitialAd();
		}

		
		
	}

	
	/// <summary>
	/// Built fresh on each read from the current scene name and this object's name. Scene "menu"
	/// with object "global" gives "menu_global". The object survives scene loads, so the value
	/// changes after each load.
	/// </summary>
	public string sceneBannerId {
		get {
			return Application.loadedLevelName + "_" + gameObject.name;
		}
	}
	/// <summary>
	/// Plain data holder whose constructor assigns each argument to the matching field. The 20-slot
	/// array from the field initializer is replaced by the caller's array, so objectifspos ends up
	/// with whatever length the caller passes.
	/// </summary>
	public class leveldataclass {
		public string name;
		public int dmoney;
		public int daddmoney;
		public int dnewlevelmoney;
		public int nbrstartpolice;
		
		public Vector3 startpos;
		public Vector3[] objectifspos=new Vector3[20];
		
		public leveldataclass(string namebis, int dmoneybis, int daddmoneybis, int dnewlevelmoneybis, int nbrstartpolicebis, Vector3 startposbis, Vector3[] objectifsposbis){			
			name=namebis;	
			dmoney=dmoneybis;
			daddmoney=daddmoneybis;
			dnewlevelmoney=dnewlevelmoneybis;
			nbrstartpolice=nbrstartpolicebis;

			startpos=startposbis;
			objectifspos=objectifsposbis;
		}
		
	}
	/// <summary>
	/// Holds one car's seven Vector4 values. The constructor replaces the 7-slot default with the
	/// caller's array, so its length comes from the caller.
	/// </summary>
	public class carspecclass{
		public Vector4[] insidespec=new Vector4[7];
		public carspecclass(Vector4[] insidespecbis){
		insidespec=insidespecbis;
		}
	}

}
