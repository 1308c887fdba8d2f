using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static fields, as in Unity, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no saved keys, no ad left open and the game not quit, and plays through the
/// example's scenes and commands, reading what the player would see.
/// </summary>
public abstract class Play {

	readonly StringWriter output = new StringWriter ();

	protected Play () {
		Scenes.Register ();
		StartApp.StartAppWrapper.onBackPressed ("");
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		Engine.quit = false;
	}

	protected static void Open (string level) {
		Application.LoadLevel (level);
		Run ("wait 0.1");
	}

	protected static void Run (params string[] commands) {
		foreach (string command in commands) {
			Program.Run (command);
		}
	}

	protected static T Find<T> (string name) where T : Component {
		return Program.Find (name).GetComponent<T> ();
	}

	protected static string Text (string name) {
		return Find<UILabel> (name).text;
	}

	protected static string Sprite (string name) {
		return Find<UISprite> (name).spriteName;
	}

	protected static bool Shown (string panel) {
		return Find<UIPanel> (panel).alpha > 0;
	}

	protected static bool Active (string name) {
		return Program.Find (name).activeSelf;
	}

	/// <summary>
	/// How many times the game printed a line, such as an ad stand-in's.
	/// </summary>
	protected int Printed (string line) {
		return output.ToString ().Split (Environment.NewLine).Count (printed => printed == line);
	}
}
