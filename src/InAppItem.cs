using UnityEngine;

/// <summary>
/// One pack of the in-app window: its name and info, and the buy button that asks Google billing
/// for the pack's SKU. m_InAppItemType picks the pack; InAppUI handles the answer.
/// </summary>
public class InAppItem : MonoBehaviour
{
	public GlobalVariables.InAppItemType m_InAppItemType;
	public UILabel m_ItemName;
	public UILabel m_ItemInfo;

	private InAppBase Pack
	{
		get { return GlobalVariables.m_AllData.m_InAppItems.m_InAppItems[(int)m_InAppItemType]; }
	}

	public void PrepareUI()
	{
		m_ItemName.text = Pack.m_ItemName;
		m_ItemInfo.text = Pack.GetInfo();
	}

	public void Buy()
	{
		GlobalVariables.m_PurchasingItemId = Pack.m_Sku;
		GoogleIAB.purchaseProduct(Pack.m_Sku);
	}
}
