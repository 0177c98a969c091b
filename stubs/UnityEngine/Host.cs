// Stand-in for the Unity player's own loop, used by the example and the tests only: it runs a
// frame, registers prefabs and starts a new launch.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		// A new launch: an empty scene and no level; the save data stays.
		public static void NewLaunch() {
			GameObject.scene.Clear();
			Object.destroyed.Clear();
			Application.loadedLevelName = "";
			Application.levelToLoad = null;
			PlayerPrefs.Reload();
		}

		// An inactive object outside the scene, which Resources.Load returns under its name.
		public static GameObject Prefab(string name, params Type[] components) {
			GameObject prefab = new GameObject(name);
			GameObject.scene.Remove(prefab);
			prefab.SetActive(false);
			foreach (Type t in components) prefab.AddComponent(t);
			Resources.prefabs[name] = prefab;
			return prefab;
		}

		// A slow frame runs several physics steps before the rest of the frame.
		public static void Frame(int physicsSteps = 1) {
			List<Component> components = GameObject.scene.Where(o => o.active).SelectMany(o => o.components).ToList();
			foreach (Component c in components.Where(c => !c.started)) {
				c.started = true;
				GameObject.Send(c, "Start");
			}
			for (int i = 0; i < physicsSteps; i++) {
				Run(components, "FixedUpdate");
				// The physics: each body moves by its velocity, and no more.
				foreach (Rigidbody body in components.OfType<Rigidbody>())
					body.transform.position += body.velocity * Time.deltaTime;
			}
			Run(components, "Update");
			Run(components, "LateUpdate");
			foreach (AudioSource sound in components.OfType<AudioSource>()) sound.isPlaying = false;
			foreach (Object o in Object.destroyed) {
				if (o is Component c) c.gameObject.components.Remove(c);
				else Remove((GameObject)o);
			}
			Object.destroyed.Clear();
			if (Application.levelToLoad != null) {
				GameObject.scene.RemoveAll(o => !o.kept);
				Application.loadedLevelName = Application.levelToLoad;
				Application.levelToLoad = null;
			}
		}

		static void Run(List<Component> components, string message) {
			foreach (Component c in components)
				if (c.gameObject.active) GameObject.Send(c, message);
		}

		static void Remove(GameObject o) {
			GameObject.scene.Remove(o);
			foreach (Transform child in o.transform) Remove(child.gameObject);
		}
	}
}
