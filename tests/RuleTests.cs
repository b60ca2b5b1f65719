/*
 * Checks the scoring, pressure, sprite-sheet and menu rules beneath the scene tests, reusing
 * GameTest helpers and JobTests' button points.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests : GameTest
{
	[Fact]
	public void EnemiesScoreTheirHealthTimes35AfterACaneAPointAndMovingOnesAFlat100()
	{
		Begin();
		Transform hotDog = Put(spawner.hotDog, -4, 5);
		Put(ethel.cane, -4, 5);
		Frames(2);
		// One cane takes one health from the hot dog, leaving 1; the second cane kills it for 2 ×
		// 35 = 70.
		Assert.Equal(1, ((EnemyBehavior)hotDog.GetComponent("EnemyBehavior")).health);
		Put(ethel.cane, hotDog.position.x, hotDog.position.y);
		Frames(2);
		Assert.False(hotDog);
		Assert.Equal(70, level.currentScore);
		Transform razor = Put(spawner.razor, 4, 5);
		Put(ethel.cane, 4, 5);
		Frames(2);
		Assert.False(razor);
		Assert.Single(All("Puff(Clone)"));
		// The razor, a moving enemy, adds a flat 100 and leaves a Puff, taking the score to 170.
		Assert.Equal(170, level.currentScore);
	}

	[Theory]
	[InlineData(1, 20, 10, 20)]
	[InlineData(2, 25, 15, 25)]
	public void WhatATouchOfEthelAdds(int difficulty, float pedestrian, float runner, float obstacle)
	{
		Begin();
		StaticArgs.DIFFICULTY = difficulty;
		// Select is lazy, so the prefabs are placed only when ToArray runs, after the difficulty
		// is set, once each and in order.
		var added = new[] { spawner.skater, spawner.unicycle, spawner.roadBlock }.Select(prefab =>
		{
			float before = level.currentBloodPressure;
			Put(prefab, 2, -9);
			Frames(2);
			return level.currentBloodPressure - before;
		});
		// On Easy a skater and a roadblock add 20 and a unicycle 10; on Hard 25, 25 and 15.
		Assert.Equal(new[] { pedestrian, runner, obstacle }, added.ToArray());
	}

	[Fact]
	public void PressureNeverGoesBelowZeroAndChangesAreDroppedWhileTheLevelIsInactive()
	{
		Begin();
		level.ModifyBloodPressure(5);
		level.ModifyBloodPressure(-8);
		// 5 minus 8 clamps to 0.
		Assert.Equal(0, level.currentBloodPressure);
		level.levelActive = false;
		level.ModifyBloodPressure(5);
		level.ModifyScore(5);
		// While the level is inactive both pressure and score changes are ignored.
		Assert.Equal((0f, 0f), (level.currentBloodPressure, level.currentScore));
	}

	[Fact]
	public void SheetsAreCutColumnByColumnAndMissingSheetsOrFramesGiveNothing()
	{
		var sheet = new Texture2D(450, 200);
		// Each pixel stores its 100-pixel column block in red and its row block in green.
		sheet.SetPixels(Enumerable.Range(0, 450 * 200).Select(i => new Color(i % 450 / 100, i / 450 / 100, 0, 1)).ToArray());
		var animation = new SpriteAnimation { spriteSheet = sheet };
		Assert.Equal(0, animation.Load());
		// A 450 × 200 sheet gives 8 frames, 4 columns by 2 rows of 100 pixels, with the spare 50
		// columns unused.
		Assert.Equal(8, animation.frames);
		// Frames run down each column before the next: frame 1 is column 0 row 1 and frame 7 is
		// column 3 row 1.
		Assert.Equal(new[] { (0, 0), (0, 1), (1, 0), (3, 1) }, new[] { 0, 1, 2, 7 }.Select(f =>
		{
			Color c = animation.GetFrame(f).GetPixels(0, 0, 1, 1)[0];
			return ((int)c.r, (int)c.g);
		}));
		// Load without a sheet returns -1.
		Assert.Equal(-1, new SpriteAnimation().Load());
		Begin();
		SpriteManager batch = Get<SpriteManager>("SpriteBatch");
		Assert.NotNull(batch.GetFrame("Ethel", 3));
		// Frame 4 and frame -1 are outside Ethel's four frames, so both give null.
		Assert.Null(batch.GetFrame("Ethel", 4));
		Assert.Null(batch.GetFrame("Ethel", -1));
	}

	[Fact]
	public void MenuKeepsTheSettingsOfAGroupWithNoButtonOn()
	{
		StaticArgs.LEVEL = 3;
		StaticArgs.DIFFICULTY = 2;
		Menu();
		foreach (string button in new[] { "Lvl1Btn", "EasyBtn" })
			Get<Renderer>(button).enabled = false;
		Tap(JobTests.ButtonX, JobTests.PlayY);
		// With no button lit the menu keeps the earlier level 3 and difficulty 2.
		Assert.Equal(("GramboLvl", 3, 2), (Host.scene, StaticArgs.LEVEL, StaticArgs.DIFFICULTY));
	}
}
