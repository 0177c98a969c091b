/*
 * Acts as a loading screen: it reuses or creates the shared global object, shows a random tip
 * sprite, then polls each frame until that object sets globalload and picks a scene once.
 */
using UnityEngine;

public class loading : MonoBehaviour {
	GameObject global;
	global globalScript;
	bool interglobalload;
	bool loadinit;
	string[] playerspectrack=new string[4];
	// Use this for initialization
	void Start () {
		if(GameObject.Find("/global(Clone)") == null){
			// Marks that global was created here, which later sends the player to the menu.
			loadinit=true;
			global=Instantiate(Resources.Load("global"),transform.position,transform.rotation) as GameObject;
		}
		else{
			global=GameObject.Find("/global(Clone)");
		}
		globalScript=global.GetComponent<global>();
		// The integer overload of Random.Range excludes its upper bound, so the sprite picked is
		// one of bot0 to bot3.
		GameObject.Find("/tips").GetComponent<SpriteRenderer>().sprite=Resources.Load("menu/loading/bot"+Random.Range(0,4),typeof(Sprite)) as Sprite;
	}
	
	// Update is called once per frame
	void Update () {
		if(!interglobalload){
			if(globalScript.globalload){
				playerspectrack=PlayerPrefs.GetString("playertrack0").Split(","[0]);
				// Needs at least three comma-separated fields in playertrack0.
				if(playerspectrack[2]=="0"){
					globalScript.selectcar=4;
					Application.LoadLevel("level");
				}
				else if(loadinit){
					Application.LoadLevel("menu");
				}
				else if(globalScript.selectlevel!=0 && PlayerPrefs.GetString("finishmessage")==string.Empty){
					Application.LoadLevel("level");
				}
				else{
					Application.LoadLevel("menu");
				}
				// Stops the scene from being loaded again on later frames.
				interglobalload=true;
			}
		}
	}
}
