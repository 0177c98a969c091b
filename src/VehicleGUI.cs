/*
 * Updates a HUD every frame from the player's VehicleControl and the game manager, both found by
 * scene path in Start. It shows speed, money, gear, a tachometer needle, and shift and damage bars
 * scaled as fractions of 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleGUI : MonoBehaviour {
	public Image tachometerNeedle;
	public Image barShiftGUI;
	public Image barDamageGUI;
	public Text speedText;
	public Text GearText;
	public Text MoneyPlayer;
	public VehicleControl carScript;
	public gamemanagerscript gamemanagersct;
	
	private int gearst;
	
	
	private float thisAngle = -150;
	
	public void Start(){
		carScript = GameObject.Find("/player").GetComponent<VehicleControl>();
		gamemanagersct = GameObject.Find("/gamemanager").GetComponent<gamemanagerscript>();
	}
	
	void Update () {
	 gearst = carScript.currentGear;
	
	speedText.text = Mathf.Round(carScript.speed*1.3f).ToString();
	MoneyPlayer.text = gamemanagersct.playermoney.ToString("n0") + "$";
	if(gearst > 0 && carScript.speed > 1){
		GearText.color = Color.green;
		GearText.text = gearst.ToString();
	}else if (carScript.speed > 1){
		GearText.color = Color.red;
		GearText.text = "R";
	}else{
		GearText.color = Color.white;
		GearText.text = "N";
	}
	
	// The needle angle is RPM/20 - 175, clamped to -180..90, e.g. 3000 RPM gives -25, so the
	// needle turns 25 degrees on Z.
	thisAngle = (carScript.motorRPM/20)-175;
	thisAngle = Mathf.Clamp(thisAngle,-180,90);
	tachometerNeedle.rectTransform.rotation = Quaternion.Euler(0, 0, -thisAngle);
	barShiftGUI.rectTransform.localScale = new Vector3(carScript.powerShift/100, 1, 1);
	barDamageGUI.rectTransform.localScale = new Vector3(carScript.damagecount/100, 1, 1);
	
	
	}

}
