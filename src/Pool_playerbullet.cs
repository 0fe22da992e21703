/*
 * Pool of player shots, kept as a singleton that persists across scene loads. Awake instantiates
 * one bullet and one beam from Resources, then clones them as inactive children of this object.
 * getBlue and getBeam hand out the first inactive object, place it at the given transform and set
 * its velocity from that transform's up. When every object is active, the request returns without
 * spawning anything.
 */
using UnityEngine;

public class Pool_playerbullet : MonoBehaviour
{
    //前回作成のPoolでは、UNITYサンプルにあるようなCreatPoolの挿入を使用して複数
    //のオブジェクトをプールしていた。singletenの併用中は使えないとのことなので
    //MonoBehaviourを継承する全く同じコードをバレット別に作成しそれそれインスタンスを
    //作成しPoolをシングルトーンで使えるようにしてある。


    //弾用
    private GameObject[] pool_blue;


    //ビーム用
    private GameObject[] pool_beam;


    private static Pool_playerbullet mInstance = null;

    public static Pool_playerbullet Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject("Pool_playerbullet");
                DontDestroyOnLoad(go);
                mInstance = go.AddComponent<Pool_playerbullet>();
            }
            return mInstance;
        }
    }


    void Awake()
    {
        // Awake fills only the first 20 beam slots; the remaining entries stay null, and getBeam
        // skips them.
        pool_blue = new GameObject[180];
        pool_beam = new GameObject[50];

        //弾１
        pool_blue[0] = Instantiate(Resources.Load("PlayerBullet/Bullet_blue")) as GameObject;
        // color is set on the template before cloning, so every clone copies the value 0.
        pool_blue[0].GetComponent<PlayerBullet>().color = 0;
        pool_blue[0].transform.parent = transform;
        pool_blue[0].SetActive(false);

        //弾ビーム
        pool_beam[0] = Instantiate(Resources.Load("PlayerBullet/PlayerBeam")) as GameObject;
        //NGUIの特性で生成時に親を指定しないと描画位置がずれる。
        pool_beam[0].transform.parent = transform;
        pool_beam[0].SetActive(false);

        //Instantiateでオブジェクトを複製するときのコピーのオブジェクト名は
        //親オブジェクト名＋（Clone）になる。タグはそのままコピーされる。
        for (int i = 1; i < 180; i++)
        {
            // Each clone copies the inactive template, so it also starts inactive and is free for
            // getBlue; 180 bullets in all.
            pool_blue[i] = (GameObject)Instantiate(pool_blue[0]);
            pool_blue[i].transform.parent = transform;
        }

        for (int i = 1; i < 20; i++)
        {
            pool_beam[i] = (GameObject)Instantiate(pool_beam[0]);
            pool_beam[i].transform.parent = transform;
        }  
    }

    //それぞれ抜き出し用関数を作成する。
    public void getBlue(Transform tr)
    {
        // Linear scan from index 0, so the cost grows with the number of active bullets.
        foreach (GameObject obj in pool_blue)
        {
            if (obj.activeInHierarchy == false)
            {
                obj.transform.position = tr.position;
                obj.transform.rotation = tr.rotation;

                obj.SetActive(true);

                obj.GetComponent<PlayerBullet>().SetVelocity(tr.up);

                return;
            }
        }
    }

    public void getBeam(Transform tr)
    {
        foreach (GameObject obj in pool_beam)
        {
            if (obj != null && obj.activeInHierarchy == false)
            {
                // Beams spawn 2 units above the transform along world y, not along its up
                // direction.
                obj.transform.position = tr.position + new Vector3(0, 2, 0);
                obj.transform.rotation = tr.rotation;

                obj.SetActive(true);

                obj.GetComponent<PlayerBeam>().SetVelocity(tr.up);

                return;
            }
        }
    }
}
