/*
 * Cleans up shots that leave this trigger: enemy bullets are handed to setFalse, and player
 * bullets and beams are deactivated rather than destroyed, so pooled objects can be reused.
 */
using UnityEngine;

public class BulletDestroy : MonoBehaviour
{

    //エネミー弾を消去エリアの角より外に出たとき削除する。
    //コルーチンを使わないためオブジェクトの速度などに依存しないメモリー管理が可能となる。
    void OnTriggerExit(Collider c)
    {
        if (c.gameObject.tag == "EnemyBullet")
        {

            if (c.gameObject.GetComponent<EnemyBullet>() != null)
            {
                c.gameObject.GetComponent<EnemyBullet>().setFalse();
            }
        }

        if (c.gameObject.tag == "PlayerBullet" || c.gameObject.tag == "PlayerBeam")
        {
           c.gameObject.SetActive(false);
        }
    }
}
