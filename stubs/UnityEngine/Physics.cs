// Stand-in for Unity's engine: plain box physics (colliders as world boxes, raycasts, trigger, collision and mouse-over messages, falling rigidbodies).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal virtual Vector3 LocalMin { get { return Vector3.zero; } }
		internal virtual Vector3 LocalMax { get { return Vector3.zero; } }

		public Bounds bounds
		{
			get
			{
				Vector3 lo = LocalMin, hi = LocalMax;
				Bounds b = new Bounds { min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = new Vector3(float.MinValue, float.MinValue, float.MinValue) };
				for (int i = 0; i < 8; i++)
				{
					Vector3 p = transform.TransformPoint(new Vector3((i & 1) == 0 ? lo.x : hi.x, (i & 2) == 0 ? lo.y : hi.y, (i & 4) == 0 ? lo.z : hi.z));
					b.min = new Vector3(Math.Min(b.min.x, p.x), Math.Min(b.min.y, p.y), Math.Min(b.min.z, p.z));
					b.max = new Vector3(Math.Max(b.max.x, p.x), Math.Max(b.max.y, p.y), Math.Max(b.max.z, p.z));
				}
				return b;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 LocalMin { get { return center - size * 0.5f; } }
		internal override Vector3 LocalMax { get { return center + size * 0.5f; } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		Vector3 Half { get { return new Vector3(radius, Math.Max(radius, height * 0.5f), radius); } }
		internal override Vector3 LocalMin { get { return center - Half; } }
		internal override Vector3 LocalMax { get { return center + Half; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;

		public void AddForce(Vector3 force)
		{
			if (isKinematic) return;
			velocity = velocity + force * 0.02f;
		}
	}

	public struct ContactPoint
	{
		internal Vector3 _point;
		public Vector3 point { get { return _point; } }
	}

	public class Collision
	{
		internal Collider _collider;
		internal ContactPoint[] _contacts;
		public Collider collider { get { return _collider; } }
		public GameObject gameObject { get { return _collider.gameObject; } }
		public ContactPoint[] contacts { get { return _contacts; } }
	}

	public struct RaycastHit
	{
		internal Vector3 _point, _normal;
		internal Collider _collider;
		public Vector3 point { get { return _point; } }
		public Vector3 normal { get { return _normal; } }
		public Collider collider { get { return _collider; } }
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static GameObject mouseOver;

		internal static void Reset() { touching.Clear(); mouseOver = null; }

		// The engine's mouse-over messages: the ray from the main camera through the mouse picks the object under it.
		internal static void MouseOver()
		{
			Camera cam = Camera.main;
			GameObject over = null;
			RaycastHit hit;
			if (cam != null)
			{
				float tan = (float)Math.Tan(cam.fieldOfView * Math.PI / 360), w = Screen.width, h = Screen.height;
				Vector3 d = new Vector3((2 * Input.mousePosition.x / w - 1) * tan * w / h, (2 * Input.mousePosition.y / h - 1) * tan, 1);
				if (Raycast(cam.transform.position, cam.transform.rotation * d, out hit, cam.farClipPlane)) over = hit.collider.gameObject;
			}
			if (over == mouseOver) return;
			if (mouseOver != null) Message(mouseOver, "OnMouseExit", null);
			mouseOver = over;
			if (over != null) Message(over, "OnMouseEnter", null);
		}

		static List<Collider> Live()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in PlayerLoop.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).enabled && !c.destroyed) list.Add((Collider)c);
			return list;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(origin, direction, out hitInfo, maxDistance, -1);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			bool hit = false;
			foreach (Collider c in Live())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				if (Inside(b, origin)) continue;
				float enter = 0;
				int axis = -1;
				if (!Enter(origin, d, b, ref enter, ref axis) || enter > best) continue;
				best = enter;
				hit = true;
				Vector3 n = Vector3.zero;
				if (axis == 0) n.x = d.x > 0 ? -1 : 1;
				else if (axis == 1) n.y = d.y > 0 ? -1 : 1;
				else n.z = d.z > 0 ? -1 : 1;
				hitInfo = new RaycastHit { _point = origin + d * enter, _normal = n, _collider = c };
			}
			return hit;
		}

		// Strictly inside: a ray that starts on a face (standing on the ground) hits it at distance 0.
		static bool Inside(Bounds b, Vector3 p)
		{
			return p.x > b.min.x && p.x < b.max.x && p.y > b.min.y && p.y < b.max.y && p.z > b.min.z && p.z < b.max.z;
		}

		// Slab test: the distance where the ray enters the box, and the axis of the face it enters by.
		static bool Enter(Vector3 o, Vector3 d, Bounds b, ref float enter, ref int axis)
		{
			float near = float.MinValue, far = float.MaxValue;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-8f)
				{
					if (os[i] < lo[i] || os[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - os[i]) / ds[i], t2 = (hi[i] - os[i]) / ds[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > near) { near = t1; axis = i; }
				far = Math.Min(far, t2);
			}
			if (near > far || near < 0) return false;
			enter = near;
			return true;
		}

		internal static void Step(float dt)
		{
			List<Collider> live = Live();
			List<Bounds> walls = live.FindAll(c => !c.isTrigger && c.GetComponentInParent<Rigidbody>() == null).ConvertAll(c => c.bounds);
			foreach (GameObject go in PlayerLoop.objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb == null || rb.isKinematic) continue;
				if (rb.useGravity) rb.velocity = rb.velocity + new Vector3(0, -9.81f * dt, 0);
				// Its own shape, also while switched off: the engine would push it back out of what it sank into meanwhile.
				List<Collider> own = new List<Collider>(go.GetComponentsInChildren<Collider>()).FindAll(c => !c.isTrigger && c.GetComponentInParent<Rigidbody>() == rb);
				Vector3 v = rb.velocity;
				foreach (Collider c in own)
					if (c.enabled)
						foreach (Bounds w in walls) v = PushOut(rb, c, w, v);
				rb.velocity = new Vector3(Move(rb, own, walls, 0, v.x * dt) ? 0 : v.x, Move(rb, own, walls, 1, v.y * dt) ? 0 : v.y, Move(rb, own, walls, 2, v.z * dt) ? 0 : v.z);
				// Held up by a wall (its fall stopped there), it loses horizontal speed to the default material's friction.
				Vector3 flat = new Vector3(rb.velocity.x, 0, rb.velocity.z);
				float speed = flat.magnitude;
				if (v.y < 0 && rb.velocity.y == 0 && speed > 0) rb.velocity = flat * (Math.Max(0, speed - 0.6f * 9.81f * dt) / speed);
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					if (a.gameObject == b.gameObject || !a.bounds.Intersects(b.bounds)) continue;
					now.Add((a, b));
					if (a.isTrigger || b.isTrigger)
					{
						string m = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
						Message(a, m, b);
						Message(b, m, a);
					}
					else if (!touching.Contains((a, b)))
						Collide(a, b);
				}
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger))
				{
					Message(a, "OnTriggerExit", b);
					Message(b, "OnTriggerExit", a);
				}
			touching = now;
		}

		// A body stops Sink deep in what holds it, so that the contact is seen; faces within Touch of each other touch.
		const float Sink = 1e-4f, Touch = 1e-3f;

		// Moves a body along one axis, short of the walls (non-trigger colliders without a Rigidbody) that the move would take
		// its own colliders into; true when a wall stopped it.
		static bool Move(Rigidbody body, List<Collider> own, List<Bounds> walls, int axis, float delta)
		{
			float dist = Math.Abs(delta);
			bool stopped = false;
			foreach (Collider c in own)
			{
				Bounds b = c.bounds;
				foreach (Bounds w in walls)
				{
					float gap = delta > 0 ? At(w.min, axis) - At(b.max, axis) : At(b.min, axis) - At(w.max, axis);
					if (gap < -Touch || gap + Sink >= dist || !Across(b, w, axis)) continue;
					dist = Math.Max(0, gap + Sink);
					stopped = true;
				}
			}
			body.transform.position = body.transform.position + Unit(axis) * (Math.Sign(delta) * dist);
			return stopped;
		}

		// A body's collider inside a wall (set or spawned there) is pushed out along the axis of least overlap, as the engine's
		// solver separates them, to rest Sink deep in it; that part of its velocity is dropped.
		static Vector3 PushOut(Rigidbody body, Collider c, Bounds w, Vector3 v)
		{
			Bounds b = c.bounds;
			int axis = -1;
			float depth = float.MaxValue;
			for (int k = 0; k < 3; k++)
			{
				float up = At(w.max, k) - At(b.min, k), down = At(b.max, k) - At(w.min, k);
				if (Math.Min(up, down) <= Touch) return v;
				if (Math.Min(up, down) < Math.Abs(depth)) { axis = k; depth = up < down ? up : -down; }
			}
			body.transform.position = body.transform.position + Unit(axis) * (depth - Math.Sign(depth) * Sink);
			return new Vector3(axis == 0 ? 0 : v.x, axis == 1 ? 0 : v.y, axis == 2 ? 0 : v.z);
		}

		static float At(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

		static Vector3 Unit(int axis) { return axis == 0 ? Vector3.right : axis == 1 ? Vector3.up : Vector3.forward; }

		// The two boxes overlap by more than a touch on both axes other than this one.
		static bool Across(Bounds a, Bounds b, int axis)
		{
			for (int k = 0; k < 3; k++)
				if (k != axis && (At(a.max, k) <= At(b.min, k) + Touch || At(a.min, k) >= At(b.max, k) - Touch)) return false;
			return true;
		}

		static void Collide(Collider a, Collider b)
		{
			Rigidbody ra = a.GetComponentInParent<Rigidbody>(), rb = b.GetComponentInParent<Rigidbody>();
			if (ra == null && rb == null) return;
			Bounds x = a.bounds, y = b.bounds;
			Vector3 lo = new Vector3(Math.Max(x.min.x, y.min.x), Math.Max(x.min.y, y.min.y), Math.Max(x.min.z, y.min.z));
			Vector3 hi = new Vector3(Math.Min(x.max.x, y.max.x), Math.Min(x.max.y, y.max.y), Math.Min(x.max.z, y.max.z));
			ContactPoint[] contact = { new ContactPoint { _point = (lo + hi) * 0.5f } };
			Message(a, "OnCollisionEnter", new Collision { _collider = b, _contacts = contact });
			Message(b, "OnCollisionEnter", new Collision { _collider = a, _contacts = contact });
		}

		static void Message(Collider target, string message, object arg)
		{
			if (!target.destroyed) Message(target.gameObject, message, arg);
		}

		static void Message(GameObject target, string message, object arg)
		{
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour && PlayerLoop.Runs(c)) PlayerLoop.Send(c, message, arg);
		}
	}
}
