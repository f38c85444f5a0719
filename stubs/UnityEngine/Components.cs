// Stand-in for Unity's built-in components and assets (not Unity): no rendering, sound output or real physics.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Texture : Object { }
	public class Texture2D : Texture {
		public Texture2D(int width, int height) { }
	}
	public class AudioClip : Object { }

	public class Material : Object {
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1, 1);
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 mainTextureOffset {
			get {
				Vector2 offset;
				offsets.TryGetValue("_MainTex", out offset);
				return offset;
			}
		}
		internal Material Copy() {
			var copy = (Material)MemberwiseClone();
			copy.offsets = new Dictionary<string, Vector2>(offsets);
			return copy;
		}
	}

	public class Renderer : Component {
		Material shared;
		public Material material {
			get { return shared ?? (shared = new Material()); }
			set { shared = value; }
		}
		// A clone gets its own copy of the material.
		internal override Component Clone() {
			var copy = (Renderer)base.Clone();
			copy.shared = shared == null ? null : shared.Copy();
			return copy;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	// Its box is the transform's position with its (and its parents') scale as size; rotation is ignored.
	public class Collider : Component {
		internal bool Overlaps(Collider other) {
			Vector3 d = transform.position - other.transform.position, a = transform.lossyScale, b = other.transform.lossyScale;
			return Mathf.Abs(d.x) * 2 < Mathf.Abs(a.x) + Mathf.Abs(b.x)
				&& Mathf.Abs(d.y) * 2 < Mathf.Abs(a.y) + Mathf.Abs(b.y)
				&& Mathf.Abs(d.z) * 2 < Mathf.Abs(a.z) + Mathf.Abs(b.z);
		}

		// Distance along the ray to the box, or -1 when the ray misses it.
		internal float Hit(Ray ray) {
			Vector3 c = transform.position, s = transform.lossyScale;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { c.x - Mathf.Abs(s.x) / 2, c.y - Mathf.Abs(s.y) / 2, c.z - Mathf.Abs(s.z) / 2 };
			float[] hi = { c.x + Mathf.Abs(s.x) / 2, c.y + Mathf.Abs(s.y) / 2, c.z + Mathf.Abs(s.z) / 2 };
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				if (d[i] == 0) {
					if (o[i] < lo[i] || o[i] > hi[i])
						return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		internal override void Wake() {
			if (enabled && playOnAwake)
				Play();
		}
		internal override void Sleep() { Stop(); }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		internal Collider collider;
	}

	public static class Physics {
		// The nearest collider box that the ray meets within maxDistance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			float best = maxDistance;
			foreach (Collider collider in StandIn.Colliders()) {
				float t = collider.Hit(ray);
				if (t >= 0 && t <= best) {
					best = t;
					hitInfo.point = ray.origin + ray.direction * t;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}
	}

	// A pinhole camera at its transform, looking along its local z.
	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public int pixelWidth { get { return 800; } }
		public int pixelHeight { get { return 600; } }

		public static Camera main {
			get {
				return StandIn.Scene().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>())
					.FirstOrDefault(c => c != null && c.enabled);
			}
		}

		Vector3 Direction(Vector3 screen) {
			float tan = (float)System.Math.Tan(fieldOfView * System.Math.PI / 360);
			return new Vector3((screen.x / pixelWidth * 2 - 1) * tan * pixelWidth / pixelHeight, (screen.y / pixelHeight * 2 - 1) * tan, 1);
		}
		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(transform.position, transform.rotation * Direction(position));
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			return transform.position + transform.rotation * (Direction(position) * position.z);
		}
	}
}
