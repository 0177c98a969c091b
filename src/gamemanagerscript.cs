using UnityEngine;

public class gamemanagerscript : MonoBehaviour {
	public float playermoney;
	// Pursuers in play: the level sets it, and each VehicleBot that despawns takes one off.
	public int nbrpolice;
	
	void Start () {
		playermoney=PlayerPrefs.GetFloat("playermoney");
	}
}
