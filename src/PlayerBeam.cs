/*
 * Beam projectile that spawns a particle and disables itself on hitting an Enemy-tagged object in
 * layer Big or Boss, or anything in layer Wall; other enemies do not stop it.
 */
using UnityEngine;

public class PlayerBeam : MonoBehaviour
{
    public GameObject particle;

    //接触時に弾の消去ととパーティクルの出現
    void OnTriggerEnter(Collider c)
    {
        if (c.gameObject.tag == "Enemy")
        {
            if (LayerMask.LayerToName(c.gameObject.layer) == "Big" || LayerMask.LayerToName(c.gameObject.layer) == "Boss")
            {
                Instantiate(particle, transform.position, transform.rotation);
                // Deactivated rather than destroyed, so Pool_playerbullet can hand it out again.
                this.gameObject.SetActive(false);
            }
        }

        if (LayerMask.LayerToName(c.gameObject.layer) == "Wall")
        {
            Instantiate(particle, transform.position, transform.rotation);
            this.gameObject.SetActive(false);
        }
    }

    public void SetVelocity(Vector3 dir)
    {
        // Rebind resets the Animator, because pooled beams are reused. The velocity is the
        // direction scaled to 60.
        GetComponent<Animator>().Rebind();
        GetComponent<Rigidbody>().velocity = dir * 60.0f;
    }
}
