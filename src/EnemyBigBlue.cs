/*
 * Runs the base Start first, then loads the blue piece and explosion prefabs.
 */
using UnityEngine;

public class EnemyBigBlue : Big
{
	protected new void Start () {
		base.Start();
		this.piece = Resources.Load("Effect/Piece_bluesmall") as GameObject;
		this.explosion = Resources.Load("Effect/Explosion_bluebig") as GameObject;
	}
}
