// Stand-in for NGUI's widgets: UIRect (anchors), UIWidget, UISprite, UILabel and UIFont. They keep their state
// (color, size, pivot, anchors, sprite name, text and fonts); nothing is drawn. Only what src/ calls.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	/// <summary>One side's anchor: a target, a point on it (0 to 1) and an offset in pixels.</summary>
	public class AnchorPoint
	{
		public Transform target;
		public float relative;
		public int absolute;

		public AnchorPoint() {}
		public AnchorPoint(float relative) { this.relative = relative; }

		public void Set(Transform target, float relative, float absolute)
		{
			this.target = target;
			this.relative = relative;
			this.absolute = (int)System.Math.Floor(absolute + 0.5f);
		}
	}

	public AnchorPoint leftAnchor = new AnchorPoint(0f);
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint(0f);
	public AnchorPoint topAnchor = new AnchorPoint(1f);

	/// <summary>Anchors all four sides to the object's edges with the given pixel offsets.</summary>
	public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
	{
		Transform t = (go != null) ? go.transform : null;
		leftAnchor.Set(t, 0f, left);
		rightAnchor.Set(t, 1f, right);
		bottomAnchor.Set(t, 0f, bottom);
		topAnchor.Set(t, 1f, top);
	}
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	protected Color mColor = Color.white;
	protected Pivot mPivot = Pivot.Center;
	protected int mWidth = 100;
	protected int mHeight = 100;

	public Color color { get { return mColor; } set { mColor = value; } }

	public float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; mColor = c; }
	}

	public Pivot pivot { get { return mPivot; } set { mPivot = value; } }

	/// <summary>Size in pixels; NGUI keeps it at 2 or more.</summary>
	public int width { get { return mWidth; } set { mWidth = System.Math.Max(2, value); } }
	public int height { get { return mHeight; } set { mHeight = System.Math.Max(2, value); } }
}

public class UISprite : UIWidget
{
	string mSpriteName;

	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

	// The game's own NGUI copy gives sprites these two: its width and height in pixels.
	public int XDimension { get { return width; } }
	public int YDimension { get { return height; } }
}

public class UILabel : UIWidget
{
	string mText = "";
	Font mTrueTypeFont;
	UIFont mFont;
	int mFontSize = 16;
	FontStyle mFontStyle = FontStyle.Normal;

	/// <summary>The text shown; null is kept as an empty string, as NGUI does.</summary>
	public string text { get { return mText; } set { mText = value ?? ""; } }

	public Font trueTypeFont { get { return mTrueTypeFont; } set { mTrueTypeFont = value; } }
	public UIFont bitmapFont { get { return mFont; } set { mFont = value; } }
	public int fontSize { get { return mFontSize; } set { mFontSize = Mathf.Clamp(value, 0, 256); } }
	public FontStyle fontStyle { get { return mFontStyle; } set { mFontStyle = value; } }
}

/// <summary>A bitmap font asset; labels only hold a reference to it.</summary>
public class UIFont : MonoBehaviour
{
}
