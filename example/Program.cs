// The start: launches the game as the Unity host would, from the save data in PlayerPrefs.txt,
// and prints what the player would see.
using System;
using UnityEngine;

SpriteRenderer tips = scenes.launch();
while (Application.loadedLevelName == "loading") Host.Frame();
Console.WriteLine("loading tip: " + tips.sprite.name);
Console.WriteLine("level: " + Application.loadedLevelName + ", car " + GameObject.Find("/global(Clone)").GetComponent<global>().selectcar);
if (Application.loadedLevelName != "level") {
	Console.WriteLine("the menu loaded (its scripts are not part of this code)");
	return;
}

scenes.level();
GameObject player = GameObject.Find("/player"), police = GameObject.Find("/policebot");
Rigidbody body = player.GetComponent<Rigidbody>();
VehicleGUI hud = GameObject.Find("/hud").GetComponent<VehicleGUI>();
VehicleBot bot = police.GetComponent<VehicleBot>();
gamemanagerscript manager = GameObject.Find("/gamemanager").GetComponent<gamemanagerscript>();
Camera camera = Camera.main;
GameObject icon = GameObject.Find("/icon");
Console.WriteLine("HUD icon: scale " + icon.transform.localScale.x.ToString("F2") + ", on screen at " + camera.WorldToScreenPoint(icon.transform.position) + " of " + Screen.width + "x" + Screen.height);
Console.WriteLine("police cars: " + manager.nbrpolice);

for (int frame = 1; GameObject.Find("/policebot") != null && frame < 2000; frame++) {
	// The physics: the player's car speeds up along its forward.
	body.velocity = body.velocity + player.transform.forward * (5 * Time.deltaTime);
	if (frame == 10) {
		Console.WriteLine("crash between the player and the police car");
		ContactPoint contact = new ContactPoint { point = player.transform.position + new Vector3(3, 0, 0) };
		player.SendMessage("OnCollisionEnter", new Collision { contacts = new[] { contact }, transform = police.transform });
		police.SendMessage("OnCollisionEnter", new Collision { contacts = new[] { contact }, transform = player.transform });
	}
	Host.Frame();
	if (frame % 25 == 0) {
		float needle = hud.tachometerNeedle.rectTransform.eulerAngles.z;
		string gearColor = hud.GearText.color.Equals(Color.green) ? "green" : hud.GearText.color.Equals(Color.red) ? "red" : "white";
		float torque = 0;
		foreach (Transform child in police.transform) if (child.name == "frontRightWheelCollider") torque = child.GetComponent<WheelCollider>().motorTorque;
		Console.WriteLine("frame " + frame + ": speed " + hud.speedText.text + ", gear " + hud.GearText.text + " (" + gearColor + "), money " + hud.MoneyPlayer.text
			+ ", needle " + (needle > 180 ? needle - 360 : needle).ToString("F0") + ", shift bar " + hud.barShiftGUI.rectTransform.localScale.x.ToString("F2")
			+ ", damage bar " + hud.barDamageGUI.rectTransform.localScale.x.ToString("F2"));
		Console.WriteLine("  camera " + camera.transform.position + ", fov " + camera.fieldOfView.ToString("F1")
			+ "; police " + Vector3.Distance(player.transform.position, police.transform.position).ToString("F1") + " units away, heading " + police.transform.eulerAngles.y.ToString("F0")
			+ ", torque " + torque.ToString("F0") + ", gear setting " + bot.carSetting.maxgear + ", far collider " + (bot.activeColliderloin ? "on" : "off"));
	}
}
Console.WriteLine("police car despawned; police cars: " + manager.nbrpolice);

foreach (string view in new[] { "end", "win" }) {
	camera.GetComponent<VehicleCamera>().modeview = view;
	for (int frame = 0; frame < 50; frame++) Host.Frame();
	Console.WriteLine("camera \"" + view + "\" view after 1 s: position " + camera.transform.position + ", angles " + camera.transform.eulerAngles);
}
