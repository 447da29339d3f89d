// Stand-in for Prime31's GoogleIABManager (the billing plugin's events); only the answers to
// GoogleIAB.purchaseProduct, which the in-app window listens to.
using System;
using UnityEngine;

public class GoogleIABManager : MonoBehaviour
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	// The error text and the billing response code (-1005 when the player backed out).
	public static event Action<string, int> purchaseFailedEvent;

	internal static void OnPurchaseSucceeded(GooglePurchase purchase)
	{
		if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
	}

	internal static void OnPurchaseFailed(string error, int response)
	{
		if (purchaseFailedEvent != null) purchaseFailedEvent(error, response);
	}
}
