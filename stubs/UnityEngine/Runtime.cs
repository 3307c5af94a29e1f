// Stand-in for the Unity engine's services: Time, Input (touches and keys that the host gives),
// Screen, Camera (orthographic), Debug (standard output), PlayerPrefs (kept in a file under
// persistentDataPath), Application (OpenURL and Quit are printed) and scene loading.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static float realtimeSinceStartup;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;

		internal static void Reset()
		{
			time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0f;
			timeScale = 1f;
		}

		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt;
			realtimeSinceStartup += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		static List<Touch> touches = new List<Touch>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKey(KeyCode key)
		{
			return keys.Contains(key);
		}

		// Host side: a finger down or held at a screen point, a finger lifted, a key held or let go.
		public static void Press(float x, float y)
		{
			// Only one touch exists at a time in this stub. Each press replaces the last, so
			// touchCount is 0 or 1, where Unity tracks every finger.
			touches.Clear();
			touches.Add(new Touch { position = new Vector2(x, y) });
		}

		public static void Release()
		{
			touches.Clear();
		}

		public static void SetKey(KeyCode key, bool down)
		{
			if (down) keys.Add(key); else keys.Remove(key);
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 1280;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 10f;

		public static Camera main
		{
			get { return Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		// Orthographic: the screen's height spans twice orthographicSize world units.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			// Camera rotation is ignored here, unlike Unity, which maps the point through the
			// camera's full transform.
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 at = transform.position;
			return new Vector3(at.x + (p.x - Screen.width / 2f) * unit, at.y + (p.y - Screen.height / 2f) * unit, at.z + p.z);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static int loadedLevel;
		public static bool isEditor = false;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		static string dataPath = Path.Combine(Path.GetTempPath(), "touchdown-data");

		public static string persistentDataPath
		{
			get
			{
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			// Unity's persistentDataPath is read-only; this stub lets it be set.
			set { dataPath = value; }
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("[open url] " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("[quit]");
			Host.Quit = true;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int tab = line.IndexOf('\t');
							values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string v;
			return Values.TryGetValue(key, out v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString(CultureInfo.InvariantCulture);
			// Each SetInt writes the file at once in this stub, while Unity keeps changes in
			// memory until Save or quit.
			Save();
		}

		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, string>();
			Save();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The load happens at the end of the frame, as in Unity.
		public static void LoadScene(int sceneBuildIndex)
		{
			Application.loadedLevel = sceneBuildIndex;
			Host.RequestLoad();
		}
	}
}
