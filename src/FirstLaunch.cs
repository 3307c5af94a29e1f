/*
 * On a first run, stores 19 under newSkin and marks skin 19 as new. Five seconds later it records
 * that the first launch happened and asks the skin checker to refresh the shop.
 */
using UnityEngine;

public class FirstLaunch : MonoBehaviour
{

	public SkinsUnlockChecker skinChecker;

	void Awake()
	{

	}

	void Start()
	{
		// The flag is written only after this delay, so the check below still sees the first run.
		Invoke("FirstLaunchPref", 5f);
		if (!CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("firstLaunchEver"))
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("newSkin", 19);
			SkinsUnlockChecker.isNew[19] = true;
		}
	}

	// Update is called once per frame
	void Update()
	{

	}

	void FirstLaunchPref()
	{
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("firstLaunchEver", true);
		skinChecker.IsNewInShop();
	}
}
