/*
 * No fields are set here, so the inherited defaults apply.
 */
using UnityEngine;

public class PotionOfMagic : PotionData
{
	public PotionOfMagic()
	{
	}
}
