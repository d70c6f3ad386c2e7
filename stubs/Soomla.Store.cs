// Stand-in for the Soomla in-app store plug-in (Soomla.Store). It answers unpaid: BuyItem never
// completes a purchase and balances stay 0. Only a test's own call to RecordPurchase sets one.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
	}

	public class PurchasableVirtualItem
	{
		public PurchasableVirtualItem (string itemId)
		{
			ItemId = itemId;
		}

		public string ItemId { get; private set; }
	}

	public static class StoreEvents
	{
		public static Action OnSoomlaStoreInitialized = delegate { };
		public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };
	}

	public static class SoomlaStore
	{
		public static bool Initialized { get; private set; }

		public static void Initialize (IStoreAssets storeAssets)
		{
			Initialized = true;
			StoreEvents.OnSoomlaStoreInitialized ();
		}
	}

	public static class StoreInventory
	{
		static readonly Dictionary<string, int> balances = new Dictionary<string, int> ();

		public static int GetItemBalance (string itemId)
		{
			return balances.TryGetValue (itemId, out int balance) ? balance : 0;
		}

		public static void BuyItem (string itemId)
		{
			Debug.Log ("Store: " + itemId + " not bought, the store was not paid");
		}

		/// <summary>
		/// For tests only: sets the balance, and a positive one is announced as a purchase.
		/// </summary>
		public static void RecordPurchase (string itemId, int balance)
		{
			balances [itemId] = balance;
			if (balance > 0)
				StoreEvents.OnItemPurchased (new PurchasableVirtualItem (itemId), string.Empty);
		}
	}
}
