/*
 * StartTile is zero, then each theme has four tiles and two tiles named with a neighboring theme.
 */
using UnityEngine;

public enum TileTypes : byte
{
	StartTile,

	Forest1,
	Forest2,
	Forest3,
	Forest4,
	ForestCliff,
	CliffForest,

	Cliff1,
	Cliff2,
	Cliff3,
	Cliff4,
	CliffVillage,
	VillageCliff,

	Village1,
	Village2,
	Village3,
	Village4,
	VillageForest,
	ForestVillage
}
