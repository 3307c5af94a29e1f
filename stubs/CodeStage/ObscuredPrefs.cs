// Stand-in for the Anti-Cheat Toolkit's obscured prefs and ints: values are stored through
// PlayerPrefs as they are; nothing is hidden or decoded.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		public static int GetInt(string key)
		{
			return PlayerPrefs.GetInt(key, 0);
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}

		public static bool GetBool(string key, bool defaultValue = false)
		{
			return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
		}

		public static void SetBool(string key, bool value)
		{
			PlayerPrefs.SetInt(key, value ? 1 : 0);
		}

		public static void Save()
		{
			PlayerPrefs.Save();
		}
	}

	public struct ObscuredInt
	{
		int value;

		public static implicit operator ObscuredInt(int value)
		{
			return new ObscuredInt { value = value };
		}

		public static implicit operator int(ObscuredInt obscured)
		{
			return obscured.value;
		}
	}
}
