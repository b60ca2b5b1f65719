/*
 * Drives the game through the test host, one scene or feature per test, and checks what the player
 * would see and hear. Each test loads a scene or calls a GameTest helper such as Menu or Begin,
 * then advances time with Frames or Seconds and feeds input with Tap, Click, Hold or Host fields.
 * Time only passes inside those helpers, so every assertion reflects the state after the last
 * advance. Several tests set StaticArgs or level fields directly to reach a case quickly, and
 * Host.scene shows where a scene change landed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of shared/JOBS.md, in its order.
public class JobTests : GameTest
{
	// The menu buttons' screen points, as the README gives them.
	public const float Lvl2X = 240, LvlY = 560, EasyX = 160, HardX = 320, ChoiceY = 440;
	public const float ButtonX = 240, ControlsY = 320, PlayY = 200, ExitY = 80;

	[Fact]
	public void TitleGivesWayToTheMenuOnATapOrAClick()
	{
		// The first Load checks that a mouse click dismisses the title; the second Load checks a
		// touch tap does the same.
		Host.Load("MainMenu");
		Frames(1);
		Assert.Contains("Tap to continue", Host.labels);
		Click();
		Assert.Null(GameObject.Find("Title"));
		Assert.NotNull(GameObject.Find("Menu(Clone)"));
		Host.Load("MainMenu");
		Tap(10, 10);
		Assert.Null(GameObject.Find("Title"));
		// Single, not NotNull, so the second load must leave exactly one menu clone.
		Assert.Single(All("Menu(Clone)"));
	}

	[Fact]
	public void MenuChoosesLevelAndDifficultyShowsControlsPlaysAndExits()
	{
		Menu();
		Tap(Lvl2X, LvlY);
		Tap(HardX, ChoiceY);
		// Picking level 2 and Hard lights only those two buttons and switches off the other button
		// in each group.
		Assert.Equal(new[] { false, true, false, false, true }, new[] { "Lvl1Btn", "Lvl2Btn", "Lvl3Btn", "EasyBtn", "HardBtn" }.Select(b => Get<Renderer>(b).enabled));
		Tap(ButtonX, ControlsY);
		Assert.Equal(-0.5f, GameObject.Find("ControlsScreen").transform.position.z);
		// While the controls screen is shown, the first Play tap only sends the screen away to x
		// -10 and stays in the menu; the second tap starts the level.
		Tap(ButtonX, PlayY);
		Assert.Equal(-10, GameObject.Find("ControlsScreen").transform.position.x);
		Assert.Equal("MainMenu", Host.scene);
		Tap(ButtonX, PlayY);
		Assert.Equal(("GramboLvl", 2, 2), (Host.scene, StaticArgs.LEVEL, StaticArgs.DIFFICULTY));
		Menu();
		Tap(ButtonX, ExitY);
		Assert.True(Host.quit);
	}

	[Fact]
	public void LevelWaitsCountsDownEndsAndGoesToTheCredits()
	{
		// Three frames let the level build its score, prompt and timer labels before they are
		// read.
		Host.Load("GramboLvl");
		Frames(3);
		Assert.Equal(new[] { "0", "Tap to start", "Time: 200" }, Host.labels);
		Tap(100, 100);
		// 0.9 s after the tap the timer already shows 199, so the first second is counted down as
		// soon as play starts.
		Seconds(0.9f);
		Assert.Equal("Time: 199", Host.labels.Last());
		level = Get<LevelManagerScript>("LevelManagerObj");
		level.ModifyScore(100);
		Frames(1);
		// Each frame the shown score closes a fifth of the gap to the real score: 0 to 20 (a fifth
		// of 100), then 20 to 36 (a fifth of 80).
		Assert.Equal(20, level.displayScore);
		Frames(1);
		Assert.Equal(36, level.displayScore);
		Frames(18);
		// The remaining 18 frames must land exactly on 100, so the shown score settles on its
		// target rather than nearing it forever.
		Assert.Equal(100, level.displayScore);
		// A tiny duration ends the level almost at once; 3 s lets the end sequence run its course.
		level.levelDuration = 0.01f;
		Seconds(3);
		Assert.False(level.levelActive);
		Assert.Equal(new[] { "LevelEnd" }, Playing());
		// After the end the road has dropped out of view, its texture has stopped panning and
		// Ethel has left upward.
		Assert.True(GameObject.Find("Road").transform.position.y < -20);
		Assert.Equal(0, Get<MaterialPanner>("Road").ySpeed);
		Assert.True(GameObject.Find("Ethel").transform.position.y >= 8);
		Assert.Contains("Tap to continue", Host.labels);
		Click();
		Assert.Equal("Credits", Host.scene);
	}

	[Fact]
	public void EthelMovesWithinTheStreetThrowsCanesAndBlinksWhenHit()
	{
		Begin();
		// Ethel starts at (2, -9) at depth 30, tagged Ethel.
		Assert.Equal(("Ethel", 2f, -9f, 30f), (ethel.tag, ethel.transform.position.x, ethel.transform.position.y, ethel.transform.position.z));
		Hold("right", 1);
		// One second of holding right stops at x 7, so her movement is clamped at the street's
		// right edge.
		Assert.Equal(7, ethel.transform.position.x);
		Host.acceleration = new Vector3(0, 1, 0);
		Frames(1);
		// A tilt reading of 1 on the y axis moves her one unit left in a single frame; the
		// comparison allows three decimal places.
		Assert.Equal(6, ethel.transform.position.x, 3);
		Host.acceleration = Vector3.zero;
		var canes = new HashSet<GameObject>();
		Host.keys.Add("down");
		for (int i = 0; i < 30; i++)
		{
			Frames(1);
			canes.UnionWith(All("Cane(Clone)"));
		}
		Host.keys.Remove("down");
		// Holding throw for 30 frames yields exactly two canes, so throws are rate-limited, not
		// one per frame.
		Assert.Equal(2, canes.Count);
		Assert.Contains("Throw", Playing());
		Assert.True(ethel.animator.playOnce);
		// A cone placed on Ethel's spot hits her on the next frame.
		Put(spawner.cone, 6, -9);
		Frames(1);
		Assert.True(ethel.hitEffectOn);
		Assert.Contains("Ouch", Playing());
		Frames(3);
		// Three frames into the hit the sprite is hidden, which is the blink.
		Assert.False(ethel.renderer.enabled);
		Seconds(1);
		Assert.False(ethel.hitEffectOn);
		// After one second the hit effect has ended and the sprite is shown again.
		Assert.True(ethel.renderer.enabled);
	}

	[Fact]
	public void PedestriansDieByCanesPassForPressureAndAreClearedWhenTheLevelStops()
	{
		Begin();
		Transform skater = Put(spawner.skater, -4, 5);
		Put(ethel.cane, -4, 5);
		Frames(2);
		// Two frames after a cane lands on the skater, the skater is destroyed and scores 35.
		Assert.False(skater);
		Assert.Single(All("HitEffect(Clone)"));
		Assert.Contains("Hit", Playing());
		Assert.Equal(35, level.currentScore);
		// A skater at y -24.9 passes the bottom of the street within two frames and adds 1
		// pressure.
		Put(spawner.skater, -4, -24.9f);
		Frames(2);
		Assert.Equal(1, level.currentBloodPressure);
		Put(spawner.skater, 2, -9);
		Frames(2);
		// A skater touching Ethel adds 20 on top of that 1.
		Assert.Equal(21, level.currentBloodPressure);
		skater = Put(spawner.skater, -4, 10);
		Frames(1);
		// Stopping the level clears pedestrians that are still on the street.
		level.levelActive = false;
		Frames(1);
		Assert.False(skater);
	}

	[Fact]
	public void ObstaclesStopCanesRaisePressureOnEthelAndAreClearedWhenTheLevelStops()
	{
		Begin();
		Transform cone = Put(spawner.cone, -4, 5);
		Transform cane = Put(ethel.cane, -4, 4.5f);
		Frames(1);
		// The cane is destroyed while the cone survives, so obstacles block canes without taking
		// damage.
		Assert.False(cane);
		Assert.True(cone);
		Assert.Contains("Thud", Playing());
		Put(spawner.car1, 2, -9);
		Frames(1);
		// A car touching Ethel adds 20 pressure and plays a second Thud.
		Assert.Equal(20, level.currentBloodPressure);
		Assert.Equal(2, Playing().Count(clip => clip == "Thud"));
		level.levelActive = false;
		Frames(1);
		Assert.False(cone);
	}

	[Theory]
	[InlineData(1, 0)]
	[InlineData(2, 1)]
	public void CanesFlyPastTheTopAndAMissCostsOnlyOnHard(int difficulty, int pressure)
	{
		Begin();
		// Difficulty is set after Begin, so it only affects how this cane's miss is judged.
		StaticArgs.DIFFICULTY = difficulty;
		Transform cane = Put(ethel.cane, -4, 0);
		Seconds(0.5f);
		// Half a second takes a cane from y 0 past y 10; another half second removes it.
		Assert.True(cane.position.y > 10);
		Seconds(0.5f);
		Assert.False(cane);
		Assert.Equal(pressure, level.currentBloodPressure);
	}

	[Fact]
	public void PickupsAreOftenPillBottlesAndLowerThePressureNeverBelowZero()
	{
		Begin();
		// Forty pickups give the random choice of kind many chances to land on both kinds.
		var pickups = Enumerable.Range(0, 40).Select(i => Put(spawner.pickup, -5, 15)).ToList();
		Frames(1);
		var bottles = pickups.Select(p => (PickupObjectScript)p.GetComponent("PickupObjectScript")).Where(p => p.healthUp == 6).ToList();
		// At least one pickup, but not all 40, is a pill bottle, which is the kind with healthUp
		// 6.
		Assert.InRange(bottles.Count, 1, 39);
		Assert.All(bottles, b => Assert.Equal("PillBottle", ((SpriteAnimator)b.GetComponent("SpriteAnimator")).aniName));
		foreach (float pressure in new[] { 30f, 4f })
		{
			// Both values are set so the shown pressure does not lag behind the real one during
			// the pickup.
			level.currentBloodPressure = level.displayBloodPressure = pressure;
			float score = level.currentScore;
			Transform pickup = Put(spawner.pickup, 2, -9);
			Frames(1);
			// healthUp is read one frame after spawning, once the pickup has picked its kind, and
			// before Ethel collects it.
			int healthUp = ((PickupObjectScript)pickup.GetComponent("PickupObjectScript")).healthUp;
			Frames(1);
			Assert.False(pickup);
			// Pressure drops by ten times healthUp but stops at zero; from 4 any pickup clamps to
			// 0.
			Assert.Equal(Math.Max(0, pressure - 10 * healthUp), level.currentBloodPressure);
			// Score rises by 15 times healthUp only when the pressure was below 5, so only the
			// second pass scores.
			Assert.Equal(pressure < 5 ? 15 * healthUp : 0, level.currentScore - score);
		}
	}

	[Fact]
	public void ShownPressureStepsTheNeedleTurnsAndGameOverComesPast100()
	{
		Begin();
		Transform needle = GameObject.Find("BPGuageNeedle").transform;
		level.ModifyBloodPressure(3);
		Frames(1);
		// The shown pressure moves one step per frame and the needle turns one degree clockwise
		// per step, so its z angle equals minus the shown pressure.
		Assert.Equal((1f, -1f), (level.displayBloodPressure, needle.rotation.eulerAngles.z));
		Frames(5);
		Assert.Equal((3f, -3f), (level.displayBloodPressure, needle.rotation.eulerAngles.z));
		level.ModifyBloodPressure(-1);
		Frames(1);
		Assert.Equal((2f, -2f), (level.displayBloodPressure, needle.rotation.eulerAngles.z));
		level.currentBloodPressure = 100;
		// 110 frames are more than the 98 steps from 2 to 100, so the gauge sits at 100 without
		// ending the game.
		Frames(110);
		Assert.Equal(("GramboLvl", 100f), (Host.scene, level.displayBloodPressure));
		level.currentBloodPressure = 101;
		// Only a pressure above 100 ends the game, after a single frame.
		Frames(1);
		Assert.Equal("GameOver", Host.scene);
	}

	[Fact]
	public void GameOverAndCreditsGoBackToTheMenuTheCreditsAfterFiveSeconds()
	{
		Host.Load("GameOver");
		Tap(10, 10);
		Assert.Equal("MainMenu", Host.scene);
		Host.Load("GameOver");
		Click();
		Assert.Equal("MainMenu", Host.scene);
		Host.Load("Credits");
		// At 4.9 s neither a click nor a tap leaves the credits; 0.2 s later, past five seconds, a
		// click does.
		Seconds(4.9f);
		Click();
		Tap(10, 10);
		Assert.Equal("Credits", Host.scene);
		Seconds(0.2f);
		Click();
		Assert.Equal("MainMenu", Host.scene);
	}

	[Fact]
	public void SpawnerSendsSomethingEverySecondOrTwoAndPolePairsWhileFiveSecondsAreLeft()
	{
		Begin(false);
		// Ethel is removed at once so she cannot hit or collect what spawns during the count.
		UnityEngine.Object.DestroyImmediate(ethel.gameObject);
		var names = new[] { "Skater", "Unicycle", "RollerBlader", "Razor", "HotDog", "Bicycle", "Cone", "RoadBlock", "ParkingMeter", "Car1", "Car2", "Car3", "Pickup" }.Select(n => n + "(Clone)").ToList();
		var spawned = new HashSet<GameObject>();
		var poles = new HashSet<GameObject>();
		// Each frame the spawned objects and poles are gathered into sets, so objects that leave
		// again are still counted once.
		for (int i = 0; i < 300; i++)
		{
			Frames(1);
			spawned.UnionWith(Host.objects.Where(g => names.Contains(g.name)));
			poles.UnionWith(All("LightPoleLeft(Clone)").Concat(All("LightPoleRight(Clone)")));
		}
		// Over 300 frames the spawner sends between 5 and 11 street objects and 10 to 12 poles.
		Assert.InRange(spawned.Count, 5, 11);
		Assert.InRange(poles.Count, 10, 12);
		// Left poles stand at x -9.2 and right poles at 9.2.
		Assert.All(poles, p => Assert.Equal(p.name.Contains("Left") ? -9.2f : 9.2f, p.transform.position.x));
		// With under five seconds left no new pole may appear in the next 3 s.
		level.levelDuration = 4.9f;
		Seconds(3);
		Assert.DoesNotContain(Host.objects, g => g.name.StartsWith("LightPole") && !poles.Contains(g));
	}

	[Fact]
	public void RoadTilesLeapfrogTheRoadPansAndPolesComeDownOnlyWhileTheLevelRuns()
	{
		Begin();
		Transform roadA = GameObject.Find("RoadA").transform, roadB = GameObject.Find("RoadB").transform;
		Material road = Get<Renderer>("Road").material;
		Transform pole = Put(spawner.lightPoleLeft, -9.2f, 0);
		Seconds(2);
		// A pole placed at y 0 is at -20 after two seconds, moving down 10 units per second.
		Assert.Equal(-20, pole.position.y, 3);
		Assert.True(road.mainTextureOffset.y > 0);
		Seconds(2.2f);
		Assert.True(roadA.position.y > roadB.position.y);
		// After about 4.2 s the two road tiles have leapfrogged, ending 40 to 40.5 units apart
		// with RoadA above.
		Assert.InRange(roadA.position.y - roadB.position.y, 40, 40.5f);
		level.levelActive = false;
		// Positions and texture offset are captured so ten inactive frames can be shown to change
		// nothing.
		var before = (roadA.position, roadB.position, pole.position, road.mainTextureOffset);
		Frames(10);
		Assert.Equal(before, (roadA.position, roadB.position, pole.position, road.mainTextureOffset));
		level.levelActive = true;
		Seconds(1);
		// Once the level runs again the pole goes on down and is destroyed within a second.
		Assert.False(pole);
	}

	[Fact]
	public void AnimatorsLoopTheirFramesOrPlayThemOnce()
	{
		// An animator whose Start runs before the manager's, as Unity may order them.
		Host.Load("GramboLvl");
		GameObject sprites = GameObject.Find("SpriteBatch");
		GameObject sign = new GameObject("Sign");
		sign.AddComponent<Renderer>();
		SpriteAnimator early = sign.AddComponent<SpriteAnimator>();
		early.aniName = "Skater";
		// SpriteBatch is moved to the end of the host's object list for this purpose.
		Host.objects.Remove(sprites);
		Host.objects.Add(sprites);
		Frames(2);
		// The early animator still ends up with all four Skater frames and a texture.
		Assert.Equal(4, early.frames);
		Assert.NotNull(early.target.material.mainTexture);
		Begin();
		SpriteAnimator animator = ethel.animator;
		SpriteManager batch = Get<SpriteManager>("SpriteBatch");
		Assert.Equal(4, animator.frames);
		var shown = new List<int>();
		for (int i = 0; i < 6; i++)
		{
			Frames(1);
			shown.Add(animator.iCurFrame);
			Assert.Same(batch.GetFrame("Ethel", animator.iCurFrame), animator.target.material.mainTexture);
		}
		// Frames are compared relative to the first one seen, so the loop 0 1 2 3 0 1 holds
		// wherever it started.
		Assert.Equal(new[] { 0, 1, 2, 3, 0, 1 }, shown.Select(f => (f - shown[0] + 4) % 4));
		animator.PlayOnce();
		Frames(3);
		// PlayOnce is still on its last frame after three frames and rests on frame 0 with playing
		// off after three more.
		Assert.Equal((3, true), (animator.iCurFrame, animator.playing));
		Frames(3);
		Assert.Equal((0, false), (animator.iCurFrame, animator.playing));
	}

	[Fact]
	public void EachSoundPlaysFromItsOwnCloneAndTheMusicIsReplacedByTheEndMusic()
	{
		Begin();
		SoundManager sound = Get<SoundManager>("SoundManager");
		// Only the level music plays at the start.
		Assert.Equal(new[] { "Music" }, Playing());
		sound.PlaySound(Vector3.zero, ethel.hitSound);
		sound.PlaySound(Vector3.zero, ethel.hitSound);
		Frames(1);
		// Two sounds played on the same frame get two separate effect clones.
		Assert.Equal(2, All("SoundEffect(Clone)").Count);
		Seconds(0.6f);
		// The clones are gone 0.6 s later.
		Assert.Empty(All("SoundEffect(Clone)"));
		sound.bgm = level.levelEndSound;
		// Replacing bgm and restarting leaves only the end music playing.
		sound.RestartBGM();
		Frames(1);
		Assert.Equal(new[] { "LevelEnd" }, Playing());
	}

	[Fact]
	public void HitEffectsStopEmittingThenGoAndKillTimersRemoveTheirObject()
	{
		Begin();
		EnemyBehavior skater = (EnemyBehavior)spawner.skater.GetComponent("EnemyBehavior");
		var moving = (EnemyMovingBehaviorScript)spawner.razor.GetComponent("EnemyMovingBehaviorScript");
		// The skater's hit effect has a particle emitter; the razor's puff is checked only for
		// removal.
		var emitter = (ParticleEmitter)Put(skater.particleEffect, 0, 0).GetComponent("ParticleEmitter");
		Transform puff = Put(moving.particleEffect, 0, 0);
		Seconds(0.4f);
		Assert.True(emitter.emit);
		Seconds(0.2f);
		// The emitter emits at 0.4 s and has stopped by 0.6 s while its object stays.
		Assert.False(emitter.emit);
		Assert.True(emitter);
		Seconds(0.3f);
		Assert.True(emitter && puff);
		Seconds(0.2f);
		// Both objects still exist at 0.9 s and are gone by 1.1 s.
		Assert.False(emitter || puff);
	}

	[Fact]
	public void HardIsFasterAndSpawnsMoreOftenAndEasyAfterHardIsEasyAgain()
	{
		Menu();
		Tap(HardX, ChoiceY);
		Tap(ButtonX, PlayY);
		// One frame lets the level apply the difficulty: Hard gives move speed 40 and spawn
		// interval 1.5.
		Frames(1);
		Assert.Equal((40f, 1.5f), (StaticArgs.ETHEL_MOVESPD, StaticArgs.ENEMY_SPAWN_FREQ));
		Menu();
		Tap(EasyX, ChoiceY);
		Tap(ButtonX, PlayY);
		Frames(1);
		// Choosing Easy after Hard restores speed 30 and interval 2.
		Assert.Equal((30f, 2f), (StaticArgs.ETHEL_MOVESPD, StaticArgs.ENEMY_SPAWN_FREQ));
	}
}
