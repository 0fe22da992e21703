/*
 * While the parent Player's flagAction is set, each enemy bullet entering this trigger raises the
 * combo and adds 500 score. On the next Update, a sound plays and a point effect spawns near the
 * player.
 */
using UnityEngine;

public class PlayerActionCollider : MonoBehaviour {

    private Player player;

    private bool flg;

    private UnityEngine.Object point;

    private SoundPlayer se;

    private GameManager manager;

    void Start () {

        player = transform.parent.GetComponent<Player>();
        point = Resources.Load("PlayerBullet/pointGUI");

        se = SoundPlayer.Instance;

        manager = GameManager.Instance;
	}

	void Update () {
        // Several hits in one frame set the flag only once, so each hit still scores but only one
        // sound and one effect appear.
        if (flg)
        {
            se.playSE("score");

            // The effect is placed at a random offset of up to 2 units in x and y.
            Vector3 v = transform.position + new Vector3(Random.Range(-2.0f, 2.0f), Random.Range(-2.0f, 2f), 0);
            Instantiate(point, v, Quaternion.identity);
            flg = false;    

        }
	}

    void OnTriggerEnter(Collider c)
    {
        if (player == null)
        {
            return;
        }

        if (player.flagAction)
        {
            if (c.gameObject.tag == "EnemyBullet")
            {
                flg = true;

                manager.combo++;

                manager.addScore(500);

            }
        }
    }
}
