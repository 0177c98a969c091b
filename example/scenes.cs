// The host's part: the scenes that Unity would load, built as the game holds them.
using UnityEngine;
using UnityEngine.UI;

public static class scenes {
	public const string interstitialId = "interstitial-placeholder";
	
	// A new launch: the "global" prefab registered, then the loading scene.
	public static SpriteRenderer launch(){
		Host.NewLaunch();
		Host.Prefab("global", typeof(global)).GetComponent<global>().InterstitialUnityId = interstitialId;
		return loading();
	}
	
	// Returns the tips' renderer, which shows the loading tip.
	public static SpriteRenderer loading(){
		Application.LoadLevel("loading");
		Host.Frame();
		SpriteRenderer tips = new GameObject("tips").AddComponent<SpriteRenderer>();
		new GameObject("loading").AddComponent<loading>();
		return tips;
	}
	
	// The race: the player's car, the game manager, the chase camera, the HUD, one police car and one HUD icon.
	public static void level(){
		GameObject player = new GameObject("player");
		player.tag = "player";
		player.AddComponent<Rigidbody>();
		VehicleControl car = player.AddComponent<VehicleControl>();
		car.hardCrashSound = player.AddComponent<AudioSource>();
		car.lowCrashSound = player.AddComponent<AudioSource>();
		new GameObject("gamemanager").AddComponent<gamemanagerscript>().nbrpolice = 1;
		
		GameObject camera = new GameObject("camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 2, -6);
		camera.AddComponent<Camera>();
		camera.AddComponent<VehicleCamera>().modeview = "";
		
		VehicleGUI hud = new GameObject("hud").AddComponent<VehicleGUI>();
		hud.tachometerNeedle = new GameObject("tachometerNeedle").AddComponent<Image>();
		hud.barShiftGUI = new GameObject("barShiftGUI").AddComponent<Image>();
		hud.barDamageGUI = new GameObject("barDamageGUI").AddComponent<Image>();
		hud.speedText = new GameObject("speedText").AddComponent<Text>();
		hud.GearText = new GameObject("GearText").AddComponent<Text>();
		hud.MoneyPlayer = new GameObject("MoneyPlayer").AddComponent<Text>();
		
		GameObject police = new GameObject("policebot");
		police.transform.position = new Vector3(4, 0, -8);
		police.AddComponent<Rigidbody>();
		VehicleBot bot = police.AddComponent<VehicleBot>();
		bot.carWheels = new VehicleBot.CarWheels { setting = new VehicleBot.WheelSetting(), wheels = new VehicleBot.ConnectWheel {
			frontRight = wheel(police, "frontRight", 0.8f, 1.3f), frontLeft = wheel(police, "frontLeft", -0.8f, 1.3f),
			backRight = wheel(police, "backRight", 0.8f, -1.3f), backLeft = wheel(police, "backLeft", -0.8f, -1.3f) } };
		bot.carSetting = new VehicleBot.CarSetting();
		bot.maxspeed = 120;
		new GameObject("Colliderloin").transform.parent = police.transform;
		
		GameObject icon = new GameObject("icon");
		icon.AddComponent<SpriteRenderer>();
		icon.AddComponent<XScaleModifayer>().calulateStartOnly = true;
		icon.ScreenPlacement(ScreenPosition.UpperLeft, new Vector2(60, 40));
	}
	
	static Transform wheel(GameObject car, string name, float x, float z){
		Transform wheel = new GameObject(name).transform;
		wheel.parent = car.transform;
		wheel.localPosition = new Vector3(x, 0.3f, z);
		return wheel;
	}
}
