using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the example does: a scene from its build list on a fresh device, then
/// commands, each with its frame.
/// </summary>
static class Play
{
	static StringWriter output;

	public static void Start (string scene, params (string key, int value)[] prefs)
	{
		PlayerPrefs.DeleteAll ();
		foreach ((string key, int value) in prefs)
			PlayerPrefs.SetInt (key, value);
		Time.timeScale = 1;
		Console.SetOut (output = new StringWriter ());
		Program.Load (scene);
	}

	public static void Run (params string[] lines)
	{
		foreach (string line in lines)
			Program.Run (line);
	}

	/// <summary>
	/// Spot n's pick-up and drop-off, with the passengers' walks.
	/// </summary>
	public static void Deliver (int n)
	{
		Run ($"enter PickUp{n} Bus", $"enter PickUp{n}End PickUp{n}Passenger1", $"enter DropOff{n} Bus", "wait 1.6", $"enter DropOff{n}End DropOff{n}Passenger1");
	}

	public static void CompleteLevel ()
	{
		Run ("click ObjectiveDialog OkButtonClicked");
		Deliver (1);
		Deliver (2);
	}

	/// <summary>
	/// What was printed since the last call.
	/// </summary>
	public static string Said ()
	{
		string said = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return said;
	}

	public static string Scene {
		get { return Application.loadedLevelName; }
	}

	public static T Get<T> (string name)
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	public static void Showing (params string[] names)
	{
		foreach (string name in names)
			Assert.True (GameObject.Find (name), name + " is hidden");
	}

	public static void Hidden (params string[] names)
	{
		foreach (string name in names)
			Assert.False (GameObject.Find (name), name + " is shown");
	}
}
