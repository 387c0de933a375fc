/*
 * Drives the game scripts from text commands, one per line on standard input, and prints a
 * one-line summary of the screen after each. Load hooks Build to scene loading, so loading Level
 * creates the interface, sound, camera and level objects, then runs one frame. Step turns a line
 * into a trigger touch, a message to the interface or a wait. It then advances the frame loop and
 * reports the scene, distance, camera, level, unlocked count and interface state.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	static InGameUI ui;

	static void Main ()
	{
		Load ();
		while (Console.ReadLine () is string line)
			Console.WriteLine (Step (line));
	}

	public static void Load ()
	{
		// Assigned before LoadScene, which calls it at once with the scene name.
		SceneManager.sceneLoaded = Build;
		SceneManager.LoadScene ("Level");
		Engine.Run (0);
	}

	static void Build (string scene)
	{
		if (scene != "Level")
			return;
		ui = new GameObject ().AddComponent<InGameUI> ();
		// Every public Text field gets its own Text, and every GameObject field gets an inactive
		// object, so the interface starts with all its object fields hidden.
		foreach (FieldInfo field in typeof (InGameUI).GetFields ())
			if (field.FieldType == typeof (Text))
				field.SetValue (ui, new GameObject ().AddComponent<Text> ());
			else if (field.FieldType == typeof (GameObject))
				field.SetValue (ui, new GameObject { activeSelf = false });
		SoundManager sound = new GameObject ().AddComponent<SoundManager> ();
		sound.horn = new GameObject { tag = "Horn" }.AddComponent<AudioSource> ();
		sound.gameOver = new GameObject { tag = "Game over" }.AddComponent<AudioSource> ();
		Camera.main = new GameObject ().AddComponent<Camera> ();
		Camera.main.gameObject.AddComponent<CameraSmoothFollowWithRotation> ().enabled = false;
		LevelManager level = new GameObject ().AddComponent<LevelManager> ();
		level.CollectingElements = 3;
		level.Ships = new[] { Ship (), Ship () };
	}

	/// <summary>
	/// Ships start inactive, so their BoatController runs no Start or Update until something
	/// activates it.
	/// </summary>
	static GameObject Ship () => new GameObject { activeSelf = false }.AddComponent<BoatController> ().gameObject;

	public static string Step (string line)
	{
		string[] words = line.Split (' ');
		if (words[0] == "touch")
			BoatController.instance.SendMessage ("OnTriggerEnter", new GameObject { tag = words[1] }.AddComponent<Collider> ());
		else if (words[0] != "wait")
			ui.SendMessage (words[0], words[1..]);
		// A wait advances the given seconds, and any other line advances one frame; touch and wait
		// lines need a second word.
		Engine.Run (words[0] == "wait" ? float.Parse (words[1]) : 0);
		string screen = SceneManager.GetActiveScene ().name;
		if (screen != "Level")
			return screen + " for " + GlobalVariables.sSceneToBeLoaded;
		screen += $", dist {BoatController.instance.dist}, camera {Camera.main.transform.position}, level {GlobalVariables.iCurrentLevel}, unlocked {PlayerPrefs.GetInt (GlobalVariables.sTotalUnlockedLevels)}";
		foreach (FieldInfo field in typeof (InGameUI).GetFields ())
			if (field.GetValue (ui) is Text { text: string text })
				screen += $", {field.Name} {text}";
			else if (field.GetValue (ui) is GameObject { activeSelf: true })
				screen += ", " + field.Name;
		return screen;
	}
}
