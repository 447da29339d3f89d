/*
 * Holds inspector references to one achievement row's widgets, which AchievementWindow fills in
 * and lays out.
 */
using UnityEngine;

public class CompletedAchievement : MonoBehaviour 
{
    #region Members

    public UISprite m_Sprite;
    public UIStretch m_Strech;

    public UILabel m_ItemName;
    public UILabel m_ItemInfo;
    public UISprite m_ItemImage;

    #endregion
}
