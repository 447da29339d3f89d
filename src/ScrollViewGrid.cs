/*
 * When enabled, it resets the scroll view, turns the stretch off and anchors the sprite to this
 * object. After 0.05 seconds it hides the sprite, turns the stretch back on and repositions the
 * grid.
 */
using UnityEngine;
using System.Collections;

public class ScrollViewGrid : MonoBehaviour
{
	public UISprite m_Sprite;
	public UIStretch m_Strech;
	public UIGrid m_Grid;

	void OnEnable()
	{
		transform.GetComponent<UIScrollView>().ResetPosition();

		m_Strech.enabled = false;

		m_Sprite.SetAnchor( gameObject, 0, 20, 0, 20);
		m_Sprite.enabled = true;

		StartCoroutine("RepositionGrid");
	}

	IEnumerator RepositionGrid()
	{
		yield return new WaitForSeconds( 0.05f);

		m_Sprite.enabled = false;
		
		m_Strech.enabled = true;
		m_Grid.Reposition();

		yield break;
	}
}
