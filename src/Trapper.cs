/*
 * Declares Trapper as an EnemyBase with no behaviour of its own.
 */
using UnityEngine;

public class Trapper : EnemyBase
{
	
}
