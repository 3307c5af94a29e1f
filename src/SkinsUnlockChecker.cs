using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Unlocks the outfits by the rules the shop shows. Outfit i is unlocked by the bool pref "i";
/// outfit 0 always is, and 19 only by the like button or "unlock_all".
/// </summary>
public class SkinsUnlockChecker : MonoBehaviour
{
	public static bool[] isNew = new bool[20];

	public bool[] hasNotBeenSeen = new bool[20];

	void Awake()
	{
		for (int i = 0; i < hasNotBeenSeen.Length; i++)
		{
			hasNotBeenSeen[i] = true;
		}
	}

	public void CheckUnlocks()
	{
		int best = ObscuredPrefs.GetInt("best");
		int total = ObscuredPrefs.GetInt("total");
		int games = ObscuredPrefs.GetInt("gamesplayed");
		// One rule an outfit, at its index. Outfit 0 needs no unlock; its entry only keeps the
		// indices in step, and the loop below starts at 1.
		bool[] earned =
		{
			true,
			best >= 1,
			best >= 2,
			best >= 5 || total >= 10,
			ObscuredPrefs.GetBool("3x3"),
			best >= 7 || total >= 70,
			ObscuredPrefs.GetBool("7x3"),
			best >= 10 || total >= 100,
			ObscuredPrefs.GetBool("10x3"),
			best >= 15 || total >= 130,
			ObscuredPrefs.GetBool("13x3"),
			best >= 18 || total >= 150,
			ObscuredPrefs.GetBool("17x3"),
			best >= 19 || total >= 180,
			games >= 25,
			games >= 50,
			games >= 100,
			best >= 25 || total >= 250,
			best >= 35 || total >= 350,
			false
		};
		// A new unlock is saved, marked new, and its index goes into "newSkin" for the badges.
		for (int i = 1; i < earned.Length; i++)
		{
			if ((earned[i] || ObscuredPrefs.GetBool("unlock_all")) && !ObscuredPrefs.GetBool("" + i))
			{
				ObscuredPrefs.SetBool("" + i, true);
				isNew[i] = true;
				ObscuredPrefs.SetInt("newSkin", i);
			}
		}
		ObscuredPrefs.Save();
	}

	/// <summary>
	/// Points the badge at the last outfit that is still new.
	/// </summary>
	public void IsNewInShop()
	{
		for (int i = isNew.Length - 1; i > 0; i--)
		{
			if (isNew[i])
			{
				ObscuredPrefs.SetInt("newSkin", i);
				return;
			}
		}
	}

	/// <summary>
	/// Outfits seen in the shop are new no more.
	/// </summary>
	public void ResetIsNew()
	{
		for (int i = 0; i < isNew.Length; i++)
		{
			if (!hasNotBeenSeen[i])
			{
				isNew[i] = false;
			}
		}
	}
}
