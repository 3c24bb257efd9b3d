using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts at the main menu of a fresh install and plays the game through the start's
/// commands, as a player would.
/// </summary>
public abstract class GameTest {
	readonly Game game;
	readonly StringWriter log = new StringWriter ();

	protected GameTest () {
		PlayerPrefs.DeleteAll ();
		Constants.gamepause = false;
		Console.SetError (log);
		game = new Game ();
	}

	/// <summary>
	/// Runs the commands; each must be done. Returns what they showed.
	/// </summary>
	protected string Play (params string[] commands) {
		StringWriter output = new StringWriter ();
		foreach (string command in commands) game.Command (command, output);
		Assert.DoesNotContain ("not done", output.ToString ());
		return output.ToString ();
	}

	/// <summary>
	/// Unity's log since the last call.
	/// </summary>
	protected string Log () {
		string text = log.ToString ();
		log.GetStringBuilder ().Clear ();
		return text;
	}

	/// <summary>
	/// From the menu through the truck and level selection into the level, with the objective closed.
	/// </summary>
	protected void StartLevel (int level) {
		PlayerPrefs.SetInt ("levels", level);
		Play ("click PlayButton", "click Select", "click level" + level, "click okButton");
	}

	protected static GameObject Find (string name) { return GameObject.Find (name); }
	protected static bool Shown (string name) { return GameObject.Find (name) != null; }
	protected static string Text (string name) { return Find (name).GetComponent<TextMesh> ().text; }
	protected static int Segments () { return Enumerable.Range (1, 10).Count (i => Shown ("segment" + i)); }
}
