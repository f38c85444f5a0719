/*
 * Checks the game's scripts against their rules: the high score table, floor speeds, module
 * spawning per continent, bullet hits, pausing and the player's contacts. Each test builds objects
 * with the shared helpers, advances time through StandIn, then asserts on components and
 * PlayerPrefs. Static flags such as RotateAround.isdead, rotate_Y.move, SceneCount.scenename and
 * Time.timeScale carry over between tests, so the tests that read them set them first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : GameTest {
	/// <summary>
	/// Saves with an empty name, so each stored entry is a comma followed by the score, as in ",3".
	/// </summary>
	static void Save(int score) {
		foot._score = score;
		foot.SaveHighScores(string.Empty);
	}

	[Fact]
	public void HighScores_FirstSaveWipesOldPrefs_TableKeepsTheBestEight() {
		// The first save clears prefs left from before, so ",999" becomes ",3" and the "done" key
		// goes.
		PlayerPrefs.SetString("playerData1", ",999");
		PlayerPrefs.SetInt("done", 1);
		Save(3);
		Assert.Equal(",3", PlayerPrefs.GetString("playerData1"));
		Assert.False(PlayerPrefs.HasKey("done"));
		for (int score = 10; score < 18; score++)
			Save(score);
		// The eight scores 10 to 17 fill the table, so 1 is dropped. The second 12 then pushes out
		// 10 and stays beside the first 12, giving 17 down to 11 with no ninth key.
		Save(1);
		Save(12);
		Assert.Equal(8, foot.MaxPlayerIndex());
		string[] best = { ",17", ",16", ",15", ",14", ",13", ",12", ",12", ",11" };
		Assert.Equal(best, Enumerable.Range(1, 8).Select(i => PlayerPrefs.GetString("playerData" + i)));
		Assert.False(PlayerPrefs.HasKey("playerData9"));
		var table = Add<ScoreManagement>();
		table.label = Enumerable.Range(0, 8).Select(i => Add<UILabel>("label")).ToArray();
		// After one step the labels show the stored scores without their leading comma.
		StandIn.Step();
		Assert.Equal(best.Select(b => b.Substring(1)), table.label.Select(l => l.text));
	}

	[Fact]
	public void FloorType_SetsTheRunSpeedOfTheTileItStandsOn() {
		GameObject feet = Box("feet");
		feet.AddComponent<Rigidbody>();
		feet.AddComponent<floor_type>();
		string[] tags = { "runleft", "runright", "Floor" };
		float[] speeds = { 0.2f, 3, 1 };
		// Only one tile is present at a time, because each is destroyed before the next; runleft
		// gives 0.2, runright 3 and Floor 1.
		for (int i = 0; i < 3; i++) {
			GameObject tile = Box(tags[i]);
			StandIn.Run(0.04f);
			Assert.Equal(speeds[i], floor_type.runspd);
			UnityEngine.Object.Destroy(tile);
		}
	}

	[Fact]
	public void ModCreate_TakesEachContinentsRange() {
		var maker = Obj("maker").AddComponent<MODcreate>();
		maker.mod = Modules(74);
		maker.myfloor = Obj("board").transform;
		var continents = new (string name, float end, Func<int, bool> allowed)[] {
			("Oceania", 50, i => i <= 34),
			("Antarctica", 110, i => i <= 40 || i == 42 || i == 44 || i == 47 || (i >= 48 && i <= 52)),
			("Africa", 190, i => i <= 38 || i == 40 || i == 43 || i == 45 || (i >= 48 && i <= 55)),
			("Europe", 310, i => i <= 59 || (i >= 62 && i <= 65) || i >= 68),
			("Asia", 330, i => i <= 73) };
		// HashSet.Add returns false for modules already seen, so each continent is checked only
		// against the modules spawned since the last one.
		var seen = new HashSet<GameObject>();
		StandIn.Step();
		foreach (var continent in continents) {
			SceneCount.scenename = continent.name;
			At(continent.end);
			GameObject[] added = GameObject.FindGameObjectsWithTag("mod").Where(seen.Add).ToArray();
			Assert.True(added.Length >= 10, continent.name);
			Assert.All(added, module => Assert.True(continent.allowed(Index(module)), continent.name + ": " + module.name));
		}
	}

	static BulletMove Bullet(float x) {
		GameObject bullet = Box("bullet", x);
		bullet.AddComponent<Rigidbody>();
		return bullet.AddComponent<BulletMove>();
	}

	[Fact]
	public void BulletMove_BreaksTilesKillsThePlayerAndStopsAtTheLimit() {
		RotateAround.isdead = false;
		string[] tags = { "Floor", "runleft", "runright", "trap", "Player", "Limit", "wall" };
		var tiles = tags.Select((tag, i) => Box(tag, 10 * i)).ToArray();
		var bullets = tags.Select((tag, i) => Bullet(10 * i)).ToArray();
		StandIn.Run(0.04f);
		// Floor, runleft, runright and trap tiles break. The Player tile and Limit tile stay, and
		// so does the wall tile.
		Assert.Equal(new[] { true, true, true, true, true, false, false }, tiles.Select(t => t == null));
		// The Limit bullet and the four tile-breaking bullets are removed. The Player bullet
		// stays, but it sets isdead.
		Assert.Equal(new[] { true, true, true, true, false, true, false }, bullets.Select(b => b == null));
		Assert.True(RotateAround.isdead);
	}

	[Fact]
	public void Pause_TimedScriptsStandStill_TimeBarStopsAtDeath() {
		RotateAround.isdead = false;
		SceneCount.scenename = "Oceania";
		TimeBarManager bar = Bar();
		var boss = Add<EU_BOSS>();
		StandIn.Run(1.02f);
		UISlider slider = bar.TimeLine.GetComponent<UISlider>();
		Vector3 at = boss.transform.position;
		// With timeScale at zero, five more seconds leave both the slider and the boss where they
		// were.
		Time.timeScale = 0;
		StandIn.Run(5);
		Assert.Equal(1f / 50, slider.value, 5);
		Assert.Equal(at, boss.transform.position);
		Time.timeScale = 1;
		// After death the slider stays at 1/50, while the boss keeps moving along +z.
		RotateAround.isdead = true;
		StandIn.Run(3);
		Assert.Equal(1f / 50, slider.value, 5);
		Assert.True(boss.transform.position.z > at.z);
	}

	[Fact]
	public void RotateAround_LandingTrapAndTwall() {
		RotateAround.isdead = false;
		rotate_Y.move = true;
		RotateAround player = Player();
		Box("Floor", 0, 0, 3);
		StandIn.Step();
		Assert.NotNull(GameObject.FindGameObjectWithTag("down"));
		Assert.Same(player.fsx[0], player.audio.clip);
		Assert.True(player.audio.isPlaying && rotate_Y.move);
		// A trap under the player switches to the second clip and clears rotate_Y.move. Half a
		// second later the player is gone and isdead is set.
		Box("trap", player.transform.position.x, 0, player.transform.position.z);
		StandIn.Step();
		Assert.Same(player.fsx[1], player.audio.clip);
		Assert.False(rotate_Y.move);
		StandIn.Run(0.5f);
		Assert.True(RotateAround.isdead && player == null);
		RotateAround.isdead = false;
		rotate_Y.move = true;
		Player(0, 0, -3);
		// Touching a Twall loads level 1 without killing the player or stopping movement.
		Box("Twall", 0, 0, -3);
		StandIn.Step();
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(rotate_Y.move);
		Assert.False(RotateAround.isdead);
	}
}
