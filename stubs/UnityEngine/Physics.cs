// Stand-in for the Unity engine: plain physics (axis-aligned boxes, bodies moved by their velocity, no gravity) and the camera.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.rigidbody != null) return t.gameObject.rigidbody;
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		/// <summary>
		/// The box ignores the transform's rotation and localScale, unlike Unity's BoxCollider,
		/// which turns and scales with its object.
		/// </summary>
		internal Vector3 min { get { return transform.position + center - size / 2; } }
		internal Vector3 max { get { return transform.position + center + size / 2; } }
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		// revolutions a minute at its body's speed along the wheel's forward
		public float rpm
		{
			get
			{
				Rigidbody body = attachedRigidbody;
				if (body == null || body.isKinematic) return 0;
				return Vector3.Dot(body.velocity, transform.forward) / (2 * Mathf.PI * radius) * 60;
			}
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		public float mass = 1;
		public void AddForce(Vector3 force) { velocity += force / mass * Engine.FrameTime; }
		/// <summary>
		/// The position is ignored, so no torque results, unlike Unity, where a force applied off
		/// the centre of mass also spins the body.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }
	}

	public class FixedJoint : Component
	{
		Rigidbody other;
		Vector3 offset;
		bool anchored;
		/// <summary>
		/// These limits are never read here, so the joint never breaks; in Unity a joint breaks
		/// once a force or torque above them acts on it.
		/// </summary>
		public float breakForce, breakTorque;

		public Rigidbody connectedBody
		{
			get { return other; }
			set { other = value; offset = transform.position - (value == null ? Vector3.zero : value.transform.position); anchored = true; }
		}

		// keeps its body at its offset from the connected body, or in place when there is none
		internal void Hold()
		{
			if (!anchored) connectedBody = null;
			transform.position = offset + (other == null ? Vector3.zero : other.transform.position);
			if (rigidbody != null) rigidbody.velocity = other == null ? Vector3.zero : other.velocity;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static List<T> Live<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T && !(c is Collider && !((Collider)c).enabled)) found.Add((T)c);
			return found;
		}

		static Vector3 Velocity(Rigidbody body) { return body == null ? Vector3.zero : body.velocity; }

		internal static void Step(float dt)
		{
			foreach (Rigidbody body in Live<Rigidbody>())
				if (!body.isKinematic) body.transform.position += body.velocity * dt;
			foreach (FixedJoint joint in Live<FixedJoint>()) joint.Hold();

			List<BoxCollider> boxes = Live<BoxCollider>();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (ra == rb) continue;
					Vector3 lo = new Vector3(Math.Max(a.min.x, b.min.x), Math.Max(a.min.y, b.min.y), Math.Max(a.min.z, b.min.z));
					Vector3 hi = new Vector3(Math.Min(a.max.x, b.max.x), Math.Min(a.max.y, b.max.y), Math.Min(a.max.z, b.max.z));
					if (lo.x > hi.x || lo.y > hi.y || lo.z > hi.z) continue;
					Tuple<Collider, Collider> pair = Tuple.Create<Collider, Collider>(a, b);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					// Only enter messages are sent, and overlapping bodies are not pushed apart;
					// Unity also sends the Stay and Exit messages and separates solid colliders.
					if (a.isTrigger || b.isTrigger)
					{
						Engine.Send(a.gameObject, "OnTriggerEnter", b);
						Engine.Send(b.gameObject, "OnTriggerEnter", a);
						continue;
					}
					Vector3 point = (lo + hi) / 2;
					Engine.Send(a.gameObject, "OnCollisionEnter", Hit(a, b, point, Velocity(rb) - Velocity(ra)));
					Engine.Send(b.gameObject, "OnCollisionEnter", Hit(b, a, point, Velocity(ra) - Velocity(rb)));
				}
			touching = now;
		}

		static Collision Hit(Collider self, Collider other, Vector3 point, Vector3 relative)
		{
			return new Collision
			{
				gameObject = other.gameObject,
				relativeVelocity = relative,
				contacts = new[] { new ContactPoint { point = point, thisCollider = self, otherCollider = other } }
			};
		}

		// nearest enabled box collider along the ray within maxDistance
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (BoxCollider box in Live<BoxCollider>())
			{
				float near = 0, far = maxDistance;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { box.min.x, box.min.y, box.min.z }, hi = { box.max.x, box.max.y, box.max.z };
				for (int k = 0; k < 3 && near <= far; k++)
				{
					if (Math.Abs(d[k]) < 1e-9f)
					{
						if (o[k] < lo[k] || o[k] > hi[k]) far = -1;
						continue;
					}
					float t1 = (lo[k] - o[k]) / d[k], t2 = (hi[k] - o[k]) / d[k];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near > far || (found && near >= hitInfo.distance)) continue;
				found = true;
				hitInfo = new RaycastHit { collider = box, distance = near, point = ray.origin + ray.direction * near };
			}
			return found;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		// the scene's first active camera
		public static Camera main
		{
			// Unity's Camera.main returns the first enabled camera tagged MainCamera; this stub
			// ignores tags.
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.live) return c;
				}
				return null;
			}
		}

		float tanHalf { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		float aspect { get { return (float)Screen.width / Screen.height; } }

		// the direction through a screen point, in the camera's own axes, one unit deep
		Vector3 Local(Vector3 p)
		{
			return new Vector3((p.x / Screen.width * 2 - 1) * tanHalf * aspect, (p.y / Screen.height * 2 - 1) * tanHalf, 1);
		}

		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.rotation * Local(position)); }

		// z is the distance in front of the camera
		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * (Local(position) * position.z); }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((l.x / (l.z * tanHalf * aspect) + 1) / 2 * Screen.width, (l.y / (l.z * tanHalf) + 1) / 2 * Screen.height, l.z);
		}
	}
}
