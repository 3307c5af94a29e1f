/*
 * Connects the Soomla store to the shop buttons. Start initialises the store with the
 * TouchdownIAPAssets catalogue and subscribes to the purchase, cancel and restore events, and
 * OnDestroy unsubscribes. A completed purchase, or a restored good with a positive balance, goes
 * through Owned. Owned either applies remove-ads and hides its buttons, or unlocks all characters
 * and refreshes the shop.
 */
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;

public class IAPButtons : MonoBehaviour
{

	public GameObject[] removeAdsButtons;
	public CheckInternetConnection internetConnection;
	public Text restoreErrorText;
	public RestorePopUp restorePopUp;

	public SkinsUnlockChecker skinChecker;
	public ShowBuyErrorPopUp buyErrorPopUp;

	void Start()
	{
		// The catalogue goes to the store, and its answers come back to the handlers below.
		SoomlaStore.Initialize(new TouchdownIAPAssets());
		StoreEvents.OnMarketPurchase += OnMarketPurchase;
		StoreEvents.OnMarketPurchaseCancelled += OnMarketPurchaseCancelled;
		StoreEvents.OnRestoreTransactionsFinished += OnRestoreTransactionsFinished;
	}

	void OnDestroy()
	{
		// The events are static, so a destroyed component left subscribed would still be called.
		StoreEvents.OnMarketPurchase -= OnMarketPurchase;
		StoreEvents.OnMarketPurchaseCancelled -= OnMarketPurchaseCancelled;
		StoreEvents.OnRestoreTransactionsFinished -= OnRestoreTransactionsFinished;
	}

	void OnMarketPurchase(PurchasableVirtualItem item, string payload, Dictionary<string, string> extra)
	{
		Owned(item.ItemId);
	}

	void OnMarketPurchaseCancelled(PurchasableVirtualItem item)
	{
		buyErrorPopUp.ShowError();
	}

	void OnRestoreTransactionsFinished(bool success)
	{
		// A new catalogue instance is built only to list the goods, and any good with a balance
		// above zero is passed to Owned.
		foreach (VirtualGood good in new TouchdownIAPAssets().GetGoods())
		{
			if (StoreInventory.GetItemBalance(good.ItemId) > 0)
			{
				Owned(good.ItemId);
			}
		}
	}

	// An owned item takes the owner path of its button.
	void Owned(string itemId)
	{
		// Any item other than remove-ads is handled as unlock-all.
		if (itemId == TouchdownIAPAssets.NO_ADDS_ITEM_ID)
		{
			// When the item is already owned, RemoveAds saves the no_ads flag rather than starting
			// a purchase.
			RemoveAds();
			foreach (GameObject button in removeAdsButtons)
			{
				button.SetActive(false);
			}
		}
		else
		{
			UnlockAllCharacters();
			ShopControllerScript.GetInstance().ReCheckAfterBuyingUnlockAll();
		}
	}

	public void RemoveAds()
	{
		Debug.Log("Click REMOVE ADS button");
		// A balance below 1 means the item is not owned, so a purchase starts. Its result arrives
		// later through OnMarketPurchase or OnMarketPurchaseCancelled.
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
		// Follows the same pattern as RemoveAds: buy when not owned, otherwise save unlock_all and
		// recheck skin unlocks.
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
		// Without a connection it only writes the error text and leaves the popup open.
		if (internetConnection.internetConnection)
		{
			// An exception from the restore is logged and the popup still hides. Restored items
			// arrive through OnRestoreTransactionsFinished.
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
