/*
 * Three byte-sized positions relative to the player: front, behind or near.
 */
using UnityEngine;

public enum PlayerAspect : byte
{
	Front,
	Behind,
	Near
}
