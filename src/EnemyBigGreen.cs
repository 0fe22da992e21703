/*
 * Runs the base Start, then loads the green piece and explosion prefabs from Resources.
 */
using UnityEngine;

public class EnemyBigGreen : Big
{
	protected new void Start () {
		base.Start();

		this.piece = Resources.Load("Effect/Piece_greensmall") as GameObject;
		this.explosion = Resources.Load("Effect/Explosion_greenbig") as GameObject;
	}

}
