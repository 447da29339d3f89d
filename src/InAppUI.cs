using UnityEngine;

/// <summary>
/// The in-app window (MainWindow.m_InAppUIGO): one InAppItem per pack of AllData.m_InAppItems. A
/// pack's buy button asks Google billing for the pack's SKU; the answer comes back through
/// GoogleIABManager's events. A paid purchase credits the pack (InAppBase.Buy) and counts it for
/// PurchasedInAppManager; a failed or canceled one opens the matching alert and credits nothing.
/// </summary>
public class InAppUI : MonoBehaviour
{
	/// <summary>
	/// Google billing's response code for a purchase the player backed out of.
	/// </summary>
	private const int UserCanceledResponse = -1005;

	/// <summary>
	/// The menu's main window, shown again on Exit. Null in the game scene, where the exit button
	/// also calls MenuUI.InAppUIClose to bring back the resurrect buttons.
	/// </summary>
	public GameObject m_MainUIGO;
	public InAppItem[] m_Items;

	void OnEnable()
	{
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		foreach (InAppItem item in m_Items)
			item.PrepareUI();
	}

	void OnDisable()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
	}

	public void Exit()
	{
		gameObject.SetActive(false);
		if (m_MainUIGO != null)
			m_MainUIGO.SetActive(true);
	}

	/// <summary>
	/// The counters are what PurchasedInAppManager re-credits from after a lost save: "i" holds all
	/// purchases of pack i, "i+10" those made since the last SavedDataOne snapshot. The purchase is
	/// saved at once, past the save throttle, so the paid pack cannot be lost.
	/// </summary>
	private void purchaseSucceededEvent(GooglePurchase purchase)
	{
		InAppBase[] packs = GlobalVariables.m_AllData.m_InAppItems.m_InAppItems;
		for (int i = 0; i < packs.Length; i++)
		{
			if (packs[i].m_Sku != purchase.productId)
				continue;

			packs[i].Buy();
			GlobalVariables.m_PurchasedItemCounts[i]++;
			PlayerPrefs.SetInt(i.ToString(), GlobalVariables.m_PurchasedItemCounts[i]);
			PlayerPrefs.SetInt((i + 10).ToString(), PlayerPrefs.GetInt((i + 10).ToString(), 0) + 1);
			DataManager.SaveTheSavedDataThree();
			GlobalVariables.m_CanSave = true;
			DataManager.Save();
			ShowAlert(AlertTypes.InAppSucceeded, packs[i].GetInfo());
		}
		GlobalVariables.m_PurchasingItemId = null;
	}

	private void purchaseFailedEvent(string error, int response)
	{
		GlobalVariables.m_PurchasingItemId = null;
		ShowAlert(response == UserCanceledResponse ? AlertTypes.InAppCanceled : AlertTypes.InAppFailed, error);
	}

	private void ShowAlert(AlertTypes type, string message)
	{
		AlertUI.Instance.m_AlertType = type;
		AlertUI.Instance.m_ErrorMessage = message;
		AlertUI.Instance.gameObject.SetActive(true);
	}
}
