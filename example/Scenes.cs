using System;
using UnityEngine;

/// <summary>
/// Unity's part for the four scenes that the scripts load: each builder makes the objects that the scripts
/// look up, with the real scripts attached and the values a scene would set. Art and sound are blank
/// placeholders: Texture2D sheets of a few empty cells, silent AudioClips that only have a length.
/// </summary>
public static class Scenes
{
	static readonly GUISkin skin = new GUISkin();

	public static void Register()
	{
		Host.scenes["MainMenu"] = MainMenu;
		Host.scenes["GramboLvl"] = Level;
		Host.scenes["GameOver"] = () => Add<GameOverScript>(Camera("GameOver", 0, 0, -10, 10));
		Host.scenes["Credits"] = () => Add<CreditsScript>(Camera("Credits", 0, 0, -10, 10));
	}

	static void MainMenu()
	{
		Camera("Main Camera", 0, 0, -10, 10);
		GameObject menu = Host.Prefab(new GameObject("Menu"));
		Add<MainMenuScript>(menu, m =>
		{
			m.lvl1Btn = Button("Lvl1Btn", -3, 4, true);
			m.lvl2Btn = Button("Lvl2Btn", 0, 4, false);
			m.lvl3Btn = Button("Lvl3Btn", 3, 4, false);
			m.easyBtn = Button("EasyBtn", -2, 1, true);
			m.hardBtn = Button("HardBtn", 2, 1, false);
			m.controlsBtn = Button("ControlsBtn", 0, -2, false);
			m.playBtn = Button("PlayBtn", 0, -5, false);
			m.exitBtn = Button("ExitBtn", 0, -8, false);
			m.controlScreen = Sprite(Obj("ControlsScreen", -10, 0, 0)).transform;
			m.loadScreen = Sprite(Obj("LoadScreen", -20, 0, 0)).transform;
		});
		Add<TitleScreenTouch>(Sprite(Obj("Title", 0, 0, -1)), t => { t.menu = menu.transform; t.guiSkin = skin; });
	}

