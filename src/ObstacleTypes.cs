/*
 * Nine byte-sized obstacle layouts, numbered 0 to 8 in listed order.
 */
using UnityEngine;

public enum ObstacleTypes : byte
{
	HorizontalLong1, 
	HorizontalLong2,
	HorizontalShort1,
	HorizontalShort2,
	VerticalLong,
	VerticleShort,
	LongShort,
	ShortLong,
	ShortShortShort
}
