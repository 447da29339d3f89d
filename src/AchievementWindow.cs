/*
 * Builds a scrollable list of achievement rows under an NGUI grid. FillAchievementList clears any
 * existing rows, creates one prefab per completed id and then one per active id, fills each row's
 * name and description from the global achievement table, and repositions the grid. After a fill,
 * Update sees the cached non-empty row array and starts a short coroutine. That coroutine sets the
 * grid's cell height from the first row's sprite and repositions again, once until Exit clears the
 * flag. Exit also destroys the rows and hides the window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AchievementWindow : MonoBehaviour 
{
    #region Members

    public GameObject m_ComplAchPrefab;

    private Transform _CurrentItemTransform;

    private CompletedAchievement _CurrentComplAch;

    public GameObject m_Grid;
    public UIGrid m_GridScript;

    private CompletedAchievement[] _ShowedAchievements;

    private bool _IsAdjustGridHeight;

    private string _ActiveAchievementImage = "AchievementActive";
    private string _CompletedAchievementImage = "AchievementComplete";

    #endregion

    #region Methods

    public void FillAchievementList(HashSet<int> complAchList, HashSet<int> activeAchList)
    {
        ClearItemGrid();

        //Completed ones
        if (complAchList != null && complAchList.Count > 0)
        {
            // Each id indexes m_AllAchievements directly, so it must be a valid entry there.
            foreach (int complAchId in complAchList)
            {
                _CurrentItemTransform = ((GameObject)Instantiate(m_ComplAchPrefab)).transform;
                _CurrentItemTransform.parent = m_Grid.transform;
                // Rows start at the grid origin; Reposition below lays them out.
                _CurrentItemTransform.localPosition = Vector3.zero;

                _CurrentComplAch = _CurrentItemTransform.GetComponent<CompletedAchievement>();
                _CurrentComplAch.m_ItemName.text = GlobalVariables.m_AllData.m_AchievementData.m_Achievements.m_AllAchievements[complAchId].Name;
                _CurrentComplAch.m_ItemInfo.text = GlobalVariables.m_AllData.m_AchievementData.m_Achievements.m_AllAchievements[complAchId].Description;
                // Completed and active rows use the same prefab and differ only by this sprite
                // name.
                _CurrentComplAch.m_ItemImage.spriteName = _CompletedAchievementImage;
                // Pointing the stretch at the grid makes each row's size follow the grid.
                _CurrentComplAch.m_Strech.container = m_Grid;

                if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.MainMenu)
                {
                    _CurrentComplAch.m_Sprite.pivot = UIWidget.Pivot.Center;
                }
            }

            // Fetched lazily if not assigned in the inspector; repeated for the active list
            // because either branch may run without the other.
            if (m_GridScript == null)
            {
                m_GridScript = m_Grid.GetComponent<UIGrid>();
            }

            m_GridScript.Reposition();
        }

        //Active ones
        if (activeAchList != null && activeAchList.Count > 0)
        {
            foreach (int activeAchId in activeAchList)
            {
                // An id of -1 is skipped rather than looked up.
                if(activeAchId==-1)
                    continue;

                _CurrentItemTransform = ((GameObject)Instantiate(m_ComplAchPrefab)).transform;
                _CurrentItemTransform.parent = m_Grid.transform;
                _CurrentItemTransform.localPosition = Vector3.zero;

                _CurrentComplAch = _CurrentItemTransform.GetComponent<CompletedAchievement>();
                _CurrentComplAch.m_ItemName.text = GlobalVariables.m_AllData.m_AchievementData.m_Achievements.m_AllAchievements[activeAchId].Name;
                _CurrentComplAch.m_ItemInfo.text = GlobalVariables.m_AllData.m_AchievementData.m_Achievements.m_AllAchievements[activeAchId].Description;
                _CurrentComplAch.m_ItemImage.spriteName = _ActiveAchievementImage;
                _CurrentComplAch.m_Strech.container = m_Grid;
            }

            if (m_GridScript == null)
            {
                m_GridScript = m_Grid.GetComponent<UIGrid>();
            }

            m_GridScript.Reposition();
        }

        // A non-empty result here is what lets Update start the height adjustment.
        _ShowedAchievements = m_Grid.GetComponentsInChildren<CompletedAchievement>();
    }

    void Update()
    {
        // The flag limits this to one adjustment per fill until Exit resets it.
        if (_ShowedAchievements != null && _ShowedAchievements.Length > 0 && !_IsAdjustGridHeight)
        {
            StartCoroutine(WaitForAdjustGridHeight());
            _IsAdjustGridHeight = true;
        }
    }

    private IEnumerator WaitForAdjustGridHeight()
    {
        // WaitForSeconds uses scaled time, so this wait would stall while Time.timeScale is 0.
        yield return new WaitForSeconds(0.1f);

        AdjustGridHeight();
    }

    private void AdjustGridHeight()
    {
        // Only the first row is measured, and every cell gets that height; for example, a sprite
        // height of 90 gives a cellHeight of 100.
        m_GridScript.cellHeight = _ShowedAchievements[0].m_Sprite.height+10;
        m_GridScript.Reposition();
    }

    private void ClearItemGrid()
    {
        // The cached row field is reused to find the rows to destroy.
        _ShowedAchievements = m_Grid.GetComponentsInChildren<CompletedAchievement>();
        if (_ShowedAchievements != null && _ShowedAchievements.Length > 0)
        {
            for (int i = 0; i < _ShowedAchievements.Length; i++)
            {
                Destroy(_ShowedAchievements[i].gameObject);
            }
        }
    }

    public void Exit()
    {
        // Clearing the flag lets the next fill trigger a new height adjustment.
        _IsAdjustGridHeight = false;
        ClearItemGrid();
        gameObject.SetActive(false);
    }

    #endregion
}
