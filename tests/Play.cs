/*
 * Base for the game's tests. Each instance owns a temporary PlayerPrefs file: Start empties and
 * seeds it before booting a scene, Restart reboots over it unchanged, and Dispose deletes it.
 * Commands reach Program.Run one line at a time, and the static helpers read objects, labels,
 * sprites and prefs from whatever scene is loaded. PlayerPrefs.Path is static, so tests run one at
 * a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the start program as a person does: its scenes, commands and frames, with a PlayerPrefs file of its own.</summary>
public abstract class Play : IDisposable
{
	protected const string Anchor = "UI Root (2D)/Camera/Anchor/";
	readonly string prefs = Path.GetTempFileName();

	protected void Start(string scene, params (string key, int value)[] saved)
	{
		// Deleting the file first means only the pairs passed here are saved.
		File.Delete(prefs);
		PlayerPrefs.Path = prefs;
		foreach ((string key, int value) in saved) PlayerPrefs.SetInt(key, value);
		Restart(scene);
	}

	protected void Restart(string scene) { Program.Boot(prefs, scene); }

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines) Program.Run(line);
	}

	protected void Endless(params string[] items)
	{
		// Both round helpers give 20000 gold so that any item can be bought. They run the given
		// item commands, start the round and wait 4 s into it.
		Start("Main_Ready", ("Game_Gold", 20000));
		Do("Select_Character 0", "Select_Character 1", "Select_Character 2");
		Do(items);
		Do("Go_Game", "wait 4");
	}

	protected void Mission(params string[] items)
	{
		Start("Main_Stage_001", ("Game_Gold", 20000));
		Do("Stage_Run 1");
		Do(items);
		Do("Go_Game", "wait 4");
	}

	/// <summary>Taps the button that matches the cube in front of the stump, or one that doesn't, and lets the stack settle.</summary>
	protected static void Tap(bool match, int times = 1)
	{
		for (int n = 0; n < times; n++)
		{
			// The front cube is the lowest one by y. Its name is the one-based cube number plus
			// "(Clone)", while Cube_001..Cube_004 hold zero-based numbers, so a value of 2 matches
			// "003(Clone)".
			string front = GameObject.FindGameObjectsWithTag("Cube").OrderBy(c => c.transform.position.y).First().name;
			Game_Manager round = Round;
			int[] cubes = { round.Cube_001, round.Cube_002, round.Cube_003, round.Cube_004 };
			// This takes the first of the GameType buttons whose match result equals the one
			// wanted, and throws if none does. Afterwards 0.6 s lets the stack settle.
			int button = Enumerable.Range(0, round.GameType).First(i => ((cubes[i] + 1).ToString("000") + "(Clone)" == front) == match);
			Do("tap Button_00" + (button + 1), "wait 0.6");
		}
	}

	protected static GameObject Obj(string name) { return GameObject.Find(name); }
	protected static bool Shown(string name) { return GameObject.Find(name) != null; }
	protected static string Text(string name) { return Obj(name).GetComponent<UILabel>().text; }
	protected static string Sprite(string name) { return Obj(name).GetComponent<UISprite>().spriteName; }
	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	protected static string Scene { get { return Application.loadedLevelName; } }
	protected static Game_Manager Round { get { return Obj("Game_Manager").GetComponent<Game_Manager>(); } }

	public void Dispose() { File.Delete(prefs); }
}
