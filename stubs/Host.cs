// Stand-in for the Unity player loop: what a host program needs to drive the scripts in place of
// the engine: the scene build list, the resources, a key press and one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal class Pending
		{
			public MonoBehaviour owner;
			public double due;
			public string method;
			public IEnumerator routine;
		}

		/// <summary>
		/// The build list: Application.LoadLevel runs the builder of the scene at that index.
		/// </summary>
		public static readonly List<(string name, Action build)> Scenes = new List<(string name, Action build)> ();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object> ();
		internal static readonly List<Pending> pending = new List<Pending> ();
		internal static readonly List<GameObject> destroyQueue = new List<GameObject> ();
		internal static double now;
		internal static int? sceneToLoad;
		internal static KeyCode? key;

		public static IEnumerable<KeyValuePair<string, object>> Prefs {
			get { return PlayerPrefs.values.OrderBy (p => p.Key); }
		}

		/// <summary>
		/// Serves the asset to Resources.Load, outside every scene.
		/// </summary>
		public static void AddResource (string name, Object asset)
		{
			resources [name] = asset;
			if (asset is GameObject gameObject)
				RemoveFromScene (gameObject, false);
		}

		public static void PressKey (KeyCode pressed)
		{
			key = pressed;
		}

		/// <summary>
		/// One frame: Awake, Start, the host's events (input, triggers, collisions), Update, the
		/// Invokes and coroutines that are due, then the destroyed objects go and a scene loads.
		/// </summary>
		public static void RunFrame (float seconds, Action events = null)
		{
			LoadScene ();
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour> ().Where (s => !s.awake).ToList ()) {
				script.awake = true;
				script.Call ("Awake");
			}
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour> ().Where (s => s.awake && s.enabled && !s.started).ToList ()) {
				script.started = true;
				script.Call ("Start");
			}
			events?.Invoke ();
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour> ().Where (s => s.started).ToList ())
				if (script.enabled && script.gameObject.activeInHierarchy)
					script.Call ("Update");
			foreach (Pending item in pending.ToList ()) {
				if (!pending.Contains (item) || item.due > now + 1e-4)
					continue;
				pending.Remove (item);
				if (item.owner.gameObject.destroyed)
					continue;
				if (item.method != null)
					item.owner.Call (item.method);
				else
					Resume (item.owner, item.routine);
			}
			foreach (GameObject gameObject in destroyQueue)
				RemoveFromScene (gameObject, true);
			destroyQueue.Clear ();
			key = null;
			LoadScene ();
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			bool running;
			try {
				running = routine.MoveNext ();
			} catch (Exception e) {
				Debug.Log (e.ToString ());
				return;
			}
			if (running) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				pending.Add (new Pending { owner = owner, routine = routine, due = now + (wait == null ? 0 : wait.seconds) });
			}
		}

		static void RemoveFromScene (GameObject gameObject, bool destroy)
		{
			gameObject.destroyed |= destroy;
			GameObject.all.Remove (gameObject);
			if (destroy)
				gameObject.transform.SetParent (null);
			foreach (Transform child in gameObject.transform.children.ToList ())
				RemoveFromScene (child.gameObject, destroy);
		}

		static void LoadScene ()
		{
			if (sceneToLoad == null)
				return;
			foreach (GameObject gameObject in GameObject.all)
				gameObject.destroyed = true;
			GameObject.all.Clear ();
			pending.Clear ();
			destroyQueue.Clear ();
			Application.loadedLevel = sceneToLoad.Value;
			sceneToLoad = null;
			Scenes [Application.loadedLevel].build ();
		}
	}
}
