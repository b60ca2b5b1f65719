using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does Unity's part for the game's scripts. It builds the scenes (Scenes.cs), runs frames of
/// 1/30 s on commands typed one a line, and prints what the screen shows.
/// </summary>
public static class Program
{
	public const float FrameTime = 1f / 30;
	static string scene, gui = string.Empty;

	public static void Main()
	{
		Scenes.Register();
		Host.Load("MainMenu");
		Report();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				switch (words.FirstOrDefault())
				{
					case null: break;
					case "tap": Host.Tap(Number(words[1]), Number(words[2])); Run(1); break;
					case "click": Host.Click(); Run(1); break;
					case "hold": Host.keys.Add(words[1]); Run(Frames(words[2])); Host.keys.Remove(words[1]); break;
					case "tilt": Host.acceleration = new Vector3(0, Number(words[1]), 0); break;
					case "wait": Run(Frames(words[1])); break;
					case "show": Show(); break;
					default: throw new FormatException();
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("commands: tap X Y | click | hold left|right|down|space SECONDS | tilt Y | wait SECONDS | show");
			}
		}
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }
	static int Frames(string seconds) { return (int)Math.Round(Number(seconds) / FrameTime); }

	static void Run(int frames)
	{
		for (int i = 0; i < frames && !Host.quit; i++)
		{
			Host.Frame(FrameTime);
			Report();
		}
	}

	static void Report()
	{
		if (Host.scene != scene)
			Console.WriteLine("scene " + (scene = Host.scene));
		string text = string.Join(" | ", Host.labels);
		if (text != gui)
			Console.WriteLine("gui: " + (gui = text));
		if (Host.quit)
			Console.WriteLine("quit");
	}

	static void Show()
	{
		foreach (GameObject g in Host.objects)
		{
			Vector3 p = g.transform.position;
			string text = string.Format(CultureInfo.InvariantCulture, "{0} {1:0.##} {2:0.##} {3:0.##} rot {4:0.#}", g.name, p.x, p.y, p.z, g.transform.rotation.eulerAngles.z);
			if (g.GetComponent(typeof(Renderer)) is Renderer r)
				text += r.enabled ? " on" : " off";
			if (g.GetComponent(typeof(AudioSource)) is AudioSource a)
				text += " " + (a.clip ? a.clip.name : "no clip") + (a.isPlaying ? " playing" : " stopped");
			Console.WriteLine(text);
		}
	}
}
