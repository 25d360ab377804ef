// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		/// <summary>A destroyed object compares equal to null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = go.Clone(null);
			clone.name = go.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Scene.AwakeNow(clone);
			if (original is Component)
				return clone.GetComponent(original.GetType());
			return clone;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		/// <summary>Removes the object at the end of the frame that is t seconds ahead.</summary>
		public static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			Scene.destroyQueue.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		bool activeSelf = true;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Scene.objects.Add(this);
		}
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			if (inScene) Scene.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Scene.pending.Add(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy) return null;
			T c = GetComponent<T>();
			if (c != null) return c;
			foreach (Transform child in transform.children)
			{
				c = child.gameObject.GetComponentInChildren<T>();
				if (c != null) return c;
			}
			return null;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Scene.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Scene.objects)
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		/// <summary>Calls the method of that name on every component of this object that has one.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
			{
				if (c.destroyed) continue;
				MethodInfo m = Scene.FindMethod(c.GetType(), methodName);
				if (m == null) continue;
				Scene.Call(c, m, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}

		/// <summary>Copies this object, its components' fields and its children; references into the copied tree point at the copies.</summary>
		internal GameObject Clone(Dictionary<Object, Object> map)
		{
			bool top = map == null;
			if (top) map = new Dictionary<Object, Object>();
			GameObject clone = new GameObject(name, true);
			clone.tag = tag;
			clone.activeSelf = activeSelf;
			map[this] = clone;
			foreach (Component c in components)
			{
				Component copy = c.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
				map[c] = copy;
			}
			clone.transform.children.Clear();
			foreach (Transform child in transform.children)
				child.gameObject.Clone(map).transform.SetParentRaw(clone.transform);
			if (top)
				foreach (Object o in map.Values)
					if (o is Component) ((Component)o).Remap(map);
			return clone;
		}
	}

	public class Component : Object
	{
		GameObject owner;
		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public new string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public AudioSource audio { get { return owner.audio; } }
		public Animation animation { get { return owner.animation; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
		internal void Remap(Dictionary<Object, Object> map)
		{
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Object v = f.GetValue(this) as Object;
					Object to;
					if ((object)v != null && map.TryGetValue(v, out to)) f.SetValue(this, to);
				}
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;
		/// <summary>Turning a running script off sends it OnDisable.</summary>
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				bool wasLive = awoken && Live;
				isEnabled = value;
				MethodInfo m = Scene.FindMethod(GetType(), "OnDisable");
				if (wasLive && !value && m != null) Scene.Call(this, m, null);
			}
		}
		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the method of that name (any access) after time seconds of scaled time.</summary>
		public void Invoke(string methodName, float time)
		{
			Scene.invokes.Add(new Scene.Invocation { target = this, method = methodName, due = Time.time + time, order = Scene.invokeOrder++ });
		}

		/// <summary>Runs the routine to its first yield now, then on from frame to frame.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Scene.Coroutine co = new Scene.Coroutine { owner = this, routine = routine };
			if (co.Step()) Scene.coroutines.Add(co);
		}
	}
}
