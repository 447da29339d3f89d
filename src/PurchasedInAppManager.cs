/*
 * A persistent watcher that survives scene loads and reacts to global flags each frame. When
 * another component sets the saving-retry flag, it waits 12 seconds of real time and calls the
 * third save once. After the FPS check is done and the game reaches the main menu, it runs a
 * single reclaim pass after 2 seconds. That pass regrants in-app items either from loaded purchase
 * counts or from PlayerPrefs counters.
 */
using UnityEngine;
using System.Collections;

public class PurchasedInAppManager : MonoBehaviour 
{
	private bool _WasPurchasedInAppChecked;
	private float _WaitTimeForReclaiming = 2f;
	private float _WaitTimeForSaving =12f;
	private float _RetryStartingTime;
	private float _CurrentTime;
	private bool _RetryingStart;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	// Update is called once per frame
	void Update () 
	{
		// The global flag is consumed immediately, so each request starts one timer.
		// realtimeSinceStartup ignores the time scale.
		if(GlobalVariables.m_IsDataThreeSavingRetry)
		{
			GlobalVariables.m_IsDataThreeSavingRetry = false;
			_RetryingStart = true;
			_RetryStartingTime = Time.realtimeSinceStartup;
		}

		if(_RetryingStart)
		{
			if(Time.realtimeSinceStartup - _RetryStartingTime > _WaitTimeForSaving)
			{
				RetrySave();
			}
		}

		if(GlobalVariables.m_WasFPSChecked)
		{
			if(!_WasPurchasedInAppChecked)
			{
				if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.MainMenu)
				{
					_WasPurchasedInAppChecked = true;
					// The checked flag is set before starting, so the coroutine runs only once in
					// this object's lifetime.
					StartCoroutine("CheckPurchasedInApp");
				}
			}
		}
	}

	private void RetrySave()
	{
		_RetryingStart = false;
		DataManager.SaveTheSavedDataThree();
	}

	IEnumerator CheckPurchasedInApp()
	{
		yield return new WaitForSeconds(_WaitTimeForReclaiming);

		if(GlobalVariables.m_PurchasedItemCountsLoaded && GlobalVariables.m_IsReclaimPurchasedItems)
		{
			ReclaimPurchasedInAppItems();
		}
		else if(DataManager.m_SavedDataOneLoaded)
		{	
			ReclaimLastPurchasedItems();
		}
		else if(DataManager.m_SavedDataLoaded)
		{
			DataManager.m_SavedDataLoaded = false;
			// Keys are the item index plus 10 as a string, so index 0 uses key "10". Existing
			// counters are zeroed before the first two saves are written.
			for(int i = 0; i < GlobalVariables.m_PurchasedItemCounts.Length; i++)
			{
				if(PlayerPrefs.HasKey((i+10).ToString()))
				{
					PlayerPrefs.SetInt((i+10).ToString(),0);
				}
			}
			DataManager.SaveTheSavedDataOne();
			DataManager.SaveTheSavedDataTwo();
		}
	}

	private void ReclaimLastPurchasedItems()
	{
		for(int i = 0; i < GlobalVariables.m_PurchasedItemCounts.Length; i++)
		{
			if(PlayerPrefs.HasKey((i+10).ToString()))
			{
				// Buy runs once per stored count. The counter is then zeroed so that a later pass
				// does not grant the same items again.
				for(int j = 0; j < PlayerPrefs.GetInt((i+10).ToString()); j++)
				{
					GlobalVariables.m_AllData.m_InAppItems.m_InAppItems[i].Buy();
				}
				PlayerPrefs.SetInt((i+10).ToString(),0);
			}
			
		}
		DataManager.m_SavedDataOneLoaded = false;
		DataManager.Save();
		DataManager.SaveTheSavedDataOne();
		DataManager.SaveTheSavedDataTwo();
	}

	private void ReclaimPurchasedInAppItems()
	{
        for(int i = 0; i < GlobalVariables.m_PurchasedItemCounts.Length; i++)
        {
            if(GlobalVariables.m_PurchasedItemCounts[i] > 0)
			{
				for(int j = 0; j < GlobalVariables.m_PurchasedItemCounts[i]; j++)
				{
                    GlobalVariables.m_AllData.m_InAppItems.m_InAppItems[i].Buy();
				}
            }
        }
		DataManager.Save();
		GlobalVariables.m_IsReclaimPurchasedItems = false;
	}
}
