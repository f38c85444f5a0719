/*
 * Drives each game script through its job on fresh scene objects and checks what a player would
 * see at given level times. Every test first sets the static fields it reads, such as
 * RotateAround.isdead, rotate_Y.move and AF.AFopen, because those fields keep their values from
 * one test to the next. Time only moves through StandIn.Step, StandIn.Run and At, so each expected
 * time adds up the run lengths before it. The asserts are the spec: numbers like 0.375 or 17
 * degrees come from the scripts and their tuning.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

// One test for each job the game does.
public class JobTests : GameTest {
	/// <summary>
	/// Records the last rate passed to its effect-speed hook, so the Effects test can see whether a
	/// speed change reached an object nested below another.
	/// </summary>
	class SpeedProbe : NcEffectBehaviour {
		public float rate;
		public override void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime) { rate = fSpeedRate; }
	}

	[Fact]
	public void TitleAnimation() {
		var title = Add<Amim>();
		title.round = Obj("round");
		title.Logo = Hidden("Logo");
		title.button = Hidden("button");
		title.play = Hidden("play");
		// One step runs the title's first frame, which should show the three hidden parts at once.
		StandIn.Step();
		Assert.True(title.Logo.activeSelf && title.button.activeSelf && title.play.activeSelf);
		// The ring holds still for the first 4.9 seconds, then turns about ten degrees over the
		// next 1.08 seconds.
		StandIn.Run(4.9f);
		Assert.Equal(0f, title.round.transform.rotation.eulerAngles.z);
		StandIn.Run(1.08f);
		Assert.InRange(title.round.transform.rotation.eulerAngles.z, 9.6f, 10.4f);
	}

	[Fact]
	public void MenuPanelsAndMusic() {
		var menu = Add<Button>("menu");
		GameObject[] panels = { menu.sound = Obj("sound"), menu.Level = Obj("Level"), menu.inter = Obj("inter") };
		menu.first = Hidden("first");
		menu.restart = Obj("restart");
		menu.bg = Obj("bg");
		menu.musicBgm = Add<UISprite>("icon");
		menu.GUIbgm = Add<AudioSource>("bgm");
		menu.GUIbgm.clip = new AudioClip();
		menu.GUIbgm.Play();
		string[] clicks = { "soundClick", "LevelClick", "interClick" };
		// Each click message shows only its own panel and hides the other two, so all three are
		// checked after every click.
		for (int shown = 0; shown < 3; shown++) {
			menu.gameObject.SendMessage(clicks[shown]);
			for (int i = 0; i < 3; i++)
				Assert.Equal(i == shown, panels[i].activeSelf);
		}
		menu.gameObject.SendMessage("retern");
		Assert.True(menu.first.activeSelf);
		Assert.All(panels, panel => Assert.False(panel.activeSelf));
		// musicplay toggles both playback and the icon name, so calling it twice must bring both
		// back.
		menu.gameObject.SendMessage("musicplay");
		Assert.False(menu.GUIbgm.isPlaying);
		Assert.Equal("icon_musicOFF", menu.musicBgm.spriteName);
		menu.gameObject.SendMessage("musicplay");
		Assert.True(menu.GUIbgm.isPlaying);
		Assert.Equal("icon_music", menu.musicBgm.spriteName);
		// The link is opened through the console here, so stdout is captured briefly and checked
		// for the menu's url.
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		menu.gameObject.SendMessage("facebookClick");
		Console.SetOut(console);
		Assert.Contains(menu.url, output.ToString());
	}

	[Fact]
	public void SceneRouting() {
		// playgame sets the target scene and goes to level 3, the loading level; the Loading
		// component then opens level 1 for "main" and level 2 for "teaching".
		Add<Button>("menu").gameObject.SendMessage("playgame");
		Assert.Equal("main", Loading.scenename);
		Assert.Equal(3, Application.loadedLevel);
		StandIn.Step();
		// These values are spoiled on purpose so the next assert shows that Loading resets both
		// speed and sensitivity to 1.
		floor_type.runspd = 3;
		rotate_Y.sensetive = 10;
		Add<Loading>();
		Assert.Equal(1f, floor_type.runspd);
		Assert.Equal(1f, rotate_Y.sensetive);
		StandIn.Step();
		Assert.Equal(1, Application.loadedLevel);
		StandIn.Step();
		var skip = Add<UISprite>("skip");
		skip.gameObject.AddComponent<TeachingBtn>();
		StandIn.Step();
		Assert.Equal("icon_skip001", skip.spriteName);
		// The skip icon swaps between its two sprites every 0.3 seconds.
		StandIn.Run(0.3f);
		Assert.Equal("icon_skip000", skip.spriteName);
		StandIn.Run(0.3f);
		Assert.Equal("icon_skip001", skip.spriteName);
		skip.gameObject.SendMessage("Switch");
		Assert.Equal("teaching", Loading.scenename);
		Assert.Equal(3, Application.loadedLevel);
		StandIn.Step();
		Add<Loading>();
		StandIn.Step();
		Assert.Equal(2, Application.loadedLevel);
		StandIn.Step();
		// regame must clear the step count, reload level 2 and swap the restart panel for the
		// pause button.
		RotateAround.footcount = 40;
		var over = Add<Button>("over");
		over.restart = Obj("restart");
		over.paubtn = Hidden("paubtn");
		over.gameObject.SendMessage("regame");
		Assert.Equal(0, RotateAround.footcount);
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(over.restart.activeSelf);
		Assert.True(over.paubtn.activeSelf);
		// home must restore the time scale even when the game was left paused.
		Time.timeScale = 0;
		over.gameObject.SendMessage("home");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void Pause() {
		rotate_Y.move = true;
		var pause = Add<pause_btn>("paubtn");
		pause.pausepanel = Hidden("pausepanel");
		var bird = Add<OC_bird>();
		// The single step before the click moves the bird 0.002; the 3 paused seconds add nothing,
		// since the click sets the time scale to 0.
		StandIn.Step();
		pause.gameObject.SendMessage("OnClick");
		Assert.False(rotate_Y.move);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(pause.gameObject.activeSelf);
		Assert.True(pause.pausepanel.activeSelf);
		StandIn.Run(3);
		Assert.Equal(0.002f, bird.transform.position.z, 4);
		var menu = Add<Button>("menu");
		menu.pause = pause.pausepanel;
		menu.pas = pause.gameObject;
		menu.gameObject.SendMessage("pausegame");
		Assert.False(pause.pausepanel.activeSelf);
		Assert.True(pause.gameObject.activeSelf);
		Assert.True(rotate_Y.move);
		Assert.Equal(1f, Time.timeScale);
		// One running second adds 0.1, giving 0.102.
		StandIn.Run(1);
		Assert.Equal(0.102f, bird.transform.position.z, 3);
	}

	[Fact]
	public void StageProgression() {
		// Fails if an earlier test left the player dead, since SceneCount reacts to that flag.
		RotateAround.isdead = false;
		GameObject stageObject = Obj("stage");
		AudioSource music = stageObject.AddComponent<AudioSource>();
		var stage = stageObject.AddComponent<SceneCount>();
		stage.circle = Obj("circle");
		stage.BGplane = Obj("BGplane");
		stage.ocbird = Prefab("ocbird", "ocbird");
		stage.gamepannel = Hidden("gamepannel");
		stage.paubtn = Obj("paubtn");
		stage.playerMat = new Material();
		stage.BGMat = new Material();
		stage.EarthMat = new Material();
		stage.CenterMat = new Material();
		stage.warning = Prefab("warning", "warning");
		stage.floorMat = Materials(3);
		stage.deobj = new[] { Obj("MODcreate"), Obj("board"), Prefab("SP_BOSS") };
		stage.boss = Enumerable.Range(0, 6).Select(i => Hidden("boss" + i)).ToArray();
		stage.playerPic = Textures(5);
		stage.centerPic = Textures(5);
		stage.BGPic = Textures(12);
		stage.floorPic = Textures(13);
		stage.FSX = Enumerable.Range(0, 6).Select(i => new AudioClip()).ToArray();
		var ui = Obj("UI", "UI");
		// Checks a continent's look: each number indexes the matching texture or clip array, and
		// -1 skips a check that the test can't pin down.
		Action<string, int, int, int, int, int, int> continent = (name, player, bg, earth, center, floor, clip) => {
			Assert.Equal(name, SceneCount.scenename);
			Assert.Same(stage.playerPic[player], stage.playerMat.mainTexture);
			if (bg >= 0)
				Assert.Same(stage.BGPic[bg], stage.BGMat.mainTexture);
			Assert.Same(stage.BGPic[earth], stage.EarthMat.mainTexture);
			Assert.Same(stage.centerPic[center], stage.CenterMat.mainTexture);
			Assert.All(stage.floorMat, m => Assert.Same(stage.floorPic[floor], m.mainTexture));
			if (clip >= 0)
				Assert.Same(stage.FSX[clip], music.clip);
		};
		StandIn.Step();
		// Oceania is set on the first step: player texture 1, background 8, earth 2, centre 0,
		// floor 2, and the Oceania bird is spawned.
		continent("Oceania", 1, 8, 2, 0, 2, -1);
		Assert.NotNull(GameObject.FindGameObjectWithTag("ocbird"));
		StandIn.Run(0.4f);
		Assert.True(stage.BGplane.transform.localScale.x > 1);
		// Run times add up: the warning is up at 27.6 seconds, the first boss shows at 28, the
		// circle comes back at 48.2 and Antarctica starts by 50.6.
		StandIn.Run(27.2f);
		Assert.NotNull(GameObject.FindGameObjectWithTag("warning"));
		Assert.False(stage.boss[0].activeSelf);
		StandIn.Run(0.4f);
		Assert.True(stage.boss[0].activeSelf);
		Assert.False(stage.circle.activeSelf);
		StandIn.Run(20.2f);
		Assert.True(stage.circle.activeSelf);
		StandIn.Run(2.4f);
		continent("Antarctica", 0, -1, 1, 1, 1, 2);
		// Antarctica's background is picked at random from textures 5 to 7, so only that range is
		// checked.
		Assert.Contains(stage.BGMat.mainTexture, stage.BGPic.Skip(5).Take(3));
		// Leaving Oceania removes its bird.
		Assert.Null(GameObject.FindGameObjectWithTag("ocbird"));
		// Antarctica's boss is up at 94.6 seconds and spawns SP_BOSS at height 6.5; Africa follows
		// at 110.6, Europe at 190.6 and Asia at 310.6, each with its own boss index.
		StandIn.Run(44);
		Assert.True(stage.boss[2].activeSelf);
		Assert.Equal(6.5f, GameObject.Find("SP_BOSS(Clone)").transform.position.y);
		StandIn.Run(16);
		continent("Africa", 3, 9, 4, 2, 12, 3);
		StandIn.Run(56);
		Assert.True(stage.boss[4].activeSelf);
		StandIn.Run(24);
		continent("Europe", 2, 10, 0, 3, 0, 4);
		StandIn.Run(94);
		Assert.True(stage.boss[3].activeSelf);
		StandIn.Run(26);
		continent("Asia", 4, 11, 3, 4, 3, 5);
		Assert.False(stage.boss[5].activeSelf);
		StandIn.Run(114);
		Assert.True(stage.boss[5].activeSelf);
		// After death, 21 seconds bring the end screen: pause button hidden, game panel shown, and
		// the MODcreate, board and UI objects destroyed.
		RotateAround.isdead = true;
		StandIn.Run(21);
		Assert.False(stage.paubtn.activeSelf);
		Assert.True(stage.gamepannel.activeSelf);
		Assert.True(stage.deobj[0] == null && stage.deobj[1] == null && ui == null);
	}

	[Fact]
	public void FloorModules() {
		var maker = Obj("maker", z: 2).AddComponent<MODcreate>();
		// 74 prefabs are given, yet in the first 8.1 seconds only indexes 0 to 34 may be used;
		// Index reads N out of a clone name "modN(Clone)".
		maker.mod = Modules(74);
		maker.myfloor = Obj("board").transform;
		StandIn.Run(8.1f);
		GameObject[] clones = GameObject.FindGameObjectsWithTag("mod");
		Assert.Equal(5, clones.Length);
		foreach (GameObject clone in clones) {
			Assert.InRange(Index(clone), 0, 34);
			Assert.Same(maker.myfloor, clone.transform.parent);
			// Clones go under the board at the maker's z of 2.
			Assert.Equal(2f, clone.transform.position.z);
		}
		// Only the newest clone still has its Modcontrol; it has knocked out one or two of its
		// three walls, while the prefab it came from keeps all three.
		var newest = clones.Single(c => c.GetComponent<Modcontrol>() != null).GetComponent<Modcontrol>();
		Assert.InRange(newest.wall.Count(w => w == null), 1, 2);
		Modcontrol source = maker.mod[Index(newest.gameObject)].GetComponent<Modcontrol>();
		Assert.All(source.wall, w => Assert.True(w != null));
		// One second later the newest clone's Modcontrol is gone as well.
		StandIn.Run(1);
		Assert.Null(newest.gameObject.GetComponent<Modcontrol>());
		// By 53 seconds the level holds 26 module clones.
		At(53);
		Assert.Equal(26, GameObject.FindGameObjectsWithTag("mod").Length);
	}

	[Fact]
	public void PlayerOrbitsAndDies() {
		RotateAround.isdead = false;
		rotate_Y.move = true;
		floor_type.runspd = 1;
		// The player starts at z 3 on its orbit; after one second it is at x 1.5 and the time
		// label reads "1S".
		RotateAround player = Player();
		StandIn.Run(1);
		Assert.Equal(1.5f, player.transform.position.x, 2);
		Assert.Equal("1S", player.timeshow.text);
		// A wall box placed on the player makes the next step stop the turning and spawn the death
		// particles.
		Box("wall", player.transform.position.x, 0, player.transform.position.z);
		StandIn.Step();
		Assert.False(rotate_Y.move);
		Assert.NotNull(GameObject.FindGameObjectWithTag("die"));
		// isdead is set between 0.46 and 0.52 seconds after the hit, and the player object is
		// destroyed then.
		StandIn.Run(0.46f);
		Assert.False(RotateAround.isdead);
		StandIn.Run(0.06f);
		Assert.True(RotateAround.isdead);
		Assert.True(player == null);
	}

	[Fact]
	public void TouchTurn() {
		rotate_Y.move = true;
		rotate_Y.sensetive = 2;
		var turn = Add<rotate_Y>();
		turn.plane = Obj("plane");
		// A moved touch with delta (3, -5) at sensitivity 2 turns the plane to 17 degrees in one
		// step; EuropeBoss reaches the same angle with sensitivity 10 and delta (0, -1).
		Input.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(3, -5) });
		StandIn.Step();
		Assert.Equal(17f, turn.plane.transform.rotation.eulerAngles.y, 3);
		// With move cleared the same touch must leave the angle alone.
		rotate_Y.move = false;
		StandIn.Step();
		Assert.Equal(17f, turn.plane.transform.rotation.eulerAngles.y, 3);
	}

	[Fact]
	public void MouseAim() {
		RotateAround.isdead = false;
		// The camera sits 10 up and looks straight down, and the ground box of height 0.1 has its
		// top at y 0.05.
		Eye(0, 10, 0, 90);
		Box("ground").transform.localScale = new Vector3(20, 0.1f, 20);
		var aim = Add<rotate>();
		aim.finger = Obj("finger").transform;
		aim.obj = Obj("arrow").transform;
		aim.sensitivity = 2;
		Input.mousePosition = new Vector3(600, 300, 0);
		StandIn.Step();
		// Without a held button the finger must not follow the cursor.
		Assert.Equal(0f, aim.finger.position.x);
		Input.SetMouseButton(0, true);
		StandIn.Step();
		// The expected x is tan 30 degrees times the 4:3 aspect for the half-width at depth 1,
		// halved for a cursor 200 pixels right of the 400-pixel centre column, times the 9.95
		// depth down to the ground top, times the sensitivity of 2.
		float x = (float)(System.Math.Tan(System.Math.PI / 6) * 4 / 3 / 2 * 9.95 * 2);
		Assert.Equal(x, aim.finger.position.x, 3);
		Assert.Equal(0f, aim.finger.position.y);
		Assert.Equal(90f, aim.obj.rotation.eulerAngles.y, 2);
		// Once the player is dead, moving the cursor must leave the finger where it was.
		RotateAround.isdead = true;
		Input.mousePosition = new Vector3(400, 300, 0);
		StandIn.Step();
		Assert.Equal(x, aim.finger.position.x, 3);
	}

	[Fact]
	public void DragTurn() {
		// The camera is straight above the knob at x 3, and the cursor at the centre of the view
		// lands on it, so the press grabs the knob.
		Eye(3, 10, 0, 90);
		Input.mousePosition = new Vector3(400, 300, 0);
		GameObject center = Obj("center");
		GameObject knob = Box("knob", 3, 0, 0);
		knob.AddComponent<FingerMove>().center = center;
		Input.SetMouseButton(0, true);
		StandIn.Step();
		// Dragging the knob from +x to +z turns the centre to 270 degrees.
		knob.transform.position = new Vector3(0, 0, 3);
		StandIn.Step();
		Assert.Equal(270f, center.transform.rotation.eulerAngles.y, 2);
		Input.SetMouseButton(0, false);
		StandIn.Step();
		// A second drag from +x to (2, 0, 2) turns 45 degrees further, to 225, so the turn is
		// added to where the last drag left it.
		knob.transform.position = new Vector3(3, 0, 0);
		Input.SetMouseButton(0, true);
		StandIn.Step();
		knob.transform.position = new Vector3(2, 0, 2);
		StandIn.Step();
		Assert.Equal(225f, center.transform.rotation.eulerAngles.y, 2);
	}

	[Fact]
	public void FollowTheMouse() {
		// The camera is 10 back along z and looks along +z; the cursor 200 pixels right of centre
		// puts the target at tan 30 degrees times 4/3, halved, times that depth of 10.
		Eye(0, 0, -10, 0);
		var follow = Add<CameraMouse>();
		follow.ObjectToFollowMouse = Obj("cursor").transform;
		Input.mousePosition = new Vector3(600, 300, 0);
		StandIn.Step();
		Vector3 at = follow.ObjectToFollowMouse.position;
		Assert.Equal((float)(System.Math.Tan(System.Math.PI / 6) * 4 / 3 / 2 * 10), at.x, 3);
		Assert.Equal(0f, at.y, 3);
		Assert.Equal(0f, at.z, 3);
	}

	[Fact]
	public void TapEffect() {
		Eye(0, 10, 0, 90);
		Box("ground", 1, 0, 0).transform.localScale = new Vector3(20, 0.1f, 20);
		var tap = Add<Finger_Partical>();
		tap.partical = Prefab("spark", "spark");
		Input.mousePosition = new Vector3(400, 300, 0);
		Input.SetMouseButton(0, true);
		// A tap at the centre of the view spawns exactly one spark on the ground top at y 0.05, at
		// the fixed z of -0.8.
		StandIn.Run(0.1f);
		GameObject spark = GameObject.FindGameObjectsWithTag("spark").Single();
		Assert.Equal(0f, spark.transform.position.x, 3);
		Assert.Equal(0.05f, spark.transform.position.y, 3);
		Assert.Equal(-0.8f, spark.transform.position.z);
	}

	[Fact]
	public void PlayerSprite() {
		// In Africa the runner uses texture 2; its offset steps by 0.25 every 0.1 seconds and
		// wraps to 0, and switching to Asia changes the texture to index 4.
		SceneCount.scenename = "Africa";
		var run = Add<Run>();
		run.gameObject.AddComponent<Renderer>();
		run.maintex = Textures(5);
		run.anispd = 0.1f;
		Material material = run.renderer.material;
		StandIn.Step();
		Assert.Same(run.maintex[2], material.mainTexture);
		Assert.Equal(0.25f, material.mainTextureOffset.x);
		StandIn.Run(0.12f);
		Assert.Equal(0f, material.mainTextureOffset.x);
		StandIn.Run(0.1f);
		Assert.Equal(0.25f, material.mainTextureOffset.x);
		SceneCount.scenename = "Asia";
		StandIn.Step();
		Assert.Same(run.maintex[4], material.mainTexture);
	}

	[Fact]
	public void TimeBar() {
		RotateAround.isdead = false;
		SceneCount.scenename = "Oceania";
		TimeBarManager bar = Bar();
		UISprite line = bar.TimeLine;
		UISlider slider = line.GetComponent<UISlider>();
		// Oceania's bar fills over 50 seconds, so at about 2 seconds the value is 2/50; the line's
		// green and the ball sprite follow the continent.
		StandIn.Run(2.02f);
		Assert.Equal(0.6f, line.color.g);
		Assert.Equal("OC_Earth_02", bar.Ball.spriteName);
		Assert.Equal(2f / 50, slider.value, 5);
		// A new continent resets the bar to 0, and Antarctica's bar fills over 60 seconds, so one
		// second later it reads 1/60.
		SceneCount.scenename = "Antarctica";
		StandIn.Step();
		Assert.Equal(0.84f, line.color.g);
		Assert.Equal("AP_earth", bar.Ball.spriteName);
		Assert.Equal(0f, slider.value);
		StandIn.Run(1);
		Assert.Equal(1f / 60, slider.value, 5);
	}

	[Fact]
	public void OceaniaBoss() {
		var boss = Add<Boss4Move>("boss");
		boss.gameObject.AddComponent<Renderer>();
		boss.syboss = Hidden("syboss");
		boss.bulletSpawn = Obj("spawn", y: 1);
		boss.bullet = Prefab("bullet", "bullet");
		boss.bullet.AddComponent<BulletMove>();
		StandIn.Step();
		Assert.True(boss.syboss.activeSelf);
		// Bullet counts at each time: 2 by 3.1 seconds, then 5, 8, 10 and 13; each Run covers the
		// gap from the last time, and the first subtracts the 0.02 already run.
		int[] waves = { 2, 5, 8, 10, 13 };
		float[] times = { 3.1f, 6.1f, 9.1f, 11.1f, 13.1f };
		for (int i = 0; i < 5; i++) {
			StandIn.Run(times[i] - (i == 0 ? 0.02f : times[i - 1]));
			Assert.Equal(waves[i], GameObject.FindGameObjectsWithTag("bullet").Length);
		}
		Assert.Equal(0.75f, boss.syboss.transform.position.y, 2);
		GameObject bullet = GameObject.FindGameObjectsWithTag("bullet").First();
		Vector3 flown = bullet.transform.position - boss.bulletSpawn.transform.position;
		// The first bullet found has flown 10.08 units from the spawn point by 13.1 seconds.
		Assert.Equal(10.1f - 0.02f, Vector3.Distance(flown, Vector3.zero), 2);
		Assert.Equal(1f, boss.renderer.material.color.a);
		// About 15 seconds in, the boss starts to fade, and the shown boss object is destroyed
		// between 16.9 and 17.1 seconds.
		StandIn.Run(2);
		Assert.True(boss.renderer.material.color.a < 1);
		StandIn.Run(1.8f);
		Assert.True(boss.syboss != null);
		StandIn.Run(0.2f);
		Assert.True(boss.syboss == null);
	}

	[Fact]
	public void AntarcticaBoss() {
		var boss = Add<Boss7Move>("boss");
		boss.spboss = Hidden("spboss");
		boss.spboss.AddComponent<Renderer>();
		boss.burning = new Texture2D(1, 1);
		boss._clound = Prefab("cloud", "cloud");
		GameObject ice = Obj("ice");
		boss._clound.AddComponent<cloud>().ice = ice;
		// By 3.4 seconds the boss is at z 0.375 and a cloud has spawned at height 6.5; the burning
		// texture is on by 3.6 seconds.
		StandIn.Run(3.4f);
		Assert.Equal(0.375f, boss.spboss.transform.position.z, 3);
		Assert.Null(boss.spboss.renderer.material.mainTexture);
		GameObject cloud = GameObject.FindGameObjectWithTag("cloud");
		Assert.Equal(6.5f, cloud.transform.position.y);
		StandIn.Run(0.2f);
		Assert.Same(boss.burning, boss.spboss.renderer.material.mainTexture);
		// By 8.9 seconds the cloud is near z 1.5; the ice object is destroyed by 9.1 seconds and
		// the boss is hidden between 13.9 and 14.1.
		StandIn.Run(5.3f);
		Assert.InRange(cloud.transform.position.z, 1.49f, 1.52f);
		Assert.True(ice != null);
		StandIn.Run(0.2f);
		Assert.True(ice == null);
		StandIn.Run(4.8f);
		Assert.True(boss.spboss.activeSelf);
		StandIn.Run(0.2f);
		Assert.False(boss.spboss.activeSelf);
	}

	// A body that carries Board and overlaps the tile at x.
	static Board Boarder(float x) {
		// The Rigidbody lets this box and the tile box at the same x register as touching.
		GameObject g = Box("Untagged", x, 0, 0);
		g.AddComponent<Rigidbody>();
		var board = g.AddComponent<Board>();
		board.t2 = new Texture2D(1, 1);
		board.t3 = new Texture2D(1, 1);
		board.t4 = new Texture2D(1, 1);
		return board;
	}

	[Fact]
	public void AfricaBoss() {
		// AF.AFopen and earthwave.open are static, so both are cleared before the boss starts.
		AF.AFopen = false;
		earthwave.open = false;
		var af = Add<AF>("af");
		af.warn = Prefab("warn", "warn");
		af.frames = Textures(10);
		af.center = new Material();
		af.AFt2d = new Texture2D(1, 1);
		af.AFusual = new Texture2D(1, 1);
		af.floor_2dis = Obj("distance", "Distance", 2);
		GameObject tile = Box("Floor", 10);
		StandIn.Step();
		Assert.NotNull(GameObject.FindGameObjectWithTag("warn"));
		// By 4.5 seconds the centre shows one of the ten frames, and the tile keeps no texture
		// until the attack opens at about 5.6 seconds.
		StandIn.Run(4.5f);
		Assert.Contains(af.center.mainTexture, af.frames);
		Assert.Null(tile.renderer.material.mainTexture);
		StandIn.Run(1.1f);
		Assert.True(AF.AFopen);
		Assert.Same(af.AFt2d, tile.renderer.material.mainTexture);
		Board board = Boarder(10);
		// A body on the open tile retags it FloorPlayer and shows t2, t3 and t4 in turn 0.1
		// seconds apart, and within 0.6 seconds more the tile is destroyed.
		StandIn.Run(0.04f);
		Assert.Equal("FloorPlayer", tile.tag);
		Assert.Same(board.t2, tile.renderer.material.mainTexture);
		StandIn.Run(0.1f);
		Assert.Same(board.t3, tile.renderer.material.mainTexture);
		StandIn.Run(0.1f);
		Assert.Same(board.t4, tile.renderer.material.mainTexture);
		StandIn.Run(0.6f);
		Assert.True(tile == null);
		// The attack stays open to 19.9 seconds and closes by 20.1, putting the usual centre
		// texture back.
		At(19.9f);
		Assert.True(AF.AFopen);
		At(20.1f);
		Assert.False(AF.AFopen);
		Assert.Same(af.AFusual, af.center.mainTexture);
	}

	[Fact]
	public void EuropeBoss() {
		rotate_Y.sensetive = 1;
		var boss = Add<EU_BOSS>();
		// Sensitivity stays at 1 for the first 3 seconds, is 5 by 3.1 and 10 by 18.1.
		StandIn.Run(3);
		Assert.Equal(0.42f, boss.transform.position.z, 2);
		Assert.Equal(1f, rotate_Y.sensetive);
		StandIn.Run(0.1f);
		Assert.Equal(5f, rotate_Y.sensetive);
		StandIn.Run(15);
		Assert.Equal(10f, rotate_Y.sensetive);
		rotate_Y.move = true;
		var turn = Add<rotate_Y>();
		turn.plane = Obj("plane");
		Input.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(0, -1) });
		StandIn.Step();
		Assert.Equal(17f, turn.plane.transform.rotation.eulerAngles.y, 3);
		// The boss object is destroyed between 20.4 and 20.6 seconds.
		StandIn.Run(2.3f);
		Assert.True(boss != null);
		StandIn.Run(0.2f);
		Assert.True(boss == null);
	}

	[Fact]
	public void AsiaBoss() {
		AF.AFopen = false;
		earthwave.open = false;
		var asia = Add<example>("asia");
		asia.bossAsia = Hidden("bossAsia");
		asia.ex = Obj("ex");
		asia.cam = Obj("cam");
		asia.earthwave = Prefab("earthwave", "earthwave");
		asia.earthwave.AddComponent<earthwave>().wave = new Texture2D(1, 1);
		Obj("distance", "Distance", 9);
		// Tiles tagged Floor, runleft and runright all take the wave texture once the wave opens.
		GameObject[] tiles = { Box("Floor", 20), Box("runleft", 30), Box("runright", 40) };
		// By 4.2 seconds the Asia boss is shown at z 0.525, and the camera is raised to 24 and
		// shaken 0.02 to the side.
		StandIn.Run(4.2f);
		Assert.True(asia.bossAsia.activeSelf);
		Assert.Equal(0.525f, asia.bossAsia.transform.position.z, 3);
		Assert.Equal(24f, asia.cam.transform.position.y);
		Assert.Equal(0.02f, System.Math.Abs(asia.cam.transform.position.x), 4);
		StandIn.Run(2);
		var wave = GameObject.FindGameObjectWithTag("earthwave").GetComponent<earthwave>();
		StandIn.Run(6.1f);
		Assert.True(earthwave.open);
		Assert.All(tiles, t => Assert.Same(wave.wave, t.renderer.material.mainTexture));
		// The body starts on the runleft tile and is then moved onto the Floor tile at x 20, which
		// is retagged and fades, and 1.1 seconds later is destroyed.
		Board board = Boarder(30);
		StandIn.Run(0.1f);
		board.transform.position = new Vector3(20, 0, 0);
		StandIn.Run(0.1f);
		Assert.Equal("FloorPlayer", tiles[0].tag);
		Assert.True(tiles[0].renderer.material.color.a < 1);
		StandIn.Run(1.1f);
		Assert.True(tiles[0] == null);
		// Seven seconds on, both the boss and ex are destroyed.
		StandIn.Run(7);
		Assert.True(asia.bossAsia == null && asia.ex == null);
	}

	[Fact]
	public void Tutorial() {
		// compelete is static and must start false.
		TeachingMOD.compelete = false;
		var teach = Add<TeachingMOD>("teach");
		teach.myfloor = Obj("floor").transform;
		teach.Touch = Hidden("Touch");
		teach.chara = Hidden("chara");
		teach.slogn = Hidden("slogn");
		teach.slogn.AddComponent<Renderer>();
		teach.mod = Modules(12);
		teach.Mat = Materials(7);
		teach.Pic = Textures(5);
		teach.slognp = Textures(2);
		teach.ocbird = Prefab("ocbird", "ocbird");
		var buttons = Add<TeachBtnMgr>();
		buttons.btn = new[] { Hidden("next") };
		StandIn.Step();
		// The seven materials take textures 0 to 4, and the last three share texture 4.
		for (int i = 0; i < 7; i++)
			Assert.Same(teach.Pic[System.Math.Min(i, 4)], teach.Mat[i].mainTexture);
		Assert.NotNull(GameObject.FindGameObjectWithTag("ocbird"));
		Assert.True(teach.Touch.activeSelf);
		// Module spawn times: after each time, one more module clone exists; At adds 0.04 seconds
		// so each spawn has had its frame.
		float[] times = { 0, 2, 4, 6.5f, 8.5f, 11.5f, 14.5f, 17.5f };
		for (int i = 1; i < 8; i++) {
			At(times[i] + 0.04f);
			Assert.Equal(i + 1, GameObject.FindGameObjectsWithTag("mod").Length);
			// At 4 seconds the touch hint is destroyed and the character hidden.
			if (i == 2)
				Assert.True(teach.Touch == null && !teach.chara.activeSelf);
		}
		Assert.Same(teach.slognp[1], teach.slogn.renderer.material.mainTexture);
		Assert.True(teach.Touch == null && teach.chara.activeSelf && teach.slogn.activeSelf);
		// The next button is still hidden at 20.4 seconds and shown by 20.6, with done stored as
		// 1, turning off and the time scale 0.
		At(20.4f);
		Assert.False(buttons.btn[0].activeSelf);
		StandIn.Run(0.2f);
		Assert.True(buttons.btn[0].activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("done"));
		Assert.False(rotate_Y.move);
		Assert.Equal(0f, Time.timeScale);
		// With the flag cleared and done still stored, a new button manager shows its button on
		// its first step.
		TeachingMOD.compelete = false;
		var later = Add<TeachBtnMgr>();
		later.btn = new[] { Hidden("next") };
		StandIn.Step();
		Assert.True(later.btn[0].activeSelf);
	}

	[Fact]
	public void TutorialFloors() {
		badfloordead.dead = false;
		Institate.TPcount = 0;
		Institate.movenow = true;
		var make = Add<Institate>("institate");
		make.myfloor = Obj("myfloor").transform;
		// Twelve spawn points sit on a circle of radius 3.5, 30 degrees apart, starting on +z.
		make.CreatePos = Enumerable.Range(0, 12).Select(i => Obj("pos",
			x: 3.5f * (float)System.Math.Sin(System.Math.PI * i / 6), z: 3.5f * (float)System.Math.Cos(System.Math.PI * i / 6)).transform).ToArray();
		GameObject good = Prefab("good", "Floor"), bad = Prefab("bad", "Floor"), ring = Prefab("floor", "ring");
		foreach (GameObject floor in new[] { good, bad, ring })
			floor.AddComponent<floormove>();
		bad.AddComponent<badfloordead>();
		make.teachpre = new[] { good.transform, bad.transform };
		make.floor = Enumerable.Repeat(ring.transform, 17).ToArray();
		GameObject tp = Prefab("tp", "TP");
		tp.AddComponent<Collider>();
		tp.AddComponent<Rigidbody>();
		tp.AddComponent<OverScene>();
		make.TP_floor = new[] { tp.transform, tp.transform };
		make.player = Prefab("player", "Player");
		// Setting both bounds to 1 makes the spawn gap fixed.
		make.minsec = make.maxsec = 1;
		At(0.2f);
		Transform first = GameObject.Find("good(Clone)").transform;
		Assert.Same(make.myfloor, first.parent);
		// The first good floor waits until the button is held, then moves 0.8 in one second.
		Vector3 stopped = first.position;
		At(1);
		Assert.Equal(stopped, first.position);
		Input.SetMouseButton(0, true);
		At(2);
		Assert.Equal(0.8f, Vector3.Distance(stopped, first.position), 1);
		At(6.1f);
		Assert.NotNull(GameObject.Find("bad(Clone)"));
		// The bad floor appears by 6.1 seconds and its dead flag is set between 6.8 and 7.1.
		while (!badfloordead.dead)
			StandIn.Step();
		Assert.InRange(Time.timeSinceLevelLoad, 6.8f, 7.1f);
		StandIn.Step();
		float start = Time.timeSinceLevelLoad;
		// The step after that spawns the player at (0, -0.1, 3.3) and the first TP floor.
		Assert.Equal(new Vector3(0, -0.1f, 3.3f), GameObject.Find("player(Clone)").transform.position);
		Assert.Equal(1, Institate.TPcount);
		// A second TP floor follows 1.5 seconds later; rings appear only after 2.5 seconds, one
		// per spawn point, grown past scale 1.
		At(start + 1.5f);
		Assert.Equal(2, Institate.TPcount);
		Assert.False(Institate.restart);
		Assert.Empty(GameObject.FindGameObjectsWithTag("ring"));
		At(start + 2.5f);
		GameObject[] rings = GameObject.FindGameObjectsWithTag("ring");
		Assert.Equal(12, rings.Length);
		Assert.True(rings[0].transform.localScale.x > 1);
		GameObject[] tps = GameObject.FindGameObjectsWithTag("TP");
		// One TP is moved away and a floor box put on the other; both are destroyed in a step and
		// the count drops back to 1.
		tps[0].transform.position = new Vector3(9, 0, 0);
		Box("Floor", tps[1].transform.position.x, 0, tps[1].transform.position.z);
		StandIn.Step();
		Assert.True(tps[0] == null && tps[1] == null);
		Assert.Equal(1, Institate.TPcount);
	}

	[Fact]
	public void RisingFloor() {
		// With myY at 10 the floor rises to y 2 in its first second and is destroyed between 6.4
		// and 6.6 seconds.
		RotateAround.myY = 10;
		var rising = Box("rising").AddComponent<floormove2>();
		rising.gameObject.AddComponent<Rigidbody>();
		StandIn.Run(1);
		Assert.Equal(2f, rising.transform.position.y, 3);
		At(6.4f);
		Assert.True(rising != null);
		At(6.6f);
		Assert.True(rising == null);
		var walled = Box("walled", 50).AddComponent<floormove2>();
		walled.gameObject.AddComponent<Rigidbody>();
		// A floor touching a wall box is destroyed in one step.
		Box("wall", 50);
		StandIn.Step();
		Assert.True(walled == null);
	}

	[Fact]
	public void GameOver() {
		RotateAround.footcount = 10;
		var over = Add<foot>("over");
		over.floor = Add<UILabel>("floor");
		over.UImusic = Hidden("UImusic");
		var main = Add<AudioSource>("main");
		main.clip = new AudioClip();
		main.Play();
		over.Mainmusic = main.gameObject;
		// With 10 steps the label starts at half, "5", the main music stops, and the score is
		// saved as ",10".
		StandIn.Step();
		Assert.Equal("5", over.floor.text);
		Assert.False(main.enabled || main.isPlaying);
		Assert.Equal(",10", PlayerPrefs.GetString("playerData1"));
		// The count runs up to 10 by 1.46 seconds, with UImusic shown only while it counts.
		At(1.02f);
		Assert.Equal("6", over.floor.text);
		Assert.True(over.UImusic.activeSelf);
		At(1.46f);
		Assert.Equal("10", over.floor.text);
		Assert.False(over.UImusic.activeSelf);
		RotateAround.footcount = 40;
		var clicked = Add<foot>("clicked");
		clicked.floor = Add<UILabel>("floor");
		clicked.UImusic = over.UImusic;
		clicked.Mainmusic = main.gameObject;
		StandIn.Step();
		Assert.Equal("20", clicked.floor.text);
		// A click during the count jumps the label straight to the final 40.
		Input.SetMouseButton(0, true);
		StandIn.Step();
		Assert.Equal("40", clicked.floor.text);
	}

	[Fact]
	public void HighScores() {
		foreach (int score in new[] { 5, 9, 7 }) {
			foot._score = score;
			// Saving 5, 9 and 7 keeps the table sorted high to low, each entry with a leading
			// comma, and the fourth slot stays empty.
			foot.SaveHighScores(string.Empty);
		}
		Assert.Equal(new[] { ",9", ",7", ",5", "" }, Enumerable.Range(1, 4).Select(i => PlayerPrefs.GetString("playerData" + i)));
		var table = Add<ScoreManagement>();
		table.label = Enumerable.Range(0, 8).Select(i => Add<UILabel>("label")).ToArray();
		// The table shows scores without the comma and leaves labels with no score at null.
		StandIn.Step();
		Assert.Equal(new[] { "9", "7", "5", null }, table.label.Take(4).Select(l => l.text));
	}

	[Fact]
	public void Spikes() {
		RotateAround.isdead = false;
		GameObject[] spikes = Enumerable.Range(0, 5).Select(i => Hidden("spike")).ToArray();
		// Level time is first run past 3 seconds.
		At(3.1f);
		// Waits until the wall-clock second is one more than a multiple of 3, with at least 200 ms
		// of it left, the window in which the trap is expected to raise all spikes and destroy
		// itself.
		while (System.DateTime.UtcNow.Second % 3 != 1 || System.DateTime.UtcNow.Millisecond > 800)
			Thread.Sleep(10);
		var trap = Add<trap_control>();
		trap.spiked = spikes;
		StandIn.Step();
		Assert.All(spikes, spike => Assert.True(spike.activeSelf));
		Assert.True(trap == null);
		// If the player is dead the trap destroys the spikes and itself.
		RotateAround.isdead = true;
		var dead = Add<trap_control>();
		dead.spiked = spikes;
		StandIn.Step();
		Assert.All(spikes, spike => Assert.True(spike == null));
		Assert.True(dead == null);
	}

	[Fact]
	public void AmbientMotion() {
		Time.timeScale = 0;
		// The timescale component sets the time scale back to 1 in its first step.
		Add<timescale>();
		var bird = Add<OC_bird>();
		var earth = Add<rotateearth>();
		var effect = Add<SP_BOSS_EFF>();
		var shine = Add<shinney>();
		shine.gameObject.AddComponent<Renderer>();
		var hand = Add<Touch_Anime>();
		StandIn.Step();
		Assert.Equal(1f, Time.timeScale);
		// The shine's alpha starts at 249/255 and reaches 1 by about 0.88 seconds.
		Assert.Equal(249f / 255, shine.renderer.material.color.a, 4);
		StandIn.Run(0.86f);
		Assert.Equal(1f, shine.renderer.material.color.a, 4);
		// At about 2 seconds the bird is at z 0.2, the earth has turned 2 degrees and the effect
		// 100; two seconds later the bird is back at 0.
		StandIn.Run(1.12f);
		Assert.Equal(0.2f, bird.transform.position.z, 3);
		Assert.Equal(2f, earth.transform.rotation.eulerAngles.y, 2);
		Assert.Equal(100f, effect.transform.rotation.eulerAngles.y, 1);
		Assert.InRange(hand.transform.position.z, 0.95f, 1.1f);
		StandIn.Run(2);
		Assert.Equal(0f, bird.transform.position.z, 2);
	}

	[Fact]
	public void Effects() {
		var parent = Obj("parent");
		var link = Obj("link");
		var spark = Obj("spark");
		spark.transform.parent = link.transform;
		var probe = spark.AddComponent<SpeedProbe>();
		// Create adds the detach component to parent, which must forward speed changes to the
		// link's children.
		NcDetachObject detach = NcDetachObject.Create(parent, link);
		Assert.Same(detach, parent.GetComponent<NcDetachObject>());
		// A runtime speed change on parent reaches the probe below link.
		NcEffectBehaviour.AdjustSpeedRuntime(parent, 2);
		Assert.Equal(2f, probe.rate);
		// A non-runtime call must not pass the rate on, so the probe keeps 2.
		detach.OnUpdateEffectSpeed(3, false);
		Assert.Equal(2f, probe.rate);
		var effect = Obj("effect");
		effect.AddComponent<NcDontActive>();
		// An object carrying NcDontActive is destroyed within a step.
		StandIn.Step();
		Assert.True(effect == null);
	}
}
