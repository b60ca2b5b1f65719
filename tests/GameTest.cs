using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the example does: the example's scene builders, input through the stand-in's host
/// handles, frames of 1/30 s. StaticArgs' statics and held input are set back after each test.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected SpawnerScript spawner;
	protected EthelBehaviorScript ethel;
	protected LevelManagerScript level;

	static GameTest()
	{
		Scenes.Register();
	}

	public void Dispose()
	{
		StaticArgs.DIFFICULTY = 1;
		StaticArgs.LEVEL = 1;
		StaticArgs.ETHEL_MOVESPD = 30f;
		StaticArgs.ENEMY_SPAWN_FREQ = 2f;
		Host.keys.Clear();
		Host.acceleration = Vector3.zero;
		Host.quit = false;
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Host.Frame(Program.FrameTime);
	}

	protected static void Seconds(float seconds)
	{
		Frames((int)Math.Round(seconds / Program.FrameTime));
	}

	protected static void Tap(float x, float y)
	{
		Host.Tap(x, y);
		Frames(1);
	}

	protected static void Click()
	{
		Host.Click();
		Frames(1);
	}

	protected static void Hold(string key, float seconds)
	{
		Host.keys.Add(key);
		Seconds(seconds);
		Host.keys.Remove(key);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return (T)GameObject.Find(name).GetComponent(typeof(T));
	}

	protected static List<GameObject> All(string name)
	{
		return Host.objects.FindAll(g => g.name == name);
	}

	protected static Transform Put(Transform prefab, float x, float y)
	{
		return (Transform)UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 30), Quaternion.identity);
	}

	// The sounds that play now, by clip name.
	protected static List<string> Playing()
	{
		return Host.objects.Select(g => g.GetComponent(typeof(AudioSource)) as AudioSource).Where(a => a && a.isPlaying).Select(a => a.clip.name).ToList();
	}

	// The title, then the menu, as a click brings it up.
	protected static void Menu()
	{
		Host.Load("MainMenu");
		Frames(1);
		Click();
		Frames(1);
	}

	// GramboLvl, started by the space key; quiet leaves out the spawner, so that only what a test puts
	// in the street is there.
	protected void Begin(bool quiet = true)
	{
		Host.Load("GramboLvl");
		Frames(2);
		spawner = Get<SpawnerScript>("Spawner");
		ethel = Get<EthelBehaviorScript>("Ethel");
		level = Get<LevelManagerScript>("LevelManagerObj");
		if (quiet)
			UnityEngine.Object.DestroyImmediate(spawner.gameObject);
		Hold("space", Program.FrameTime);
	}
}
