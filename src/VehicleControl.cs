using UnityEngine;

/// <summary>
/// The player's car: speed, an automatic gearbox and the engine speed that the HUD, the chase
/// camera and the pursuers read. Its motion comes from the physics.
/// </summary>
public class VehicleControl : VehicleDamage {
	public float camerah = 2f;
	public float camerad = 6f;
	// Top speed of each forward gear, in km/h.
	public float[] gearSpeed = new float[]{40,80,120,160,200,250};
	[HideInInspector]
	public float speed;
	[HideInInspector]
	public int currentGear;
	[HideInInspector]
	public float powerShift;
	[HideInInspector]
	public float motorRPM;
	
	void FixedUpdate () {
		speed = rigidbody.velocity.magnitude * 3.6f;
		// The first gear whose top speed is not yet passed, the last gear above them all.
		currentGear = 1;
		while(currentGear < gearSpeed.Length && speed > gearSpeed[currentGear-1]){
			currentGear++;
		}
		float bottom = currentGear > 1 ? gearSpeed[currentGear-2] : 0;
		float top = gearSpeed[currentGear-1];
		// Moving against the car's forward is reverse, over gear 1's band.
		if(Vector3.Dot(rigidbody.velocity, transform.forward) < 0){
			currentGear = 0;
			bottom = 0;
			top = gearSpeed[0];
		}
		powerShift = Mathf.Clamp((speed-bottom)/(top-bottom)*100, 0, 100);
		// 1000 rpm at the bottom of a gear, 5000 at its top.
		motorRPM = 1000 + powerShift*40;
	}
}
