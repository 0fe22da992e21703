using UnityEngine;

public class EnemySmallGreen : Enemy
{
	/// <summary>
	/// Hides the base Start, so base.Start is called explicitly before the explosion is loaded.
	/// </summary>
	protected new void Start () {
		base.Start();
		this.explosion = Resources.Load("Effect/Explosion_greensmall") as GameObject;
	}
}
