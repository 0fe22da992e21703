using UnityEngine;

//ボスの基本クラス　大型敵と同じく死ぬ
public class Boss : Big
{
	/// <summary>
	/// The boss's explosion is the prefab that holds BossExplosion.
	/// </summary>
	protected new void Start () {
		base.Start();
		this.explosion = Resources.Load("Effect/Explosion_boss") as GameObject;
	}
}
