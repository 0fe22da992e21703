/*
 * When this object is destroyed, it respawns the player at (0,-4,0) if life is zero or more, and
 * otherwise calls init on the game-over GUI.
 */
using UnityEngine;

public class PlayerExplosion : MonoBehaviour {

    void OnDestroy()
    {
        if (GameManager.Instance.life >= 0)
        {
            Instantiate(Resources.Load("PlayerBullet/Player"), new Vector3(0,-4,0), Quaternion.identity);
        }
        else
        {
            FindObjectOfType<gameoverGUI>().init();
        }
    }
}
