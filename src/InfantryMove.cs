/*
 * Infantry movement is MoveBase unchanged; Start only calls the base.
 */
using UnityEngine;

public class InfantryMove : MoveBase
{
	public override void Start()
	{
		base.Start();
	}
}
