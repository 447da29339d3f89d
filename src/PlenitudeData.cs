/*
 * Misc item with an empty constructor, inheriting all MiscItemData buy and sell behaviour.
 */
using UnityEngine;

public class PlenitudeData : MiscItemData
{
	public PlenitudeData()
	{
	}
}
