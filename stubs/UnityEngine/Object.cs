// Stand-in for the Unity engine, not the engine: objects, components and transforms, with only
// the members that the game's scripts and example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string nom;
		internal bool destroyed;

		public virtual string name { get { return nom; } set { nom = value; } }

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object x, Object y)
		{
			bool xNull = (object)x == null || x.destroyed, yNull = (object)y == null || y.destroyed;
			if (xNull || yNull) return xNull && yNull;
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the bare name here, where Unity's ToString adds the object's type in parentheses
		/// after it.
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Cloner(original, null); }
		/// <summary>
		/// Both positioned overloads ignore the rotation because this Transform has none, while
		/// Unity sets the copy's rotation from it.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner(original, position); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner(original, position); }

		/// <summary>
		/// Copies the object's GameObject with its children and components; references into the
		/// copied hierarchy are pointed at the copy. The copy joins the scene and its behaviours wake.
		/// </summary>
		static Object Cloner(Object original, Vector3? position)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var copies = new Dictionary<object, object>();
			GameObject copy = source.Copier(null, copies);
			foreach (Component c in copies.Values.OfType<Component>())
			{
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(c);
						if (value != null && !f.FieldType.IsValueType && copies.TryGetValue(value, out object mapped)) f.SetValue(c, mapped);
					}
				}
				c.Copied();
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position ?? source.transform.position;
			PlayerLoop.Ajouter(copy);
			return original is GameObject ? copy : (Object)copies[original];
		}

		public static void Destroy(Object obj) { PlayerLoop.Detruire(obj); }
		public static void Destroy(Object obj, float t) { PlayerLoop.DetruireApres(obj, t); }
		/// <summary>
		/// Makes the same call as Destroy in this stub, while in Unity Destroy waits for the end of
		/// the frame and DestroyImmediate acts at once.
		/// </summary>
		public static void DestroyImmediate(Object obj) { PlayerLoop.Detruire(obj); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool live;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool enScene)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (enScene) PlayerLoop.Ajouter(this);
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public static GameObject Find(string name) { return PlayerLoop.Trouver(name); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
			{
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			}
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			// As the engine's serializer does, a script's public string is never null.
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (c is MonoBehaviour && f.FieldType == typeof(string) && f.GetValue(c) == null) f.SetValue(c, string.Empty);
			}
			components.Add(c);
			if (live) PlayerLoop.Reveiller(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public Component GetComponentInParent(Type type)
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				Component c = t.gameObject.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}

		internal GameObject Copier(Transform parent, Dictionary<object, object> copies)
		{
			var copy = new GameObject(name, false);
			copy.tag = tag;
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.localScale = transform.localScale;
			if (parent != null) copy.transform.Attacher(parent);
			copy.transform.localPosition = transform.localPosition;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component cc = c.Dupliquer();
				cc.gameObject = copy;
				copy.components.Add(cc);
				copies[c] = cc;
			}
			foreach (Transform child in transform) child.gameObject.Copier(copy.transform, copies);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public Camera camera { get { return gameObject.camera; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public Component GetComponentInParent(Type type) { return gameObject.GetComponentInParent(type); }

		internal Component Dupliquer() { return (Component)MemberwiseClone(); }
		internal virtual void Copied() { }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub, so setting it calls no OnEnable or OnDisable, as Unity's
		/// enabled property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Returns nothing here, where Unity returns a Coroutine handle that can be passed to
		/// StopCoroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { PlayerLoop.Coroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
		internal override void Copied() { started = false; }
	}

	/// <summary>
	/// Position and scale only: nothing here rotates. A child's position follows its parent's
	/// position and scale.
	/// </summary>
	public sealed class Transform : Component, IEnumerable
	{
		Transform parentT;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 world = position;
				Attacher(value);
				position = world;
			}
		}

		internal void Attacher(Transform newParent)
		{
			if (parentT != null) parentT.children.Remove(this);
			parentT = newParent;
			if (newParent != null) newParent.children.Add(this);
		}

		public Vector3 lossyScale
		{
			get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
			set
			{
				if (parentT == null) { localPosition = value; return; }
				Vector3 s = parentT.lossyScale, p = parentT.position;
				localPosition = new Vector3(Local(value.x, p.x, s.x, localPosition.x), Local(value.y, p.y, s.y, localPosition.y), Local(value.z, p.z, s.z, localPosition.z));
			}
		}

		static float Local(float world, float origin, float scale, float old) { return scale == 0 ? old : (world - origin) / scale; }

		public Vector3 TransformPoint(Vector3 point) { return position + Vector3.Scale(lossyScale, point); }
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public void Translate(Vector3 translation) { position = position + translation; }

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}
}
