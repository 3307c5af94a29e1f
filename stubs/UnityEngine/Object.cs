// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and RectTransform. Only what the game's scripts call, plus what a host
// needs to build a scene; the frame loop that calls the scripts is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// GameObject keeps its components in a list, and activation, waking, destruction and cloning
	/// hand off to Host, which calls the scripts.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object counts as null and as false.
		public static implicit operator bool(Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b) return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			// Only GameObjects are copied and anything else gives null, whereas Unity clones a
			// component's GameObject and returns the copied component.
			return go != null ? Cloner.Clone(go) : null;
		}

		public static void Destroy(Object obj)
		{
			// Destruction happens at once, and a component takes its whole GameObject with it,
			// whereas Unity waits for the frame's end and removes just that component.
			GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
			if (go) Host.DestroyObject(go);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
			go.persistent = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool persistent;

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			Attach(transform);
			Host.objects.Add(this);
			foreach (Type t in types.Where(t => !typeof(Transform).IsAssignableFrom(t)))
			{
				AddComponent(t);
			}
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == active) return;
			bool before = activeInHierarchy;
			active = value;
			if (before != activeInHierarchy) Host.Activation(this, !before);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (!Host.building && activeInHierarchy) Host.Wake(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			// The name is copied once, so Cloner's (Clone) rename leaves the components with the
			// old name, whereas in Unity a component's name is always its GameObject's.
			c.name = name;
			components.Add(c);
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component[] GetComponents()
		{
			return components.ToArray();
		}

		/// <summary>
		/// A missing method is skipped silently here, whereas Unity's default option logs an error
		/// when nothing receives the message.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
			{
				Host.Call(mb, methodName, value);
			}
		}

		// Active objects only, as in Unity.
		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled) return;
				isEnabled = value;
				if (this is MonoBehaviour mb && gameObject.activeInHierarchy && mb.awoken)
				{
					Host.Call(mb, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal IEnumerator routine;
		internal object waitingFor;
		internal float resumeAt;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Invocation { target = this, method = methodName, at = Time.time + time });
		}

		public void CancelInvoke()
		{
			Host.invokes.RemoveAll(i => i.target == (object)this);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			Coroutine co = StartCoroutine((IEnumerator)Host.Call(this, methodName));
			co.methodName = methodName;
			return co;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = this, routine = routine };
			Host.coroutines.Add(co);
			Host.Advance(co);
			return co;
		}

		public void StopCoroutine(string methodName)
		{
			Host.coroutines.RemoveAll(c => c.owner == (object)this && c.methodName == methodName);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root
		{
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public Vector3 position
		{
			// localScale never enters position here, unlike Unity, where a parent's scale
			// stretches its children's offsets.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		// Moves in the object's own rotated space, as Unity's default Space.Self.
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	// Copies a GameObject tree with its components; references inside the tree point at the copies.
	static class Cloner
	{
		public static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			bool wasBuilding = Host.building;
			Host.building = true;
			GameObject root = CopyTree(original, null, map);
			root.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
			{
				if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
			}
			Host.building = wasBuilding;
			if (!Host.building && root.activeInHierarchy) Host.Activation(root, true);
			return root;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name, original.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.active = original.active;
			copy.transform.parentTransform = parent;
			if (parent != null) parent.children.Add(copy.transform);
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in original.transform.children)
			{
				CopyTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).isEnabled = b.isEnabled;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (from is Transform && (f.Name == "children" || f.Name == "parentTransform")) continue;
					// Private fields are copied too, and lists stay shared with the original,
					// whereas Unity copies only serialized fields and copies lists by value.
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object found;
			if (value is Object o && map.TryGetValue(o, out found)) return found;
			return value;
		}
	}
}

namespace UnityEngine
{
	// Editor only: hides a field in the inspector.
	public class HideInInspector : System.Attribute
	{
	}
}
