// Stand-in for the Unibill in-app purchase library (library not available). No billing service is rebuilt:
// Initialise reports ready, and every purchase answers unpaid (onPurchaseFailed) unless a test sets
// Unibiller.testPurchaseSucceeds. Then the purchase goes through the verify step: onPurchaseVerifyEvent carries a
// receipt that names the product, as a store's does, and a callback whose onPurchaseSucceeded counts the purchase and
// raises onPurchaseCompleteEvent.
using System;
using System.Collections.Generic;
using Unibill.Impl;

namespace Unibill.Impl
{
	public interface IBillingServiceCallback
	{
		void onPurchaseSucceeded(string id, string receipt);
		void onPurchaseFailedEvent(string id);
	}
}

public enum UnibillState
{
	SUCCESS,
}

public class PurchasableItem
{
	public PurchasableItem(string id)
	{
		Id = id;
		name = id;
	}

	public string Id { get; private set; }

	public string name { get; private set; }
}

public class PurchaseEvent
{
	public PurchaseEvent(PurchasableItem item, string receipt, IBillingServiceCallback callback)
	{
		PurchasedItem = item;
		Receipt = receipt;
		Callback = callback;
	}

	public PurchasableItem PurchasedItem { get; private set; }

	public string Receipt { get; private set; }

	public IBillingServiceCallback Callback { get; private set; }
}

public static class Unibiller
{
	// Set only by tests: makes purchases succeed.
	public static bool testPurchaseSucceeds;

	public static event Action<UnibillState> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<PurchasableItem> onPurchaseDeferred;
	public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
	public static event Action<PurchaseEvent> onPurchaseVerifyEvent;
	public static event Action<PurchasableItem, int> onDownloadProgressedEvent;
	public static event Action<PurchasableItem, string> onDownloadFailedEvent;
	public static event Action<PurchasableItem, string> onDownloadCompletedEventString;

	static Dictionary<string, PurchasableItem> items = new Dictionary<string, PurchasableItem>();
	static Dictionary<string, int> counts = new Dictionary<string, int>();
	static int receiptNumber;

	class Callback : IBillingServiceCallback
	{
		public void onPurchaseSucceeded(string id, string receipt)
		{
			int n;
			counts.TryGetValue(id, out n);
			counts[id] = n + 1;
			if (onPurchaseCompleteEvent != null)
				onPurchaseCompleteEvent(new PurchaseEvent(Item(id), receipt, this));
		}

		public void onPurchaseFailedEvent(string id)
		{
			if (onPurchaseFailed != null)
				onPurchaseFailed(Item(id));
		}
	}

	public static void Initialise(List<PurchasableItem> runtimeProducts)
	{
		if (onBillerReady != null)
			onBillerReady(UnibillState.SUCCESS);
	}

	public static void initiatePurchase(string productId, string developerPayload)
	{
		Callback callback = new Callback();
		if (!testPurchaseSucceeds)
			callback.onPurchaseFailedEvent(productId);
		else if (onPurchaseVerifyEvent != null)
			onPurchaseVerifyEvent(new PurchaseEvent(Item(productId), "test-receipt-" + (++receiptNumber) + ":" + productId, callback));
	}

	public static int GetPurchaseCount(PurchasableItem item)
	{
		int n;
		counts.TryGetValue(item.Id, out n);
		return n;
	}

	static PurchasableItem Item(string id)
	{
		PurchasableItem item;
		if (!items.TryGetValue(id, out item))
			items[id] = item = new PurchasableItem(id);
		return item;
	}
}
