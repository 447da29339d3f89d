/*
 * Makes the label's dynamic font render a fixed set of letters, digits and punctuation at the
 * label's size and style in Start. On the first Update it shows that text and plays the scale
 * tween in reverse once; the next Update disables the component.
 */
using UnityEngine;

public class RequestChars : MonoBehaviour {
    public UILabel m_Label;
    private Font _Font;
    private int _Size;
    private FontStyle _Style;
    string text = "abcdefghijklmnopqrstuvwxyz. ABCDEFGHIJKLMNOPQRSTUVWXYZ - 0123456789!";
    public TweenScale m_TWS;
    private bool _ShowAllLetters;
    public bool m_StandAlone;
    void Start()
	{	
        Debug.Log("ReqChar_Start");
		// Get the label's font settings
		_Font = m_Label.trueTypeFont;
		_Size = m_Label.fontSize;
		_Style = m_Label.fontStyle;
		
		// Make sure the label creates all characters needed
		if (_Font != null) 
		{
			_Font.RequestCharactersInTexture(text, _Size, _Style);
		}
        
        
	}
    void Update(){
         Debug.Log("ReqChar_Update");
        // The flag makes the text and tween step run on a single frame, and the following frame
        // switches the component off.
        if(!_ShowAllLetters){
            m_Label.text = text;
            _ShowAllLetters = true;
            m_TWS.style = UITweener.Style.Once;
            m_TWS.ResetToBeginning();
            m_TWS.PlayReverse();
            
        }else{
            this.enabled = false;
        }
    }
}
