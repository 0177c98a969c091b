// Stand-in for the ad and analytics plugin: each call prints a line and is counted; no ad shows
// and nothing leaves the machine.
using System;
using System.Collections.Generic;

public class AndroidAdMobController
{
	public static readonly AndroidAdMobController instance = new AndroidAdMobController();
	public string interstitialId;
	public int inits, loads, shows;

	public void Init(string id) {
		inits++;
		interstitialId = id;
		Console.WriteLine("AdMob: Init " + id);
	}
	public void LoadInterstitialAd() {
		loads++;
		Console.WriteLine("AdMob: LoadInterstitialAd");
	}
	public void ShowInterstitialAd() {
		shows++;
		Console.WriteLine("AdMob: ShowInterstitialAd");
	}
}

public class AndroidGoogleAnalytics
{
	public static readonly AndroidGoogleAnalytics instance = new AndroidGoogleAnalytics();
	public int trackings;
	public List<string> views = new List<string>();

	public void StartTracking() {
		trackings++;
		Console.WriteLine("Analytics: StartTracking");
	}
	public void SendView(string name) {
		views.Add(name);
		Console.WriteLine("Analytics: SendView " + name);
	}
}