	static void Level()
	{
		Camera("Main Camera", 0, 0, 0, 20);
		Add<LevelManagerScript>(Obj("LevelManagerObj", 0, 0, 0), l => { l.levelActive = false; l.levelEndSound = Clip("LevelEnd", 8); l.guiSkin = skin; });
		GameObject effect = Host.Prefab(new GameObject("SoundEffect"));
		GameObject music = Host.Prefab(new GameObject("Music"));
		Add<KillTimerAudio>(effect);
		Add<SoundManager>(Obj("SoundManager", 0, 0, 0, "SoundManager"), s => { s.audioSettings = Add<AudioSource>(effect); s.bgmSettings = Add<AudioSource>(music); s.bgm = Clip("Music", 120); });
		string[] animations = { "Ethel", "Skater", "Unicycle", "RollerBlader", "Razor", "HotDog", "Bicycle", "Pickup", "PillBottle" };
		Add<SpriteManager>(Obj("SpriteBatch", 0, 0, 0, "SpriteBatch"), m => m.animations = Array.ConvertAll(animations,
			n => new SpriteAnimation { name = n, spriteSheet = new Texture2D(128, 32), cellWidth = 32, cellHeight = 32 }));
		Add<MaterialPanner>(Sprite(Obj("Road", 0, 0, 40)), p => p.ySpeed = 0.5f);
		Add<RoadBehaviorScript>(Sprite(Obj("RoadA", 0, 0, 39)));
		Add<RoadBehaviorScript>(Sprite(Obj("RoadB", 0, 40, 39)));
		Add<BPGuageScript>(Sprite(Obj("BPGuageNeedle", 5, 16, 20)));
		Add<StaticArgs>(Obj("GameSettings", 0, 0, 0));

		AudioClip hit = Clip("Hit", 0.5f), thud = Clip("Thud", 0.5f);
		GameObject burst = Host.Prefab(new GameObject("HitEffect")), puff = Host.Prefab(new GameObject("Puff"));
		Add<ParticleEmitter>(burst).maxEnergy = 0.5f;
		Add<KillTimerParticle>(burst);
		Add<ParticleEmitter>(puff).maxEnergy = 0.5f;
		Add<KillTimer>(puff).maxTime = 1;
		Func<string, int, Transform> pedestrian = (name, health) =>
			Add<EnemyBehavior>(Animated(name, 1.5f, 2), e => { e.health = health; e.clip = hit; e.particleEffect = burst.transform; }).transform;
		Func<string, Transform> runner = name =>
			Add<EnemyMovingBehaviorScript>(Animated(name, 1.5f, 2), e => e.particleEffect = puff.transform).transform;
		Func<string, float, float, Transform> obstacle = (name, width, height) =>
			Add<ObstacleBehaviorScript>(Box(Sprite(Host.Prefab(new GameObject(name))), width, height), o => o.hitSound = thud).transform;
		Func<string, Transform> pole = name => Add<StaticObjectScript>(Box(Sprite(Host.Prefab(new GameObject(name))), 1, 1)).transform;

		GameObject cane = Box(Sprite(Host.Prefab(new GameObject("Cane"))), 0.5f, 1);
		Add<CaneBehaviorScript>(cane);
		GameObject ethel = Animated("Ethel", 2, 2);
		Add<EthelBehaviorScript>(ethel, e => { e.cane = cane.transform; e.caneThrowSound = Clip("Throw", 0.5f); e.hitSound = Clip("Ouch", 0.5f); });
		GameObject pickup = Animated("Pickup", 1, 1);
		Add<PickupObjectScript>(pickup, p => p.pickUpSound = Clip("Gulp", 0.5f));

		Add<SpawnerScript>(Obj("Spawner", 0, 22, 30), s =>
		{
			s.grambo = ethel.transform;
			s.skater = pedestrian("Skater", 1);
			s.unicycle = runner("Unicycle");
			s.rollerBlader = pedestrian("RollerBlader", 1);
			s.razor = runner("Razor");
			s.hotDog = pedestrian("HotDog", 2);
			s.bicycle = pedestrian("Bicycle", 3);
			s.cone = obstacle("Cone", 1, 1);
			s.roadBlock = obstacle("RoadBlock", 3, 1);
			s.parkingMeter = obstacle("ParkingMeter", 1, 1);
			s.car1 = obstacle("Car1", 2.5f, 4);
			s.car2 = obstacle("Car2", 2.5f, 4);
			s.car3 = obstacle("Car3", 2.5f, 4);
			s.pickup = pickup.transform;
			s.lightPoleLeft = pole("LightPoleLeft");
			s.lightPoleRight = pole("LightPoleRight");
		});
	}

	static GameObject Obj(string name, float x, float y, float z, string tag = "Untagged")
	{
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static GameObject Camera(string name, float x, float y, float z, float size)
	{
		GameObject g = Obj(name, x, y, z, "MainCamera");
		Add<UnityEngine.Camera>(g).orthographicSize = size;
		return g;
	}

	static T Add<T>(GameObject g, Action<T> set = null) where T : Component, new()
	{
		T component = g.AddComponent<T>();
		set?.Invoke(component);
		return component;
	}

	static GameObject Sprite(GameObject g)
	{
		Add<Renderer>(g);
		return g;
	}

	static GameObject Box(GameObject g, float width, float height)
	{
		Add<Collider>(g).size = new Vector3(width, height, 2);
		return g;
	}

	static Transform Button(string name, float x, float y, bool on)
	{
		GameObject g = Box(Obj(name, x, y, 0), 2.5f, 1.5f);
		Add<Renderer>(g).enabled = on;
		return g.transform;
	}

	// A prefab with a sprite animation of its own name.
	static GameObject Animated(string name, float width, float height)
	{
		GameObject g = Box(Sprite(Host.Prefab(new GameObject(name))), width, height);
		Add<SpriteAnimator>(g).aniName = name;
		return g;
	}

	static AudioClip Clip(string name, float length)
	{
		return new AudioClip { name = name, length = length };
	}
}
