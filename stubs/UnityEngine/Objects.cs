// Stand-in for the Unity engine: objects, components and behaviours, as the scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Gone(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override string ToString() { return name; }

		/// <summary>
		/// Destroy with no delay marks and detaches the object at once here, while Unity defers
		/// destruction to the end of the current frame, so code after this call already sees the
		/// object gone.
		/// </summary>
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float delay)
		{
			if (obj == null) return;
			if (delay > 0) Engine.DestroyLater(obj, Time.time + delay);
			else obj.Remove();
		}

		internal virtual void Remove() { destroyed = true; }

		public static Object Instantiate(Object original) { return Engine.Clone(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Engine.Clone(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { activeSelf = value; }

		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T AddComponent<T>() where T : Component { return (T)Attach((Component)Activator.CreateInstance(typeof(T))); }
		internal Component Attach(Component c) { c.owner = this; components.Add(c); return c; }

		public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name && o.activeInHierarchy); }

		/// <summary>
		/// The options argument is ignored here: Unity logs an error when RequireReceiver is given
		/// and no component has the method, but this stub never reports a missing receiver.
		/// </summary>
		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Engine.Call(c, method, value);
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		internal override void Remove()
		{
			base.Remove();
			Engine.objects.Remove(this);
			foreach (Component c in components.ToArray()) c.Remove();
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
			if (transform.parent != null) transform.parent.children.Remove(transform);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public GUITexture guiTexture { get { return owner.guiTexture; } }
		public GUIText guiText { get { return owner.guiText; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Collider collider { get { return owner.collider; } }
		public AudioSource audio { get { return owner.audio; } }
		public ParticleEmitter particleEmitter { get { return owner.particleEmitter; } }

		internal Component CloneTo(GameObject go)
		{
			Component copy = (Component)MemberwiseClone();
			copy.owner = null;
			return go.Attach(copy);
		}

		internal override void Remove()
		{
			base.Remove();
			owner.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool live { get { return enabled && !destroyed && owner.activeInHierarchy; } }
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine); return new Coroutine(); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Engine.Call(this, methodName, null)); }
		public void Invoke(string methodName, float time) { Engine.InvokeLater(this, methodName, Time.time + time); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		Vector3 where;
		Transform up;
		internal List<Transform> children = new List<Transform>();
		/// <summary>
		/// Rotation and localScale are plain fields here, so changing them on a parent does not
		/// turn, move or scale its children, unlike Unity's transform hierarchy; only position is
		/// passed down.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// children follow their parent's moves
		public Vector3 position
		{
			get { return where; }
			set
			{
				Vector3 step = value - where;
				where = value;
				foreach (Transform child in children) child.position += step;
			}
		}

		public Transform parent
		{
			get { return up; }
			set
			{
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
		public void Rotate(Vector3 angles) { Rotate(angles.x, angles.y, angles.z); }
	}
}
