// Stand-in for NGUI's layout scripts: UIGrid (lays its children out in cells), UIScrollView (ResetPosition) and
// UIStretch (holds its container). Only what src/ calls and the grid's inspector settings.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool sorted = false;
	public bool hideInactive = true;
	public bool repositionNow = false;

	void Start() { Reposition(); }

	void Update()
	{
		if (repositionNow) { repositionNow = false; Reposition(); }
	}

	/// <summary>Places the children (the active ones when hideInactive) cell by cell from the grid's origin:
	/// rightwards then down when Horizontal, downwards then right when Vertical, wrapping after maxPerLine.
	/// Sorted grids go by child name.</summary>
	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

		int x = 0, y = 0;
		foreach (Transform t in list)
		{
			float z = t.localPosition.z;
			t.localPosition = (arrangement == Arrangement.Horizontal)
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	Vector3 mStartPosition;
	bool mStartKnown;

	void Awake() { mStartPosition = transform.localPosition; mStartKnown = true; }

	/// <summary>Scrolls the view back to where its content starts (the position it had when created).</summary>
	public void ResetPosition()
	{
		if (!mStartKnown) Awake();
		transform.localPosition = mStartPosition;
	}
}

/// <summary>Stretches a widget to its container in NGUI; with no stretch style set (as here) it only holds the
/// container, which the scripts read back.</summary>
public class UIStretch : MonoBehaviour
{
	public GameObject container;
}
