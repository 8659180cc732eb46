/*
 * Unity component that connects Unibiller purchase and download events to logging and to the
 * game's HTTP client. Start first checks for the inventory resource; without it the object
 * disables itself and nothing is subscribed or initialised. Otherwise it subscribes its handlers
 * and only then calls Unibiller.Initialise, so the handlers are attached before initialisation
 * begins. A purchase needing verification copies its callback, product id and receipt into the
 * shared GameInstance.transactionPayment and sends the receipt out; a completed purchase notifies
 * the server.
 */
using UnityEngine;

public class PaymentManager: MonoBehaviour
{
	
    static System.Action < string, int > txDownloadProgress;
    static System.Action < string, string > txDownloaded;
    static System.Action < string, string > txDownloadFailed;
	
	void Start()
    {
        if (Resources.Load("unibillInventory.json") == null)
        {
           Utils.LogError("You must define your purchasable inventory within the inventory editor!");
            gameObject.SetActive(false);
            return;
        }

        Unibiller.onBillerReady += onBillerReady;
        Unibiller.onTransactionsRestored += onTransactionsRestored;
        Unibiller.onPurchaseCancelled += onCancelled;
        Unibiller.onPurchaseFailed += onFailed;
        Unibiller.onPurchaseCompleteEvent += onPurchased;
		Unibiller.onPurchaseVerifyEvent += onPurchasedVerify;
        Unibiller.onPurchaseDeferred += onDeferred;
		
		
        // Download events are only logged: the item with its progress, the error text, or the
        // completed item.
        Unibiller.onDownloadProgressedEvent += (item, progress) =>
        {
			Utils.Log(item + " " + progress);
        };


        Unibiller.onDownloadFailedEvent += ( arg1,  arg2) =>
        {
			Utils.LogError(arg2);
        };

        Unibiller.onDownloadCompletedEventString += (obj, dir) =>
        {
			Utils.Log("Completed download: " + obj);
        };

      
        Unibiller.Initialise(null);
    }
    private void onBillerReady(UnibillState state)
    {
       Utils.Log("onBillerReady:" + state);
    }
	
	private void onTransactionsRestored(bool success)
    {
        Utils.Log("Transactions restored.");
    }
	

	private void onPurchased(PurchaseEvent e)
    {
        Utils.Log("Purchase OK: " + e.PurchasedItem.Id);
        Utils.Log("Receipt: " + e.Receipt);

        Utils.Log(string.Format("{0} has now been purchased {1} times.",
                e.PurchasedItem.name, Unibiller.GetPurchaseCount(e.PurchasedItem)));

      	GameInstance.httpInst.SendPaymentCompleteTransaction();
    }
	
	private void onPurchasedVerify(PurchaseEvent e)
    {
        Utils.Log("Purchase verify: " + e.PurchasedItem.Id);
        Utils.Log("Receipt: " + e.Receipt);

		// A purchase with no callback is only logged; nothing is stored or sent.
		if(e.Callback != null)
		{	
			// Created once and reused, so each verification overwrites the previous purchase's
			// callback, product id and signature.
			if(GameInstance.transactionPayment == null)
			{
				GameInstance.transactionPayment = new PaymentTransaction();
			}
			
			GameInstance.transactionPayment.paymentCallback = e.Callback;
			GameInstance.transactionPayment.productId = e.PurchasedItem.Id;
			GameInstance.transactionPayment.signature = e.Receipt;
			
		    GameInstance.httpInst.SendVerifyPayment(e.Receipt);
		}
    }
		
    private void onCancelled(PurchasableItem item)
    {
		Utils.Log("Purchase cancelled: " + item.Id);
    }
	
    private void onDeferred(PurchasableItem item)
    {
		Utils.Log("Purchase deferred blud: " + item.Id);
    }

    private void onFailed(PurchasableItem item)
    {
		Utils.Log("Purchase failed: " + item.Id);
    }

}
