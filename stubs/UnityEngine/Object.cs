// A stand-in for the Unity engine: objects, components, behaviours and transforms.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool _destroyed;
		public virtual string name { get; set; }

		/// <summary>A destroyed object equals null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a._destroyed, bNull = (object)b == null || b._destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Copies a game object with its components and children; the copy is live.</summary>
		public static Object Instantiate(Object original)
		{
			// The cast means passing a component throws here, whereas Unity clones the component's
			// game object and returns the copied component.
			GameObject copy = Copy((GameObject)original, null);
			Engine.Wake(copy);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			Transform t = copy.transform, o = original.transform;
			t._parent = parent;
			if (parent != null) parent._children.Add(t);
			t.localPosition = o.localPosition;
			t.localRotation = o.localRotation;
			t.localScale = o.localScale;
			foreach (Component c in original._components)
				if (c != o) copy._components.Add(c.Clone(copy));
			foreach (Transform child in o._children)
				Copy(child.gameObject, t);
			return copy;
		}

		/// <summary>Removes a game object and its children at the end of the frame; a mesh goes at once.</summary>
		public static void Destroy(Object o)
		{
			// Only game objects and meshes are handled. A component passed here stays in place,
			// unlike in Unity, which removes it. A mesh is marked destroyed at once, not after the
			// frame.
			if (o is GameObject) Engine.destroyed.Add((GameObject)o);
			else if (o is Mesh) o._destroyed = true;
		}
		public static void DestroyObject(Object o) { Destroy(o); }
		public static void DontDestroyOnLoad(Object o) { ((GameObject)o).transform.root.gameObject._keep = true; }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> _components = new List<Component>();
		internal bool _keep;
		public string tag = "Untagged";
		/// <summary>Stand-in only: a prefab is an asset whose components never run; Instantiate makes live copies.</summary>
		public bool isPrefab;
		public readonly Transform transform;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			_components.Add(transform);
			Engine.objects.Add(this);
			foreach (Type type in components) AddComponent(type);
		}

		/// <summary>Live: not destroyed, and not part of a prefab.</summary>
		public bool isLive { get { return !_destroyed && !transform.root.gameObject.isPrefab; } }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			_components.Add(c);
			Engine.Wake(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in _components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T GetComponentInChildren<T>() where T : Component
		{
			T c = GetComponent<T>();
			foreach (Transform child in transform._children)
				if (c == null) c = child.gameObject.GetComponentInChildren<T>();
			return c;
		}

		public bool CompareTag(string t) { return tag == t; }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public static GameObject Find(string name)
		{
			return Engine.Live().Find(o => o.name == name);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.Live().FindAll(o => o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Camera camera { get { return gameObject.camera; } }
		public Collider collider { get { return gameObject.collider; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }

		internal virtual Component Clone(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool _awake, _started;

		internal override Component Clone(GameObject owner)
		{
			Behaviour b = (Behaviour)base.Clone(owner);
			b._awake = b._started = false;
			return b;
		}
	}

	public class MonoBehaviour : Behaviour { }

	public sealed class Transform : Component
	{
		internal Transform _parent;
		internal List<Transform> _children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public Transform GetChild(int index) { return _children[index]; }

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return _parent; }
			// Only the world position is kept, while Unity's parent setter also keeps world
			// rotation and scale.
			set
			{
				Vector3 p = position;
				if (_parent != null) _parent._children.Remove(this);
				_parent = value;
				if (value != null) value._children.Add(this);
				position = p;
			}
		}

		public Quaternion rotation { get { return _parent == null ? localRotation : _parent.rotation * localRotation; } }
		public Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition); }
			set
			{
				if (_parent == null) { localPosition = value; return; }
				Vector3 p = Quaternion.Inverse(_parent.rotation) * (value - _parent.position), s = _parent.lossyScale;
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}

		/// <summary>Moves along the object's own rotated axes.</summary>
		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
	}
}
