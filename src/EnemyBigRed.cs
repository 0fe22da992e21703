/*
 * Runs the base Start first, then loads the red piece and explosion prefabs from Resources.
 */
using UnityEngine;

public class EnemyBigRed : Big
{
	protected new void Start () {
		base.Start();
		
		this.piece = Resources.Load("Effect/Piece_redsmall") as GameObject;
		this.explosion = Resources.Load("Effect/Explosion_redbig") as GameObject;
	}

}
