/*
 * Potion subtype whose empty constructor leaves name, price and type at defaults.
 */
using UnityEngine;

public class PotionOfFireMass : PotionData
{
	public PotionOfFireMass()
	{
	}
}
