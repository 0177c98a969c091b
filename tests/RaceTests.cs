using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests {
	static VehicleControl car { get { return play.find<VehicleControl>("player"); } }
	static Rigidbody body { get { return play.find<Rigidbody>("player"); } }
	static VehicleGUI hud { get { return play.find<VehicleGUI>("hud"); } }
	static VehicleBot bot { get { return play.find<VehicleBot>("policebot"); } }
	static Transform camera { get { return Camera.main.transform; } }
	
	static void crash(GameObject target, float distance, string other){
		ContactPoint contact = new ContactPoint { point = target.transform.position + new Vector3(distance, 0, 0) };
		target.SendMessage("OnCollisionEnter", new Collision { contacts = new[] { contact }, transform = new GameObject(other).transform });
	}
	
	[Fact]
	public void HudShowsSpeedGearMoneyNeedleAndBars(){
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		PlayerPrefs.SetFloat("playermoney", 1234);
		play.race();
		body.velocity = new Vector3(0, 0, 20);
		car.damagecount = 30;
		play.frames(1);
		// 72 km/h: gear 2 of 40 to 80, four fifths through it, 4200 rpm.
		Assert.Equal("94", hud.speedText.text);
		Assert.Equal("2", hud.GearText.text);
		Assert.Equal(Color.green, hud.GearText.color);
		Assert.Equal("1,234$", hud.MoneyPlayer.text);
		Assert.Equal(325, hud.tachometerNeedle.rectTransform.eulerAngles.z, 1);
		Assert.Equal(0.8, hud.barShiftGUI.rectTransform.localScale.x, 3);
		Assert.Equal(0.3, hud.barDamageGUI.rectTransform.localScale.x, 3);
	}
	
	[Fact]
	public void HudShiftBarRestartsInTheNextGearAndShowsReverseAndNeutral(){
		play.race();
		body.velocity = new Vector3(0, 0, 25);
		play.frames(1);
		Assert.Equal("3", hud.GearText.text);
		Assert.Equal(0.25, hud.barShiftGUI.rectTransform.localScale.x, 3);
		body.velocity = new Vector3(0, 0, -5);
		play.frames(1);
		Assert.Equal("R", hud.GearText.text);
		Assert.Equal(Color.red, hud.GearText.color);
		body.velocity = Vector3.zero;
		play.frames(1);
		Assert.Equal("N", hud.GearText.text);
		Assert.Equal(Color.white, hud.GearText.color);
		Assert.Equal(125, hud.tachometerNeedle.rectTransform.eulerAngles.z, 1);
	}
	
	[Fact]
	public void CrashOver2AddsItsSizeWithTheHardSound(){
		play.race();
		crash(car.gameObject, 3, "policebot");
		Assert.Equal(3, car.damagecount, 3);
		Assert.True(car.hardCrashSound.isPlaying);
		Assert.Equal(0.5, car.hardCrashSound.volume, 3);
		Assert.True(car.lowCrashSound.isPlaying);
		Assert.Equal(0.75, car.lowCrashSound.volume, 3);
	}
	
	[Fact]
	public void SmallImpactsAddNoDamageAndDamageStopsAt100(){
		play.race();
		crash(car.gameObject, 1.5f, "policebot");
		Assert.Equal(0, car.damagecount);
		Assert.False(car.hardCrashSound.isPlaying);
		Assert.Equal(0.375, car.lowCrashSound.volume, 3);
		play.frames(1);
		car.damagecount = 99;
		crash(car.gameObject, 3, "policebot");
		Assert.Equal(100, car.damagecount);
	}
	
	[Fact]
	public void ChaseCameraWaitsForThePlayerThenFollowsBehindIt(){
		play.race();
		VehicleControl player = car;
		GameObject[] waiting = { player.gameObject, hud.gameObject, bot.gameObject };
		Vector3 start = camera.position;
		foreach(GameObject o in waiting) o.SetActive(false);
		play.frames(2);
		play.near(start, camera.position);
		foreach(GameObject o in waiting) o.SetActive(true);
		play.frames(1);
		play.near(start, camera.position);
		
		player.rigidbody.velocity = new Vector3(0, 0, 50);
		play.frames(1);
		// Pitched 5 degrees down, camerad behind and camerah above the car.
		Vector3 behind = new Vector3(0, player.camerah + player.camerad * (float)System.Math.Sin(5 * System.Math.PI / 180), -player.camerad * (float)System.Math.Cos(5 * System.Math.PI / 180));
		play.near(player.transform.position + behind, camera.position);
		Assert.Equal(78, Camera.main.fieldOfView, 3);
	}
	
	[Fact]
	public void EndViewPitchesUpAndBacksOffWinViewRisesOtherViewsStayPut(){
		play.race();
		VehicleCamera view = Camera.main.GetComponent<VehicleCamera>();
		play.frames(2);
		float camerad = car.camerad;
		view.modeview = "end";
		play.frames(10);
		Assert.Equal(5 + 20 * 0.02 * 9, camera.eulerAngles.x, 2);
		Assert.Equal(camerad + 5 * 0.02 * 10, car.camerad, 3);
		
		view.modeview = "win";
		Vector3 position = camera.position, angles = camera.eulerAngles;
		play.frames(1);
		play.near(position + new Vector3(0, 0.02f, 0), camera.position);
		Assert.Equal(angles.x + 0.02, camera.eulerAngles.x, 2);
		
		view.modeview = "replay";
		position = camera.position;
		play.frames(1);
		play.near(position, camera.position);
	}
	
	[Fact]
	public void PoliceCarSetsUpItsWheelsAndFacesThePlayer(){
		play.race();
		play.frames(1);
		string[] colliders = bot.transform.Cast<Transform>().Where(t => t.GetComponent<WheelCollider>() != null).Select(t => t.name).ToArray();
		Assert.Equal(new[] { "frontRightWheelCollider", "frontLeftWheelCollider", "backRightWheelCollider", "backLeftWheelCollider" }, colliders);
		Assert.Null(bot.carWheels.wheels.frontRight.GetComponent<WheelCollider>());
		// From (4, 0, -8) to the player at the origin.
		Assert.Equal(360 - 26.565, bot.transform.eulerAngles.y, 1);
	}
	
	[Fact]
	public void PoliceCarTurnsTowardThePlayerAndTogglesItsFarColliderAt30Units(){
		play.race();
		play.frames(1);
		bot.Colliderloin.tag = "far";
		Assert.Null(GameObject.FindWithTag("far"));
		car.transform.position = new Vector3(60, 0, -8);
		play.frames(1);
		Assert.Equal(360 - 26.565 + 10, bot.transform.eulerAngles.y, 1);
		Assert.NotNull(GameObject.FindWithTag("far"));
	}
	
	[Fact]
	public void PoliceCarDrivesWithinItsSpeedLimits(){
		play.race();
		play.frames(1);
		WheelCollider front = bot.transform.Cast<Transform>().First(t => t.name == "frontRightWheelCollider").GetComponent<WheelCollider>();
		// A tenth of 10 x curTorque x maxgear at the capped engine's efficiency of 0.1.
		Assert.Equal(1000, front.motorTorque, 1);
		bot.rigidbody.velocity = new Vector3(0, 0, 40);
		play.frames(1);
		Assert.Equal(0, front.motorTorque);
	}
	
	[Fact]
	public void PoliceCarReversesAfterHittingThePlayerAColliderOrAnotherPoliceCar(){
		play.race();
		play.frames(1);
		crash(bot.gameObject, 1, "wall");
		Assert.Equal(100, bot.carSetting.maxgear);
		foreach(string other in new[] { "player", "Collider", "policebot" }){
			bot.carSetting.maxgear = 100;
			crash(bot.gameObject, 1, other);
			Assert.Equal(-30, bot.carSetting.maxgear);
			Assert.Equal(0, bot.motorRPM);
		}
		play.frames(1);
		Assert.Equal(-30, bot.carSetting.maxgear);
		car.transform.position = new Vector3(4, 0, 5);
		play.frames(1);
		Assert.Equal(100, bot.carSetting.maxgear);
	}
	
	[Fact]
	public void PoliceCarDespawnsAt110UnitsTakingOneOffTheCountOnce(){
		play.race();
		gamemanagerscript manager = play.find<gamemanagerscript>("gamemanager");
		play.frames(1);
		car.transform.position = new Vector3(4, 0, 101);
		play.frames(1);
		Assert.NotNull(GameObject.Find("/policebot"));
		car.transform.position = new Vector3(4, 0, 102);
		// A slow frame of two physics steps, then one more frame.
		Host.Frame(2);
		play.frames(1);
		Assert.Null(GameObject.Find("/policebot"));
		Assert.Equal(0, manager.nbrpolice);
	}
	
	[Fact]
	public void IconWidthBecomesXMaxSizePercentOfTheScreen(){
		play.race();
		Assert.Equal(Screen.width / 10f, PreviewScreenUtil.getObjectBounds(GameObject.Find("/icon")).width, 1);
	}
	
	[Fact]
	public void WidthScalingKeepsNarrowerObjectsWhenScalingDownOnlyAndRecalculatesUnlessAtStartOnly(){
		play.race();
		Camera.main.GetComponent<VehicleCamera>().modeview = null;
		GameObject badge = new GameObject("badge");
		badge.AddComponent<SpriteRenderer>();
		XScaleModifayer scaling = badge.AddComponent<XScaleModifayer>();
		scaling.XMaxSize = 20;
		scaling.scaleDownOnly = true;
		play.frames(1);
		Assert.Equal(Screen.width / 10f, PreviewScreenUtil.getObjectBounds(badge).width, 1);
		scaling.scaleDownOnly = false;
		scaling.calulateStartOnly = true;
		play.frames(1);
		Assert.Equal(Screen.width / 10f, PreviewScreenUtil.getObjectBounds(badge).width, 1);
		scaling.calulateStartOnly = false;
		play.frames(1);
		Assert.Equal(Screen.width / 5f, PreviewScreenUtil.getObjectBounds(badge).width, 1);
	}
	
	[Fact]
	public void ScreenPlacementPutsTheIconAtItsAnchor(){
		play.race();
		play.near(new Vector3(60, Screen.height - 40, 6), Camera.main.WorldToScreenPoint(GameObject.Find("/icon").transform.position));
	}
	
	[Fact]
	public void ScreenPlacementInsetsFromEachEdgeThroughTheMainOrAGivenCamera(){
		play.race();
		Transform icon = GameObject.Find("/icon").transform;
		icon.ScreenPlacement(ScreenPosition.Middle, new Vector2(10, 20));
		play.near(new Vector3(Screen.width / 2 + 10, Screen.height / 2 - 20, 6), Camera.main.WorldToScreenPoint(icon.position));
		icon.gameObject.ScreenPlacement(ScreenPosition.LowerRight, new Vector2(10, 20));
		play.near(new Vector3(Screen.width - 10, 20, 6), Camera.main.WorldToScreenPoint(icon.position));
		
		Camera other = new GameObject("other").AddComponent<Camera>();
		other.transform.position = new Vector3(5, 1, -20);
		icon.ScreenPlacement(ScreenPosition.UpperRight, new Vector2(10, 20), other);
		play.near(new Vector3(Screen.width - 10, Screen.height - 20, 20), other.WorldToScreenPoint(icon.position));
	}
}
