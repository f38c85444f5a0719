using UnityEngine;
using Xunit;

// One test for each job of shared/JOBS.md, numbered as there.
public class JobTests : GameTest {
	class SpeedProbe : NcEffectBehaviour {
		public float rate;
		public override void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime) { rate = fSpeedRate; }
	}

	[Fact]
	public void Job26_AmbientMotion() {
		Time.timeScale = 0;
		Add<timescale>();
		var bird = Add<OC_bird>();
		var earth = Add<rotateearth>();
		var effect = Add<SP_BOSS_EFF>();
		var shine = Add<shinney>();
		shine.gameObject.AddComponent<Renderer>();
		var hand = Add<Touch_Anime>();
		StandIn.Step();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(249f / 255, shine.renderer.material.color.a, 4);
		StandIn.Run(0.86f);
		Assert.Equal(1f, shine.renderer.material.color.a, 4);
		StandIn.Run(1.12f);
		Assert.Equal(0.2f, bird.transform.position.z, 3);
		Assert.Equal(2f, earth.transform.rotation.eulerAngles.y, 2);
		Assert.Equal(100f, effect.transform.rotation.eulerAngles.y, 1);
		Assert.InRange(hand.transform.position.z, 0.95f, 1.1f);
		StandIn.Run(2);
		Assert.Equal(0f, bird.transform.position.z, 2);
	}

	[Fact]
	public void Job27_Effects() {
		var parent = Obj("parent");
		var link = Obj("link");
		var spark = Obj("spark");
		spark.transform.parent = link.transform;
		var probe = spark.AddComponent<SpeedProbe>();
		NcDetachObject detach = NcDetachObject.Create(parent, link);
		Assert.Same(detach, parent.GetComponent<NcDetachObject>());
		NcEffectBehaviour.AdjustSpeedRuntime(parent, 2);
		Assert.Equal(2f, probe.rate);
		detach.OnUpdateEffectSpeed(3, false);
		Assert.Equal(2f, probe.rate);
		var effect = Obj("effect");
		effect.AddComponent<NcDontActive>();
		StandIn.Step();
		Assert.True(effect == null);
	}
}
