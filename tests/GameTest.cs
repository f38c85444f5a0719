using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh stand-in and builds the scene objects its job needs, as a scene would hold them.
// A script's exception, which the stand-in logs and goes on, fails the test.
public abstract class GameTest : System.IDisposable {
	readonly System.IO.StringWriter errors = new System.IO.StringWriter();

	protected GameTest() {
		System.Console.SetError(errors);
		StandIn.Reset();
	}

	public void Dispose() {
		Assert.Equal("", errors.ToString());
	}

	// Steps the stand-in until the level has run that many seconds.
	protected static void At(float seconds) {
		StandIn.Run(seconds - Time.timeSinceLevelLoad);
	}

	protected static GameObject Obj(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0) {
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	protected static GameObject Hidden(string name) {
		GameObject g = Obj(name);
		g.SetActive(false);
		return g;
	}

	protected static GameObject Prefab(string name, string tag = "Untagged") {
		GameObject g = StandIn.Prefab(name);
		g.tag = tag;
		return g;
	}

	protected static T Add<T>(string name = "obj") where T : Component, new() {
		return Obj(name).AddComponent<T>();
	}

	// A box collider of the given tag, size 1 unless scaled.
	protected static GameObject Box(string tag, float x = 0, float y = 0, float z = 0) {
		GameObject g = Obj(tag, tag, x, y, z);
		g.AddComponent<Collider>();
		g.AddComponent<Renderer>();
		return g;
	}

	protected static Texture2D[] Textures(int count) {
		return Enumerable.Range(0, count).Select(i => new Texture2D(1, 1)).ToArray();
	}

	protected static Material[] Materials(int count) {
		return Enumerable.Range(0, count).Select(i => new Material()).ToArray();
	}

	protected static Camera Eye(float x, float y, float z, float pitch) {
		GameObject g = Obj("camera", "MainCamera", x, y, z);
		g.transform.rotation = Quaternion.Euler(pitch, 0, 0);
		return g.AddComponent<Camera>();
	}

	// Module prefabs as the main scene holds them: a Modcontrol and three walls.
	protected static GameObject[] Modules(int count) {
		return Enumerable.Range(0, count).Select(i => {
			GameObject module = Prefab("mod" + i, "mod");
			GameObject[] walls = Enumerable.Range(0, 3).Select(w => Obj("wall")).ToArray();
			foreach (GameObject wall in walls)
				wall.transform.parent = module.transform;
			module.AddComponent<Modcontrol>().wall = walls;
			return module;
		}).ToArray();
	}

	protected static int Index(GameObject module) {
		return int.Parse(module.name.Substring(3, module.name.Length - 10));
	}

	// The player as the main scene holds it: orbiting, with its collider, body, sound and speed.
	protected static RotateAround Player(float x = 0, float y = 0, float z = 3) {
		GameObject g = Box("Player", x, y, z);
		g.AddComponent<Rigidbody>();
		g.AddComponent<AudioSource>();
		g.AddComponent<floor_type>();
		var player = g.AddComponent<RotateAround>();
		player.timeshow = Add<UILabel>("timeshow");
		player.Die_partical = Prefab("die", "die");
		player.Down_partical = Prefab("down", "down");
		player.fsx = new[] { new AudioClip(), new AudioClip() };
		return player;
	}

	protected static TimeBarManager Bar() {
		var line = Add<UISprite>("line");
		line.gameObject.AddComponent<UISlider>();
		var bar = Add<TimeBarManager>();
		bar.TimeLine = line;
		bar.Ball = Add<UISprite>("ball");
		return bar;
	}
}
