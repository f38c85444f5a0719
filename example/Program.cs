// The host's part (Unity is not here): builds the main stage (level 1) as its scene would, with blank
// placeholders for art and sound, and steps the engine stand-in for the simulated seconds given (default 460).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program {
	static GameObject Obj(string name, string tag = "Untagged", bool active = true, float x = 0, float y = 0, float z = 0) {
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	static GameObject Prefab(string name, string tag = "Untagged") {
		GameObject g = StandIn.Prefab(name);
		g.tag = tag;
		return g;
	}

	static Texture2D[] Pics(int count) {
		return Enumerable.Range(0, count).Select(i => new Texture2D(1, 1)).ToArray();
	}

	static T[] Many<T>(int count) where T : new() {
		return Enumerable.Range(0, count).Select(i => new T()).ToArray();
	}

	static void Main(string[] args) {
		float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 460;
		Application.LoadLevel(1);
		StandIn.Step();

		GameObject cam = Obj("Main Camera", "MainCamera", y: 24);
		cam.transform.rotation = Quaternion.Euler(90, 0, 0);
		cam.AddComponent<Camera>();
		GameObject distance = Obj("distance", "Distance");
		GameObject board = Obj("board");
		Obj("touch").AddComponent<rotate_Y>().plane = board;
		Obj("center", "center").transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

		// Floor modules, cloned under the board away from the player's orbit.
		var maker = Obj("MODcreate", z: -8).AddComponent<MODcreate>();
		maker.myfloor = board.transform;
		maker.mod = Enumerable.Range(0, 74).Select(i => {
			GameObject module = Prefab("mod" + i, "Floor");
			module.AddComponent<Renderer>();
			GameObject[] walls = { Obj("wall", "wall"), Obj("wall", "wall") };
			foreach (GameObject wall in walls)
				wall.transform.parent = module.transform;
			module.AddComponent<Modcontrol>().wall = walls;
			return module;
		}).ToArray();

		// The player, orbiting the centre.
		GameObject body = Obj("player", "Player", z: 3);
		body.AddComponent<Renderer>();
		body.AddComponent<Rigidbody>();
		body.AddComponent<AudioSource>();
		body.AddComponent<Collider>();
		body.AddComponent<floor_type>();
		body.AddComponent<Run>().maintex = Pics(5);
		body.AddComponent<Board>();
		var player = body.AddComponent<RotateAround>();
		player.timeshow = Obj("timeshow").AddComponent<UILabel>();
		player.Die_partical = Prefab("Die_partical");
		player.Down_partical = Prefab("Down_partical");
		player.fsx = Many<AudioClip>(2);

		// The interface: time bar, pause button and panels.
		GameObject ui = Obj("UI", "UI");
		var line = Obj("TimeLine").AddComponent<UISprite>();
		UISlider slider = line.gameObject.AddComponent<UISlider>();
		var bar = Obj("TimeBar").AddComponent<TimeBarManager>();
		bar.TimeLine = line;
		bar.Ball = Obj("Ball").AddComponent<UISprite>();
		var pause = Obj("paubtn").AddComponent<pause_btn>();
		pause.pausepanel = Obj("pausepanel", active: false);

		// The bosses, asleep until the stage wakes them.
		GameObject[] boss = Enumerable.Range(0, 6).Select(i => Obj("boss" + i, active: false)).ToArray();
		boss[0].AddComponent<Renderer>();
		var oceania = boss[0].AddComponent<Boss4Move>();
		oceania.syboss = Obj("syboss", active: false);
		oceania.bulletSpawn = Obj("bulletSpawn", y: 1.5f);
		oceania.bullet = Prefab("bullet", "bullet");
		oceania.bullet.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		oceania.bullet.AddComponent<BulletMove>();
		oceania.bullet.AddComponent<Collider>();
		oceania.bullet.AddComponent<Rigidbody>();
		var antarctica = boss[2].AddComponent<Boss7Move>();
		antarctica.spboss = Obj("spboss", active: false);
		antarctica.spboss.AddComponent<Renderer>();
		antarctica.burning = new Texture2D(1, 1);
		antarctica._clound = Prefab("cloud");
		antarctica._clound.AddComponent<cloud>().ice = Obj("ice");
		boss[3].AddComponent<EU_BOSS>();
		var africa = boss[4].AddComponent<AF>();
		africa.warn = Prefab("AF_warn");
		africa.frames = Pics(10);
		africa.AFt2d = africa.AFBurning = africa.AFusual = new Texture2D(1, 1);
		africa.floor_2dis = distance;
		var asia = boss[5].AddComponent<example>();
		asia.bossAsia = Obj("bossAsia", active: false);
		asia.ex = Obj("ex");
		asia.cam = cam;
		asia.earthwave = Prefab("earthwave");
		asia.earthwave.AddComponent<earthwave>().wave = new Texture2D(1, 1);

		// The stage: continents, music and bosses.
		GameObject stageObject = Obj("SceneCount");
		stageObject.AddComponent<AudioSource>();
		var stage = stageObject.AddComponent<SceneCount>();
		stage.player = body;
		stage.circle = Obj("circle");
		stage.BGplane = Obj("BGplane");
		stage.ocbird = Prefab("ocbird", "ocbird");
		stage.ocbird.AddComponent<OC_bird>();
		stage.gamepannel = Obj("gamepannel", active: false);
		stage.paubtn = pause.gameObject;
		stage.playerMat = body.renderer.material;
		stage.BGMat = new Material();
		stage.EarthMat = new Material();
		stage.CenterMat = africa.center = new Material();
		stage.warning = Prefab("warning");
		stage.floorMat = Many<Material>(3);
		stage.deobj = new[] { maker.gameObject, board, Prefab("SP_BOSS") };
		stage.boss = boss;
		stage.playerPic = Pics(5);
		stage.centerPic = Pics(5);
		stage.BGPic = Pics(12);
		stage.floorPic = Pics(13);
		stage.FSX = Many<AudioClip>(6);

		string continent = null;
		var awake = new bool[6];
		for (int frame = 1; frame <= Math.Round(seconds / 0.02f); frame++) {
			StandIn.Step();
			float t = Time.timeSinceLevelLoad;
			if (SceneCount.scenename != continent)
				Console.WriteLine("{0,6:0.00} s  {1}", t, continent = SceneCount.scenename);
			for (int i = 0; i < 6; i++) {
				if (!awake[i] && boss[i].activeSelf) {
					awake[i] = true;
					Console.WriteLine("{0,6:0.00} s  boss {1} awake: {2}", t, i, boss[i].GetComponent<MonoBehaviour>().GetType().Name);
				}
			}
			if (RotateAround.isdead) {
				Console.WriteLine("{0,6:0.00} s  the player died at {1}", t, player.timeshow.text);
				break;
			}
			if (frame % 500 == 0)
				Console.WriteLine("{0,6:0.00} s  time {1}, {2}, time bar {3:0.00}, {4} modules", t, player.timeshow.text, continent, slider.value, GameObject.FindGameObjectsWithTag("Floor").Length);
		}
	}
}
