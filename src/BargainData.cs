/// <summary>
/// A misc item type with no behaviour beyond MiscItemData's.
/// </summary>
public class BargainData : MiscItemData
{
	public BargainData () { }
}
