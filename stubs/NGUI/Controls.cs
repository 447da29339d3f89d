// Stand-in for NGUI's controls: UIButton (colors and sprites per state, enabled state, onClick), UIToggle and UISlider
// (a value that notifies onChange), and UIInput. A tap reaches them as NGUI's "OnClick" message. Only what src/ calls
// and what the inspector wires (onClick, onChange).
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public GameObject tweenTarget;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);
	public List<EventDelegate> onClick = new List<EventDelegate>();

	public static UIButton current;

	State mState = State.Normal;
	bool mInitDone;
	Color mDefaultColor = Color.white;
	bool mIsEnabled = true;
	string mNormalSprite, mHoverSprite, mPressedSprite, mDisabledSprite;

	// The widget that shows the button's state: on the tween target, or on the button itself.
	UIWidget targetWidget
	{
		get
		{
			GameObject go = (tweenTarget != null) ? tweenTarget : gameObject;
			return go.GetComponent<UIWidget>();
		}
	}

	void Init()
	{
		if (mInitDone) return;
		mInitDone = true;
		UIWidget w = targetWidget;
		if (w != null) mDefaultColor = w.color;
		if (string.IsNullOrEmpty(mNormalSprite) && w is UISprite sprite) mNormalSprite = sprite.spriteName;
	}

	void Awake() { Init(); }

	/// <summary>The normal-state color, taken from the target widget when the button starts.</summary>
	public Color defaultColor
	{
		get { Init(); return mDefaultColor; }
		set { Init(); mDefaultColor = value; }
	}

	/// <summary>A disabled button shows its disabled color and sprite, turns its collider off and ignores taps.</summary>
	public bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = GetComponent<Collider>();
			return mIsEnabled && (col == null || col.enabled);
		}
		set
		{
			if (isEnabled == value) return;
			mIsEnabled = value;
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			SetState(value ? State.Normal : State.Disabled);
		}
	}

	public string normalSprite { get { Init(); return mNormalSprite; } set { Init(); mNormalSprite = value; if (mState == State.Normal) SetSprite(value); } }
	public string hoverSprite { get { return mHoverSprite; } set { mHoverSprite = value; if (mState == State.Hover) SetSprite(value); } }
	public string pressedSprite { get { return mPressedSprite; } set { mPressedSprite = value; if (mState == State.Pressed) SetSprite(value); } }
	public string disabledSprite { get { return mDisabledSprite; } set { mDisabledSprite = value; if (mState == State.Disabled) SetSprite(value); } }

	public State state { get { return mState; } }

	/// <summary>Applies the current state's color to the target widget at once (the game's own addition to NGUI,
	/// used after changing defaultColor/hover so the tabs show their new colors).</summary>
	public void CustomUpdateColor()
	{
		Init();
		UIWidget w = targetWidget;
		if (w == null) return;
		switch (mState)
		{
			case State.Hover: w.color = hover; break;
			case State.Pressed: w.color = pressed; break;
			case State.Disabled: w.color = disabledColor; break;
			default: w.color = mDefaultColor; break;
		}
	}

	void SetState(State state)
	{
		Init();
		mState = state;
		CustomUpdateColor();
		switch (state)
		{
			case State.Hover: SetSprite(string.IsNullOrEmpty(mHoverSprite) ? mNormalSprite : mHoverSprite); break;
			case State.Pressed: SetSprite(string.IsNullOrEmpty(mPressedSprite) ? mNormalSprite : mPressedSprite); break;
			case State.Disabled: SetSprite(string.IsNullOrEmpty(mDisabledSprite) ? mNormalSprite : mDisabledSprite); break;
			default: SetSprite(mNormalSprite); break;
		}
	}

	void SetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return;
		if (targetWidget is UISprite sprite) sprite.spriteName = name;
	}

	// NGUI sends OnClick to the tapped object; an enabled button then runs its onClick list.
	void OnClick()
	{
		if (!isEnabled) return;
		UIButton prev = current;
		current = this;
		EventDelegate.Execute(onClick);
		current = prev;
	}
}

public class UIToggle : MonoBehaviour
{
	public bool startsActive;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	public static UIToggle current;

	bool mIsActive = true;
	bool mStarted;

	void Start()
	{
		// From now on the stored start value is the state, and changes notify.
		if (!mStarted) { mIsActive = startsActive; mStarted = true; }
	}

	/// <summary>Checked state. Before the toggle starts a new value is only stored; afterwards a change runs onChange.</summary>
	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set { Set(value); }
	}

	void Set(bool state)
	{
		if (!mStarted) { mIsActive = state; startsActive = state; return; }
		if (mIsActive == state) return;
		mIsActive = state;
		UIToggle prev = current;
		current = this;
		EventDelegate.Execute(onChange);
		current = prev;
	}

	void OnClick()
	{
		if (enabled) value = !value;
	}
}

public class UISlider : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();

	public static UISlider current;

	float mValue = 1f;

	/// <summary>Position from 0 to 1; a change runs onChange while the slider is active.</summary>
	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			if (!enabled || !gameObject.activeInHierarchy) return;
			UISlider prev = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = prev;
		}
	}
}

/// <summary>A text field; the scripts only hold a reference to it.</summary>
public class UIInput : MonoBehaviour
{
}
