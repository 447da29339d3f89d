// Stand-in for Prime31's GoogleIAB (Google Play in-app billing plugin); only what src/ calls.
// No network, no store: a purchase is never paid and the inventory holds no purchases, unless a test sets TestAnswersPaid.
using System.Collections.Generic;

public static class GoogleIAB
{
	// For tests only: when true the store answers that every queried or bought product is paid.
	// Default false; nothing in src/ or host/ may set it.
	public static bool TestAnswersPaid;

	private static bool s_Initialized;

	public static void init(string publicKey)
	{
		s_Initialized = true;
	}

	// Answers through GoogleIABManager's events, as the plugin does.
	public static void queryInventory(string[] skus)
	{
		if (!s_Initialized)
		{
			GoogleIABManager.OnQueryInventoryFailed("Billing is not initialized");
			return;
		}
		List<GooglePurchase> purchases = new List<GooglePurchase>();
		List<GoogleSkuInfo> skuInfos = new List<GoogleSkuInfo>();
		foreach (string sku in skus)
		{
			skuInfos.Add(new GoogleSkuInfo(sku));
			if (TestAnswersPaid)
			{
				purchases.Add(new GooglePurchase(sku));
			}
		}
		GoogleIABManager.OnQueryInventorySucceeded(purchases, skuInfos);
	}

	// Answers through GoogleIABManager's events: unpaid (purchase failed, Google Play's response 6, an error)
	// unless a test set TestAnswersPaid.
	public static void purchaseProduct(string sku)
	{
		if (!s_Initialized)
			GoogleIABManager.OnPurchaseFailed("Billing is not initialized", 6);
		else if (TestAnswersPaid)
			GoogleIABManager.OnPurchaseSucceeded(new GooglePurchase(sku));
		else
			GoogleIABManager.OnPurchaseFailed("The payment was not made", 6);
	}
}
