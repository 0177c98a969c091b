/*
 * Adds crash damage, capped at 100, from the distance between this object's position and the first
 * contact point, and plays crash sounds scaled by that distance.
 */
using UnityEngine;

public class VehicleDamage : MonoBehaviour {
	public float damagecount;
	public AudioSource hardCrashSound;
	public AudioSource lowCrashSound;
	private Vector3 colPointToMe;
	
	public void OnCollisionEnter (Collision collision) {
		if(collision.contacts.Length > 0){
			colPointToMe = transform.position - collision.contacts[0].point;
			if(colPointToMe.magnitude>2){
				// Damage is capped, e.g. at 97 a distance of 5 gives 100, not 102.
				if (damagecount + colPointToMe.magnitude > 100){
					damagecount = 100;
				}else{
					damagecount += (colPointToMe.magnitude);
				}
				if(!hardCrashSound.isPlaying){
					hardCrashSound.Play();
					hardCrashSound.volume = (colPointToMe.magnitude-2)/2;
				}
			}
		}
		
		if(!lowCrashSound.isPlaying){
			lowCrashSound.Play();
			lowCrashSound.volume = colPointToMe.magnitude/4;
		}
		
		
		
		
	}
	

}
