// Stand-in for the Google Play in-app billing plugin. The store answers unpaid: nothing here raises
// purchaseSucceededEvent but a test's own call to GoogleIABManager.TestPurchase.
using System;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public static class GoogleIAB
{
	public static void init(string publicKey) { Debug.Log("GoogleIAB.init"); }
}

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;

	public static void TestPurchase(string productId)
	{
		if (purchaseSucceededEvent != null) purchaseSucceededEvent(new GooglePurchase { productId = productId });
	}
}
