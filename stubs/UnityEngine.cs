// Stand-in for the Unity engine (UnityEngine): the objects, components and services that the
// game's scripts call, with no physics, rendering or sound. Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Only this conversion treats a destroyed object as missing; == stays reference equality
		/// here, whereas Unity overloads == and != so a destroyed object compares equal to null.
		/// </summary>
		public static implicit operator bool (Object obj)
		{
			return !ReferenceEquals (obj, null) && !obj.destroyed;
		}

		public static Object Instantiate (Object original)
		{
			if (original == null)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			// Only GameObjects can be copied here, and any other Object throws
			// InvalidCastException; Unity's Instantiate also accepts components and other objects.
			GameObject copy = Copy ((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		static GameObject Copy (GameObject source, Transform parent)
		{
			GameObject copy = new GameObject (source.name, parent) { tag = source.tag };
			copy.SetActive (source.activeSelf);
			copy.transform.position = source.transform.position;
			foreach (Component component in source.components.Where (c => !(c is Transform)))
				copy.components.Add (component.CopyTo (copy));
			foreach (Transform child in source.transform.children)
				Copy (child.gameObject, copy.transform);
			return copy;
		}

		public static void Destroy (Object obj)
		{
			// A component or any other non-GameObject is ignored here; Unity's Destroy removes
			// components too.
			if (obj is GameObject gameObject)
				Host.destroyQueue.Add (gameObject);
		}

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ().ToArray ();
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return FindObjectsOfType<T> ().FirstOrDefault ();
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject (string name, Transform parent = null)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			transform.SetParent (parent);
			all.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name)
		{
			// Matches the exact name only; Unity's Find also reads a name holding "/" as a path.
			return all.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>
		/// Calls the method on every script of an active object, with the value if it takes one.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (MonoBehaviour script in GetComponents<MonoBehaviour> ())
					received |= script.Call (methodName, value);
			if (!received)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component CopyTo (GameObject owner)
		{
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public static void print (object message)
		{
			Debug.Log (message);
		}

		public void Invoke (string methodName, float time)
		{
			Host.pending.Add (new Host.Pending { owner = this, method = methodName, due = Host.now + time });
		}

		public void CancelInvoke ()
		{
			Host.pending.RemoveAll (p => p.owner == this && p.method != null);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Host.Resume (this, routine);
		}

		public void StopAllCoroutines ()
		{
			Host.pending.RemoveAll (p => p.owner == this && p.routine != null);
		}

		/// <summary>
		/// Calls a method by name, private ones too; false when the script has none.
		/// </summary>
		internal bool Call (string methodName, object value = null)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			try {
				method.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (Exception e) {
				Debug.Log ((e.InnerException ?? e).ToString ());
			}
			return true;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		/// <summary>
		/// A plain field per transform, so moving a parent leaves its children where they are,
		/// unlike Unity, where children follow.
		/// </summary>
		public Vector3 position;
		public Vector3 localEulerAngles, eulerAngles;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }
		public int childCount { get { return children.Count; } }

		public void SetParent (Transform newParent)
		{
			parent?.children.Remove (this);
			parent = newParent;
			newParent?.children.Add (this);
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Transform FindChild (string childName)
		{
			return children.FirstOrDefault (c => c.gameObject.name == childName);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion { w = 1 };
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public Collision (GameObject gameObject)
		{
			this.gameObject = gameObject;
		}

		public GameObject gameObject { get; private set; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			// Only sets the flag, so nothing plays and isPlaying stays true until Stop, whereas in
			// Unity it turns false when a non-looping clip ends.
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}

		public bool GetBool (string name)
		{
			return bools.TryGetValue (name, out bool value) && value;
		}
	}

	public class Sprite : Object
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum KeyCode
	{
		/// <summary>
		/// Only Escape exists here, out of Unity's many key codes.
		/// </summary>
		Escape = 27
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return values.TryGetValue (key, out object value) && value is int number ? number : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue = 0)
		{
			return values.TryGetValue (key, out object value) && value is float number ? number : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void SetFloat (string key, float value)
		{
			values [key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Application
	{
		public static event Action quitting;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Host.Scenes [loadedLevel].name; } }

		public static void LoadLevel (string name)
		{
			int index = Host.Scenes.FindIndex (s => s.name == name);
			if (index < 0)
				Debug.Log ("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else
				LoadLevel (index);
		}

		public static void LoadLevel (int index)
		{
			Host.sceneToLoad = index;
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL: " + url);
		}

		public static void Quit ()
		{
			Debug.Log ("Application.Quit");
			quitting?.Invoke ();
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Host.key == key;
		}
	}

	public static class QualitySettings
	{
		static int level;

		public static void SetQualityLevel (int index)
		{
			level = index;
		}

		public static int GetQualityLevel ()
		{
			return level;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Resources
	{
		public static Object Load (string path)
		{
			return Host.resources.TryGetValue (path, out Object asset) ? asset : null;
		}

		public static T Load<T> (string path) where T : Object
		{
			return Load (path) as T;
		}
	}
}
