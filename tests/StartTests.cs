/*
 * xUnit tests that drive the game's start-up through the play helpers. Each test launches the game
 * or steps frames, then checks the loaded level name, the fields on the global object, the saved
 * PlayerPrefs and the ad and analytics counters. The first launch seeds the save data. Later
 * launches and the loading scene pick the menu or the race from that data.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests {
	/// <summary>
	/// This looks up the object on every read, so after a relaunch it returns whichever
	/// global(Clone) exists at that time.
	/// </summary>
	static global game { get { return play.find<global>("global(Clone)"); } }
	
	[Fact]
	public void FirstLaunchShowsATipAndGoesToTheRaceWithCar4(){
		PlayerPrefs.DeleteAll();
		SpriteRenderer tips = play.launch();
		// The test accepts any of the four tip sprites, so it does not depend on which one is
		// shown.
		Assert.Contains(tips.sprite.name, new[] { "bot0", "bot1", "bot2", "bot3" });
		Assert.Equal("level", Application.loadedLevelName);
		Assert.Equal(4, game.selectcar);
		Assert.True(game.globalload);
	}
	
	[Fact]
	public void LoadingRoutesToTheMenuOrBackToTheSelectedMission(){
		PlayerPrefs.DeleteAll();
		play.launch();
		// Only the third field of track 0 differs from the seeded "0,0,0,dispo". With that change,
		// the next launch lands on the menu instead of the race.
		PlayerPrefs.SetString("playertrack0", "0,0,1,dispo");
		play.launch();
		Assert.Equal("menu", Application.loadedLevelName);
		
		// Back to loading with the global object kept from the menu.
		game.selectlevel = 3;
		scenes.loading();
		play.frames(1);
		Assert.Equal("level", Application.loadedLevelName);
		// With a "won" finish message, loading goes to the menu even though a level is still
		// selected.
		PlayerPrefs.SetString("finishmessage", "won");
		scenes.loading();
		play.frames(1);
		Assert.Equal("menu", Application.loadedLevelName);
	}
	
	[Fact]
	public void LoadingLoadsOneLevelOnly(){
		PlayerPrefs.DeleteAll();
		scenes.launch();
		// The loading object is kept across the level load, so later frames still run it, and the
		// test checks that it does not load again.
		UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("/loading"));
		play.frames(1);
		// Now the routes would lead to the menu.
		PlayerPrefs.SetString("playertrack0", "0,0,1,dispo");
		play.frames(2);
		Assert.Equal("level", Application.loadedLevelName);
	}
	
	[Fact]
	public void FirstLaunchSeedsEveryKeyWithTheMarkerLastAndALaterLaunchKeepsProgress(){
		PlayerPrefs.DeleteAll();
		play.launch();
		List<string> expected = new List<string> { "moneywon=0", "finishmessage=", "playermoney=0" };
		for(int i = 0; i < 9; i++) expected.Add("playercar" + i + "=0,0,0,0,0,0,0,lock");
		// For example, playertrack1 is seeded "0,0,0,dispo" and playertrack2 is seeded
		// "0,0,0,lock".
		for(int i = 0; i < 16; i++) expected.Add("playertrack" + i + "=0,0,0," + (i < 2 ? "dispo" : "lock"));
		expected.Add("debutdujeu=oui");
		// The file lines are compared in order, so the debutdujeu marker has to be written after
		// every other key.
		Assert.Equal(expected, File.ReadAllLines(PlayerPrefs.file));
		
		PlayerPrefs.SetFloat("playermoney", 500);
		PlayerPrefs.SetString("playertrack2", "1,2,0,dispo");
		play.launch();
		Assert.Equal(500, PlayerPrefs.GetFloat("playermoney"));
		Assert.Equal("1,2,0,dispo", PlayerPrefs.GetString("playertrack2"));
	}
	
	[Fact]
	public void GlobalStartsAdsAndAnalyticsAndMakesOneAdCallPerRequest(){
		AndroidAdMobController ads = AndroidAdMobController.instance;
		AndroidGoogleAnalytics analytics = AndroidGoogleAnalytics.instance;
		// The counters carry over between tests, so only the increases are checked.
		int inits = ads.inits, trackings = analytics.trackings, views = analytics.views.Count;
		PlayerPrefs.DeleteAll();
		play.launch();
		Assert.Equal(inits + 1, ads.inits);
		Assert.Equal(scenes.interstitialId, ads.interstitialId);
		Assert.Equal(trackings + 1, analytics.trackings);
		Assert.Equal(views + 1, analytics.views.Count);
		Assert.Equal("startgame", analytics.views[views]);
		Assert.Equal("level_global(Clone)", game.sceneBannerId);
		
		int loads = ads.loads, shows = ads.shows;
		game.loadinterpub = true;
		// The flag is raised twice before any frame runs, yet exactly one load is expected.
		game.loadinterpub = true;
		game.showinterpub = true;
		play.frames(2);
		Assert.Equal(loads + 1, ads.loads);
		Assert.Equal(shows + 1, ads.shows);
	}
	
	[Fact]
	public void EachMissionAndCarHasItsSaveRecord(){
		PlayerPrefs.DeleteAll();
		play.launch();
		Assert.Equal(16, game.leveldata.Length);
		for(int i = 0; i < 16; i++) Assert.Equal(4, PlayerPrefs.GetString("playertrack" + i).Split(',').Length);
		Assert.Equal("", PlayerPrefs.GetString("playertrack16"));
		Assert.Equal(9, game.carspec.Length);
		// Each car record has one field per insidespec entry plus a final lock state: 7 + 1 = 8
		// fields.
		for(int i = 0; i < 9; i++) Assert.Equal(game.carspec[i].insidespec.Length + 1, PlayerPrefs.GetString("playercar" + i).Split(',').Length);
		Assert.All(game.carspec, car => Assert.Equal(7, car.insidespec.Length));
		Assert.Equal("", PlayerPrefs.GetString("playercar9"));
	}
}
