using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity player's part: loads the scene and reads commands, one a line:
///   down X Y | hold X Y   a finger at screen point X Y (0 0 is the bottom left)
///   up                    the finger lifted
///   key escape | keyup escape
///   run SECONDS           runs the frames (60 a second)
///   press Class.Method    a UI button: calls that public method of the active component; a
///                         button that the scene builds answers only while shown and interactable
///   network on | off
///   show                  the active objects and their texts
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Host.LoadScene(TouchdownScene.Build);
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Execute(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	public static void Execute(string[] words)
	{
		switch (words.Length > 0 ? words[0] : "")
		{
			case "down":
			case "hold":
				Input.Press(Number(words[1]), Number(words[2]));
				break;
			case "up":
				Input.Release();
				break;
			case "key":
			case "keyup":
				Input.SetKey(KeyCode.Escape, words[0] == "key");
				break;
			case "run":
				Host.Run(Number(words[1]));
				break;
			case "press":
				Press(words[1]);
				break;
			case "network":
				Application.internetReachability = words[1] == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("commands: down X Y, hold X Y, up, key escape, keyup escape, run S, press Class.Method, network on|off, show");
				break;
		}
	}

	static void Press(string target)
	{
		string[] parts = target.Split('.');
		MonoBehaviour component = Host.Objects.SelectMany(o => o.GetComponents()).OfType<MonoBehaviour>().FirstOrDefault(c => c.GetType().Name == parts[0]);
		MethodInfo method = component == null ? null : component.GetType().GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
		GameObject button;
		bool hidden = TouchdownScene.Buttons.TryGetValue(target, out button) && !(button.activeInHierarchy && (button.GetComponent<Button>() == null || button.GetComponent<Button>().interactable));
		if (method == null || hidden)
		{
			Console.WriteLine("no active button for " + target);
			return;
		}
		method.Invoke(component, null);
	}

	static void Show()
	{
		// The pooled opponents, the runner's colliders and the sound sources are left out.
		foreach (GameObject go in Host.Objects.Where(o => !o.name.EndsWith("(Clone)") && !o.transform.root.gameObject.name.EndsWith("(Clone)") && o.transform.root.name != "Music" && (o.transform.parent == null || o.transform.parent.parent == null || o.transform.root.name != "Players")))
		{
			Text text = go.GetComponent<Text>();
			SpriteFont font = go.GetComponent<SpriteFont>();
			Animator animator = go.GetComponent<Animator>();
			string shown = text != null ? text.text : font != null ? font.text : null;
			Console.WriteLine("  " + go.name + (shown != null ? ": " + shown.Replace("\n", " ") : "") + (animator != null ? " [" + animator.state + "]" : ""));
		}
		Console.WriteLine("  runner at " + AppSettings.PlayerObject.transform.position + ", " + Host.Objects.Count(o => o.tag == "Enemy") + " opponents on the field, level " + AppSettings.Level + ", time scale " + Time.timeScale);
		foreach (string label in GUI.labels)
		{
			Console.WriteLine("  label: " + label);
		}
	}
}
