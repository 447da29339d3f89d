/*
 * Every frame, picks the spell the runner has taken, or else the selected spell. It tints the mana
 * bar, the menu's stored mana color and the color tween's start color by spell type, swaps the
 * sphere sprite, and sets the bar to the runner's mana fraction. When the bar reaches full, a
 * ping-pong color tween starts; WaitForStop stops it and plays it back three seconds later.
 */
using UnityEngine;
using System.Collections;

public class ManaBar : MonoBehaviour {
    public ProgressBar m_PB;
    private float _ProgressValue;
    public TweenColor m_TWC;
    private bool _AnimationPlaying;
    public UISprite m_SpellImage;
    private SpellData _SpellData;
    /// <summary>
    /// Sprite names indexed by spell type, in the same order as m_SpellColors.
    /// </summary>
    private string[] _SpellImageNames = new string[]{
        "ManaBarSphere_Shield","ManaBarSphere_Heal","ManaBarSphere_Fire","ManaBarSphere_Freeze","ManaBarSphere_Lightning"
    };
    public Color[] m_SpellColors;
    public Color m_CurrentSpellColor;
    public UISprite m_ManabarSprite;
    public MenuUI m_MenuUI;
    void Update(){
        if(GlobalVariables.m_Runner.m_TakenSpellData != null){
            _SpellData = GlobalVariables.m_Runner.m_TakenSpellData;
        }else{
            _SpellData = GlobalVariables.m_SelectedSpellData;
        } 

        // The spell type's enum value indexes both m_SpellColors and _SpellImageNames, so both
        // arrays must follow the enum's order and be at least as long.
        m_CurrentSpellColor = m_SpellColors[(int)_SpellData.m_SpellType];

        m_ManabarSprite.color = m_CurrentSpellColor;
        m_MenuUI.m_ManaColor = m_CurrentSpellColor;
        m_TWC.from = m_CurrentSpellColor;
        if(_SpellData.m_SpellType.ToString() != m_SpellImage.spriteName){
            m_SpellImage.spriteName = _SpellImageNames[(int)_SpellData.m_SpellType];
        }

        // InverseLerp clamps to 0..1. For example, 30 mana of a 120 maximum gives 0.25, and any
        // mana at or above the maximum gives 1.
        _ProgressValue = Mathf.InverseLerp(0f,GlobalVariables.m_Runner.m_RunnerMaxMana,GlobalVariables.m_Runner.Mana);
        m_PB.SetProgress(_ProgressValue);
        // The pulse is re-armed only after mana drops below full, so a full bar starts the tween
        // once instead of on every frame.
        if(_ProgressValue < 1f){
            _AnimationPlaying = false;
        }
        if(_ProgressValue >= 1f && !_AnimationPlaying){
            _AnimationPlaying = true;
            m_TWC.style = UITweener.Style.PingPong;
            m_TWC.enabled = true;
            StartCoroutine("WaitForStop");                                             
        }

    
    }
    IEnumerator WaitForStop(){
        yield return new WaitForSeconds(3f);
        Reverse();           
    }
    /// <summary>
    /// Disabling the tween and switching it to Once before PlayReverse ends the ping-pong and runs
    /// the color back a single time.
    /// </summary>
    public void Reverse()
	{        
        m_TWC.enabled = false;        
        m_TWC.style = UITweener.Style.Once;        
        m_TWC.PlayReverse();
	}
}
