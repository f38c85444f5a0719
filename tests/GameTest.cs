using UnityEngine;
using Xunit;

// The stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh stand-in and builds the scene objects its job needs.
public abstract class GameTest {
	protected GameTest() {
		StandIn.Reset();
	}

	protected static GameObject Obj(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0) {
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	protected static T Add<T>(string name = "obj") where T : Component, new() {
		return Obj(name).AddComponent<T>();
	}
}
