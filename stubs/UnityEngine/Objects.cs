// Stand-in for the engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		public static T Instantiate<T>(T original) where T : Object
		{
			var map = new Dictionary<Object, Object>();
			var root = original as GameObject ?? (original as Component).gameObject;
			Clone(root, null, map);
			foreach (var c in map.Values.OfType<Component>().ToList())
				for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(c, Remap(f.GetValue(c), map));
			return (T)map[original];
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var o = Instantiate(original);
			var t = (o as GameObject)?.transform ?? (o as Component).transform;
			t.position = position;
			t.rotation = rotation;
			return o;
		}

		static void Clone(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			// The copy keeps the source name here; Unity appends "(Clone)" to the name of the
			// instantiated root.
			var n = new GameObject(g.name) { tag = g.tag, layer = g.layer, activeSelf = g.activeSelf };
			map[g] = n;
			map[g.transform] = n.transform;
			n.transform.SetParent(parent, false);
			n.transform.localPosition = g.transform.localPosition;
			n.transform.localRotation = g.transform.localRotation;
			n.transform.localScale = g.transform.localScale;
			foreach (var c in g.components.Where(c => c is not Transform))
			{
				var k = (Component)c.MemberwiseClone();
				k.Fresh();
				n.components.Add(k);
				Host.components.Add(k);
				map[c] = k;
			}
			foreach (var child in g.transform.children)
				Clone(child.gameObject, n.transform, map);
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o && map.TryGetValue(o, out var m))
				return m;
			// Only Object arrays are remapped here; a List of references still points at the
			// originals, whereas Unity also remaps serialized lists.
			if (v is Object[] a && a.Any(e => e is not null && map.ContainsKey(e)))
			{
				var copy = (Object[])a.Clone();
				for (int i = 0; i < copy.Length; i++)
					if (copy[i] is not null && map.TryGetValue(copy[i], out var e)) copy[i] = e;
				return copy;
			}
			return v;
		}

		public static void Destroy(Object o) => Host.destroys.Add(o);

		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
		/// <summary>
		/// Only components are searched, so asking for GameObject finds nothing in this stub,
		/// unlike Unity.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type) =>
			Host.components.Where(c => type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy).ToArray();
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool scene = true;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name = "GameObject", params Type[] types)
		{
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.go = this;
			components.Add(transform);
			Host.components.Add(transform);
			foreach (var t in types.Where(t => t != typeof(RectTransform)))
				AddComponent(t);
		}

		public bool activeInHierarchy => scene && !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			Host.components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : class => GetComponent(typeof(T)) as T;

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Host.components.OfType<Transform>().Select(t => t.gameObject).Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public override string name { get => go.name; set => go.name = value; }
		public Transform transform => go.transform;
		public string tag => go.tag;
		public Component GetComponent(Type type) => go.GetComponent(type);
		public T GetComponent<T>() where T : class => go.GetComponent<T>();
		internal virtual void Fresh() => destroyed = false;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, on, started;
		internal override void Fresh() { base.Fresh(); awoken = on = started = false; }
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => Host.Resume(new Host.Routine { owner = this, body = routine });
		public void InvokeRepeating(string method, float time, float repeatRate) =>
			Host.invokes.Add(new Host.Invoke { owner = this, method = method, next = Time.time + time, rate = repeatRate });
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parent_;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get => parent_; set => SetParent(value, true); }
		internal void SetParent(Transform value, bool keepWorld)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			parent_?.children.Remove(this);
			parent_ = value;
			value?.children.Add(this);
			if (keepWorld) { position = p; rotation = r; }
		}
		public Transform root => parent_ == null ? this : parent_.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Vector3 position
		{
			// The parent's scale is left out of the world position, unlike Unity, where a scaled
			// parent also scales the child's offset.
			get => parent_ == null ? localPosition : parent_.position + parent_.rotation * localPosition;
			set => localPosition = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * (value - parent_.position);
		}
		public Quaternion rotation
		{
			get => parent_ == null ? localRotation : parent_.rotation * localRotation;
			set => localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value;
		}
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;

		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 point)
		{
			if ((point - position).magnitude > 0) rotation = Quaternion.LookRotation(point - position);
		}
		public void Translate(Vector3 translation) => position += rotation * translation;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}

	public class RectTransform : Transform { }
}
