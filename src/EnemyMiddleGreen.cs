using UnityEngine;

public class EnemyMiddleGreen : Enemy
{
	/// <summary>
	/// Hides the base Start, so base.Start is called explicitly before the explosion is loaded.
	/// </summary>
	protected new void Start () {
		base.Start();
		this.explosion = Resources.Load("Effect/Explosion_greenmiddle") as GameObject;
	}
}
