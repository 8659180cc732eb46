/*
 * Groups a billing callback with a purchase's signature and product id.
 */
using System.Net.Sockets;
using Unibill.Impl;
using UnityEngine;

public class PaymentTransaction
{
    public IBillingServiceCallback paymentCallback;
    public string signature = null;
    public string productId = null;
}
