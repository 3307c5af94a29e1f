/*
 * Gives every test a fresh install. The constructor captures console output, empties the prefs
 * folder, resets the host, sets each public static field of AppSettings to zero or null and clears
 * the new-outfit flags. Dispose restores the console and fails the test on any entry in
 * Host.Errors. The helpers drive the host, and tests run one at a time because all of this state
 * is static.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a new install: no prefs, no files, default game state.
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "touchdown-tests");
		// Reading persistentDataPath creates the folder, so this recursive delete finds it even on
		// the first test.
		Directory.Delete(Application.persistentDataPath, true);
		Host.Reset();
		foreach (FieldInfo field in typeof(AppSettings).GetFields(BindingFlags.Public | BindingFlags.Static))
		{
			field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		}
		SkinsUnlockChecker.isNew = new bool[20];
		MenuManagerScript.IsRestartNeeded = false;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.Empty(Host.Errors);
	}

	protected static void Launch()
	{
		Host.LoadScene(TouchdownScene.Build);
	}

	protected static void Run(float seconds)
	{
		Host.Run(seconds);
	}

	protected static T Get<T>()
	{
		return Host.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);
	}

	protected static void Hold(float x, float y)
	{
		Vector2 at = TouchdownScene.ScreenPoint(new Vector2(x, y));
		Input.Press(at.x, at.y);
	}

	// From the launch through the menu's touch area into a run.
	protected static void StartRun()
	{
		Launch();
		// A touch starts a run only once about three seconds have passed since launch, as the
		// start test checks, so the hold comes at 3.1 s.
		Run(3.1f);
		Hold(TouchdownScene.TouchArea.x, TouchdownScene.TouchArea.y);
		Run(0.5f);
	}

	protected static GameObject Runner
	{
		get { return AppSettings.PlayerObject; }
	}

	// An opponent from the pool, put where the runner is.
	protected static GameObject Tackle()
	{
		GameObject opponent = EnemyPoolerScript.current.GetPooledObject(0);
		opponent.transform.position = Runner.transform.position;
		opponent.SetActive(true);
		Run(0.1f);
		return opponent;
	}

	protected static int Pref(string key)
	{
		return ObscuredPrefs.GetInt(key);
	}
}
