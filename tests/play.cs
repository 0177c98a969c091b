using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class play {
	// A launch from the current save data, run until loading sends the player on.
	public static SpriteRenderer launch(){
		SpriteRenderer tips = scenes.launch();
		for(int i = 0; i < 10 && Application.loadedLevelName == "loading"; i++) Host.Frame();
		return tips;
	}
	
	public static void race(){
		Host.NewLaunch();
		scenes.level();
	}
	
	public static T find<T>(string name) where T : Component {
		return GameObject.Find("/" + name).GetComponent<T>();
	}
	
	public static void frames(int count){
		for(int i = 0; i < count; i++) Host.Frame();
	}
	
	public static void near(Vector3 expected, Vector3 actual){
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", got " + actual);
	}
}
