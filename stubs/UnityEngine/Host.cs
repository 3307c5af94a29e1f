// Stand-in for the part of the Unity player that runs scripts: the scene's objects, script messages
// found by reflection (Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnGUI, OnDisable,
// OnDestroy, OnLevelWasLoaded), Invoke, coroutines, scene loading, and the frame loop that a host
// (the example, or a test) drives with Step and Run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float at;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool building;
		static Action buildScene;
		static bool loadRequested;
		static float fixedTime;

		// Exceptions thrown by scripts: logged and kept, as the editor's console would.
		public static List<Exception> Errors = new List<Exception>();

		public static bool Quit;

		// Forgets everything: objects, time, input, prefs, physics rules, sign-in and store.
		public static void Reset()
		{
			foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList()) DestroyObject(go);
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			Errors.Clear();
			Quit = false;
			loadRequested = false;
			buildScene = null;
			fixedTime = 0f;
			Time.Reset();
			Input.Release();
			Input.keys.Clear();
			PlayerPrefs.DeleteAll();
			Physics2D.Reset();
			Social.Reset();
			Soomla.Store.StoreInventory.Reset();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			GUI.labels.Clear();
			Random.InitState(0);
		}

		// Builds the scene with the given code, then wakes it; the same code rebuilds it on each load.
		public static void LoadScene(Action build)
		{
			buildScene = build;
			Build();
		}

		internal static void RequestLoad()
		{
			loadRequested = true;
		}

		static void Build()
		{
			building = true;
			buildScene();
			building = false;
			foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList())
			{
				if (go.activeInHierarchy) Activation(go, true);
			}
		}

		public static IEnumerable<GameObject> Objects
		{
			get { return objects.Where(o => o.activeInHierarchy).ToList(); }
		}

		internal static void DestroyObject(GameObject go)
		{
			if (go.activeInHierarchy) Activation(go, false);
			foreach (Transform child in go.transform.children.ToList()) DestroyObject(child.gameObject);
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>()) Call(mb, "OnDestroy");
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
			invokes.RemoveAll(i => i.target.gameObject == (object)go);
		}

		internal static void Wake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.isEnabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		// A tree was switched on or off: Awake and OnEnable, or OnDisable and its coroutines stop.
		internal static void Activation(GameObject go, bool on)
		{
			if (building) return;
			foreach (Component c in go.components.ToList())
			{
				if (on)
				{
					Wake(c);
				}
				else if (c is MonoBehaviour mb)
				{
					if (mb.isEnabled && mb.awoken) Call(mb, "OnDisable");
					coroutines.RemoveAll(co => co.owner == (object)mb);
				}
				if (on && !go.activeInHierarchy || go.destroyed) return;
			}
			foreach (Transform child in go.transform.children.ToList())
			{
				if (child.gameObject.active) Activation(child.gameObject, on);
			}
		}

		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Find(Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
			{
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1)
					.OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
			}
			methods[(type, name)] = m;
			return m;
		}

		// Calls a script method by name, with the value when it takes one; a script's exception is
		// logged and kept, and the frame goes on.
		internal static object Call(MonoBehaviour target, string name, object value = null)
		{
			MethodInfo m = Find(target.GetType(), name);
			if (m == null) return null;
			try
			{
				return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Errors.Add(e.InnerException);
				Console.WriteLine("Exception in " + target.GetType().Name + "." + name + ": " + e.InnerException);
				return null;
			}
		}

		static List<MonoBehaviour> Running()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>())
				.Where(mb => mb.isEnabled).ToList();
		}

		static void Send(string name)
		{
			foreach (MonoBehaviour mb in Running())
			{
				if (mb.isEnabled && mb.gameObject.activeInHierarchy) Call(mb, name);
			}
		}

		// One frame of dt real seconds.
		public static void Step(float dt)
		{
			Time.Advance(dt);
			fixedTime += Time.deltaTime;
			float frameDelta = Time.deltaTime;
			while (fixedTime >= Time.fixedDeltaTime)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Send("FixedUpdate");
				Physics2D.Simulate();
			}
			Time.deltaTime = frameDelta;
			foreach (MonoBehaviour mb in Running().Where(mb => !mb.started))
			{
				mb.started = true;
				Call(mb, "Start");
			}
			Send("Update");
			foreach (Invocation i in invokes.Where(i => i.at <= Time.time).ToList())
			{
				invokes.Remove(i);
				if (i.target) Call(i.target, i.method);
			}
			foreach (Coroutine co in coroutines.Where(c => !(c.waitingFor is WaitForEndOfFrame)).ToList()) Advance(co);
			Send("LateUpdate");
			GUI.labels.Clear();
			Send("OnGUI");
			foreach (Coroutine co in coroutines.Where(c => c.waitingFor is WaitForEndOfFrame).ToList())
			{
				co.waitingFor = null;
				Advance(co);
			}
			if (loadRequested) Reload();
		}

		// Runs the given seconds at 60 frames a second.
		public static void Run(float seconds)
		{
			for (float t = 0f; t < seconds && !Quit; t += 1f / 60f) Step(1f / 60f);
		}

		static void Reload()
		{
			loadRequested = false;
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.persistent).ToList()) DestroyObject(go);
			Build();
			foreach (MonoBehaviour mb in Running()) Call(mb, "OnLevelWasLoaded", Application.loadedLevel);
		}

		// Runs a coroutine on to its next yield, once what it waits for is due.
		internal static void Advance(Coroutine co)
		{
			if (co.waitingFor is WaitForSeconds && Time.time < co.resumeAt) return;
			if (!co.owner || !coroutines.Contains(co)) return;
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				Errors.Add(e);
				Console.WriteLine("Exception in coroutine of " + co.owner.GetType().Name + ": " + e);
				more = false;
			}
			if (!more)
			{
				coroutines.Remove(co);
				return;
			}
			co.waitingFor = co.routine.Current;
			if (co.routine.Current is WaitForSeconds wait) co.resumeAt = Time.time + wait.seconds;
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame : YieldInstruction
	{
	}
}
