// Stand-in for Prime31's GoogleSkuInfo and GooglePurchase (billing plugin answers); src/ names
// GoogleSkuInfo only; both carry just the product id that was asked for.
public class GoogleSkuInfo
{
	public string productId { get; private set; }

	internal GoogleSkuInfo(string productId)
	{
		this.productId = productId;
	}
}

public class GooglePurchase
{
	public string productId { get; private set; }

	internal GooglePurchase(string productId)
	{
		this.productId = productId;
	}
}
