// Stand-in for Prime31's GoogleIAB (Google Play in-app billing plugin); only what src/ calls.
// No network, no store: a purchase is never paid, unless a test sets TestAnswersPaid.
public static class GoogleIAB
{
	// For tests only: when true the store answers that every bought product is paid.
	// Default false; nothing in src/ or host/ may set it.
	public static bool TestAnswersPaid;

	private static bool s_Initialized;

	public static void init(string publicKey)
	{
		s_Initialized = true;
	}

	// The plugin answers through GoogleIABManager's inventory events, which nothing in src/ listens to, so there is
	// nothing to answer here; the store holds no purchases.
	public static void queryInventory(string[] skus)
	{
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
