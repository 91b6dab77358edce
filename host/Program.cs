// The start: does Unity's part for the game. It keeps PlayerPrefs in a file, registers the
// prefabs, builds each scene that the game loads (Scenes.cs), runs frames and passes on the
// commands typed on standard input as button messages, taps and keys.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public const float Step = 1 / 30f;

	static void Main(string[] args)
	{
		string prefs = Environment.GetEnvironmentVariable("CUBE_PREFS") ?? Path.Combine(AppContext.BaseDirectory, "player.prefs");
		Boot(prefs, args.Length > 0 ? args[0] : "Logo");
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
		{
			try { Run(line); }
			catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
		}
	}

	/// <summary>Points PlayerPrefs at its file, makes GameStateSet and the prefabs, loads the scene.</summary>
	public static void Boot(string prefsFile, string scene)
	{
		Engine.Reset();
		PlayerPrefs.Path = prefsFile;
		Engine.Builder = Scenes.Build;
		new GameObject("GameStateSet").AddComponent<GameStateSet>();
		Scenes.Prefabs();
		Application.LoadLevel(scene);
		Frame(KeyCode.None, null);
	}

	/// <summary>One command, then a frame: NAME [N], tap NAME, key NAME, wait S; show prints the scene.</summary>
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string arg = words.Length > 1 ? words[1] : null;
		KeyCode key = KeyCode.None;
		Vector3? tap = null;
		switch (words[0])
		{
			case "wait":
				for (float t = 0; t < float.Parse(arg, CultureInfo.InvariantCulture) - 1e-4f; t += Step) Frame(KeyCode.None, null);
				return;
			case "tap":
				tap = GameObject.Find(arg)?.transform.position;
				if (tap == null) Console.WriteLine("no object " + arg);
				break;
			case "key":
				key = Enum.Parse<KeyCode>(arg);
				break;
			case "show":
				Console.WriteLine(Application.loadedLevelName);
				foreach (GameObject g in Engine.All.Where(g => g.transform.parent == null).ToList()) Show(g.transform, 1);
				return;
			default:
				object value = arg == null ? null : int.Parse(arg);
				foreach (GameObject g in Engine.All.Where(g => g.activeInHierarchy).ToList()) g.SendMessage(words[0], value);
				break;
		}
		Frame(key, tap);
	}

	/// <summary>A frame; when it loads a scene, one more, so that the new scene has started.</summary>
	static void Frame(KeyCode key, Vector3? tap)
	{
		if (Engine.Frame(Step, key, tap)) Engine.Frame(Step);
	}

	static void Show(Transform t, int depth)
	{
		GameObject g = t.gameObject;
		if (!g.activeSelf) return;
		string text = new string(' ', depth * 2) + g.name;
		string label = g.GetComponent<UILabel>()?.text ?? g.GetComponent<GUIText>()?.text;
		if (label != null) text += " \"" + label + "\"";
		if (g.GetComponent<UISprite>() != null) text += " [" + g.GetComponent<UISprite>().spriteName + "]";
		if (g.GetComponent<Renderer>()?.material.mainTexture != null) text += " [" + g.renderer.material.mainTexture.name + "]";
		if (g.GetComponent<TweenAlpha>() != null) text += " alpha " + g.GetComponent<TweenAlpha>().alpha.ToString("0.#", CultureInfo.InvariantCulture);
		if (g.GetComponent<Collider>() != null || t.localPosition.ToString() != "(0, 0, 0)") text += " at " + t.position;
		Console.WriteLine(text);
		foreach (Transform child in t) Show(child, depth + 1);
	}
}
