// Stand-in for Prime31's GoogleSkuInfo and GooglePurchase (billing plugin answers); src/ names
// GoogleSkuInfo only as a list's type; a purchase carries the product id that was bought.
public class GoogleSkuInfo
{
}

public class GooglePurchase
{
	public string productId { get; private set; }

	internal GooglePurchase(string productId)
	{
		this.productId = productId;
	}
}
