/*
 * Cleans up objects that leave this trigger. Enemy bullets, player bullets and beams are disabled
 * for reuse, while objects tagged PlayerCyclon, PlayerMeteor, PlayerWave or Enemy are destroyed.
 */
using UnityEngine;

public class DestroyArea : MonoBehaviour
{

    //エネミー弾を消去エリアの角より外に出たとき削除する。
    //コルーチンを使わないためオブジェクトの速度などに依存しないメモリー管理が可能となる。
    void OnTriggerExit(Collider c)
    {
        string s = c.gameObject.tag;

        if (s == "EnemyBullet")
        {

            if (c.gameObject.GetComponent<EnemyBullet>() != null)
            {
                c.gameObject.GetComponent<EnemyBullet>().setFalse();
            }
        }

        if (s == "PlayerBullet" || s == "PlayerBeam")
        {
            c.gameObject.SetActive(false);
        }

       else if(s == "PlayerCyclon" || s == "PlayerMeteor" || s == "PlayerWave" || s == "Enemy")
        {
            // These objects are not pooled, so they are destroyed instead of deactivated.
            Destroy(c.gameObject);
        }
    }
}
