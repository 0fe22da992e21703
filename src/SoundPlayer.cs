/*
 * Plays sound effects by name through one object that is created lazily, loading each clip from
 * resources on first use and caching it by name.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundPlayer : MonoBehaviour {

    private static SoundPlayer mInstance;

    private AudioSource source;

    private Dictionary<string, AudioClip> audioClips = new Dictionary<string, AudioClip>();

    /// <summary>
    /// Unlike Pool_EnemyBullet, this object is not marked with DontDestroyOnLoad.
    /// </summary>
    public static SoundPlayer Instance
    {
        get {
            if (mInstance == null)
            {
                GameObject go = new GameObject("SoundPlayer");
                mInstance = go.AddComponent<SoundPlayer>();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Plays the clip "SE/" + name over whatever is playing; each clip is loaded once.
    /// </summary>
    public void playSE(string sename)
    {
        if (!audioClips.ContainsKey(sename))
        {
            // A missing clip is cached as null, so later calls for it log again without reloading.
            audioClips.Add(sename, (AudioClip)Resources.Load("SE/" + sename));
        }

        if (audioClips[sename] == null) { Debug.Log("SE Not Found"); return; }

        if (source == null) { source = gameObject.AddComponent<AudioSource>(); }
        source.PlayOneShot(audioClips[sename]);
    }
}
