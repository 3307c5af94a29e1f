using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class IAPButtons : MonoBehaviour
{

	public GameObject[] removeAdsButtons;
	public CheckInternetConnection internetConnection;
	public Text restoreErrorText;
	public RestorePopUp restorePopUp;

	public SkinsUnlockChecker skinChecker;

	void Start()
	{
	}

	public void RemoveAds()
	{
		Debug.Log("Click REMOVE ADS button");
		// Buys only when the balance is below one. An owner instead gets the local flag written
		// and the button hidden.
		if (StoreInventory.GetItemBalance(TouchdownIAPAssets.NO_ADS.ItemId) < 1)
		{
			StoreInventory.BuyItem(TouchdownIAPAssets.NO_ADS.ItemId);
		}
		else
		{
			Debug.Log("You already have that item");
			ObscuredPrefs.SetBool("no_ads", true);
			ObscuredPrefs.Save();
			AppSettings.HideRemoveAds = true;
		}
	}

	public void UnlockAllCharacters()
	{
		Debug.Log("Click UNLOCK ALL button");
		// Buys only when the balance is below one. An owner instead gets the flag saved and the
		// skin unlocks rechecked against it.
		if (StoreInventory.GetItemBalance(TouchdownIAPAssets.UNLOCK_ALL.ItemId) < 1)
		{
			StoreInventory.BuyItem(TouchdownIAPAssets.UNLOCK_ALL.ItemId);
		}
		else
		{
			Debug.Log("You already have that item");
			ObscuredPrefs.SetBool("unlock_all", true);
			ObscuredPrefs.Save();
			skinChecker.CheckUnlocks();
		}
	}

	public void RestorePurchases()
	{
		if (internetConnection.internetConnection)
		{
			// Restore failures are only logged, and the popup hides after any attempt.
			try { SoomlaStore.RestoreTransactions(); }
			catch (System.Exception ex) { Debug.Log("SOOMLA/UNITY" + ex.Message); }
			restorePopUp.HidePopUp();
		}
		else
		{
			restoreErrorText.text = "NO\nINTERNET\nCONNECTION";
		}
	}
}
