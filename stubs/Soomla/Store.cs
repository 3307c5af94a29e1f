// Stand-in for the Soomla store (billing). It answers unpaid: every purchase is cancelled and
// nothing is owned. Only a test's own call to StoreInventory.GiveItem makes an item owned.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		VirtualGood[] GetGoods();
	}

	public class PurchaseWithMarket
	{
		public PurchaseWithMarket(string productId, double price)
		{
		}
	}

	public class PurchasableVirtualItem
	{
		public string ItemId;
	}

	public class VirtualGood : PurchasableVirtualItem
	{
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
		{
			ItemId = itemId;
		}
	}

	public class VirtualCurrency
	{
	}

	public class VirtualCurrencyPack
	{
	}

	public class VirtualCategory
	{
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled = delegate { };
		public static Action<bool> OnRestoreTransactionsFinished = delegate { };
	}

	public static class SoomlaStore
	{
		internal static Dictionary<string, PurchasableVirtualItem> items = new Dictionary<string, PurchasableVirtualItem>();

		public static void Initialize(IStoreAssets assets)
		{
			items.Clear();
			foreach (VirtualGood good in assets.GetGoods()) items[good.ItemId] = good;
			Debug.Log("[store] initialised with " + items.Count + " goods");
		}

		// What the market says the player owns comes back as balances.
		public static void RestoreTransactions()
		{
			Debug.Log("[store] restore");
			StoreEvents.OnRestoreTransactionsFinished(true);
		}
	}

	public static class StoreInventory
	{
		static Dictionary<string, int> balances = new Dictionary<string, int>();

		public static int GetItemBalance(string itemId)
		{
			int balance;
			return balances.TryGetValue(itemId, out balance) ? balance : 0;
		}

		// Unpaid: the market cancels the purchase.
		public static void BuyItem(string itemId)
		{
			Debug.Log("[store] purchase of " + itemId + " cancelled");
			StoreEvents.OnMarketPurchaseCancelled(SoomlaStore.items[itemId]);
		}

		// For tests only: the market owns the item to the player.
		public static void GiveItem(string itemId, int amount)
		{
			balances[itemId] = GetItemBalance(itemId) + amount;
		}

		internal static void Reset()
		{
			balances.Clear();
		}
	}
}
