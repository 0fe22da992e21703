using UnityEngine;

public class PlayerBullet : MonoBehaviour
{
    public int color;

    //敵か壁に当たったらプールに戻る
    void OnTriggerEnter(Collider c)
    {
        if (c.gameObject.tag == "Enemy" || LayerMask.LayerToName(c.gameObject.layer) == "Wall")
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Speed is 60 units per second along dir, as for the beam.
    /// </summary>
    public void SetVelocity(Vector3 dir)
    {
        GetComponent<Rigidbody>().velocity = dir * 60.0f;
    }
}
