/*
 * Plays looping background music through a singleton created on first use. Awake fills a fixed
 * table that maps each key to a resource name under "BGM/" and a start volume. playBGM looks up
 * the key, loads and caches the clip, then plays it on one AudioSource attached to the scene
 * object named "BGMPlayer". The fade overloads only set flags, a timer and a duration, and Update
 * ramps the volume each frame. Every play and fade shares that one source and the info of the last
 * track played.
 */
using UnityEngine;
using System.Collections.Generic;

public class BGMPlayer : MonoBehaviour {

    /// <summary>
    /// Set only by the Instance getter.
    /// </summary>
    private static BGMPlayer mInstance;

    private GameObject obj;
    private AudioSource source;
    private bool flag_fadein;
    private bool flag_fadeout;
    /// <summary>
    /// Seconds elapsed in the current fade, shared by fade-in and fade-out, so starting either one
    /// resets it to zero.
    /// </summary>
    private float time;
    private float time_fadein;
    private float time_fadeout;
    /// <summary>
    /// Entry of the most recently played track; Update reads its initVolume, so a fade-out scales
    /// down from that track's start volume.
    /// </summary>
    private AudioClipInfo info;

    private class AudioClipInfo
    {

        public string resourcename;
        public string name;
        public AudioClip clip;
        /// <summary>
        /// Volume a plain play starts at and a fade-in climbs to; every entry in Awake uses 0.2.
        /// </summary>
        public float initVolume = 1.0f;

        public AudioClipInfo(string resourcename, string bgmname, float initvolume) {

            this.resourcename = resourcename;
            this.name = bgmname;

            this.initVolume = initvolume;
        }
    }

    /// <summary>
    /// Keyed by the name callers pass to playBGM. Dictionary.Add throws on a duplicate key, so each
    /// key in Awake must be unique.
    /// </summary>
    private Dictionary<string, AudioClipInfo> audioClips = new Dictionary<string, AudioClipInfo>();

    public static BGMPlayer Instance
    {
        get {
            // Creates the host object named "BGMPlayer"; playBGM later finds it by that name to
            // attach the AudioSource.
            if (mInstance == null)
            {
                GameObject go = new GameObject("BGMPlayer");
                mInstance = go.AddComponent<BGMPlayer>();
                
            }
            return mInstance;
        }
    }

    public void Awake() {
        audioClips.Add("stage1bgm", new AudioClipInfo("Future_City", "stage1bgm", 0.2f));
        audioClips.Add("stage2bgm", new AudioClipInfo("My_Seventh_World_", "stage2bgm", 0.2f));
        audioClips.Add("stage3bgm", new AudioClipInfo("Run_through_the_rainbow", "stage3bgm", 0.2f));
        audioClips.Add("stage1boss", new AudioClipInfo("ゴッドロード", "stage1boss", 0.2f));
        audioClips.Add("titlebgm", new AudioClipInfo("Magical_Sky", "titlebgm", 0.2f));
        audioClips.Add("selectbgm", new AudioClipInfo("Ne-ネオンサイン", "selectbgm", 0.2f));
        audioClips.Add("endrollbgm", new AudioClipInfo("HAL_Says_Goodbye_to_Astronaut", "endrollbgm", 0.2f));
    }
	
    public bool playBGM(string bgmname) {

        if (!audioClips.ContainsKey(bgmname)) {  Debug.Log("not contain"); return false; }

        info = audioClips[bgmname];

        // A clip is loaded on the first successful play and cached in the entry, so replaying a
        // track skips Resources.Load.
        if (info.clip == null)
        {
            info.clip = (AudioClip)Resources.Load("BGM/" + info.resourcename);
        }

        if (info.clip == null) { Debug.Log("BGM Not Found"); }
        else
        {
            obj = GameObject.Find("BGMPlayer");

            if (obj != null)
            {
                // One AudioSource is reused for every track; a new play replaces its clip and
                // cancels any running fade.
                if (source == null) { source = obj.AddComponent<AudioSource>(); }
                flag_fadein = false; flag_fadeout = false;
                source.clip = info.clip;
                source.volume = info.initVolume;
                source.loop = true;
                source.Play();
                return true;
            }

            Debug.LogWarning("null obj");
        }
        // Reached when the clip cannot be loaded or the host object is not found.
        Debug.LogWarning("had play");
        return false;
    }

    public bool playBGM(string bgmname, float fadein_time)
    {
        if (!audioClips.ContainsKey(bgmname)) { Debug.Log("not contain"); return false; }

        info = audioClips[bgmname];

        if (info.clip == null)
        {
            info.clip = (AudioClip)Resources.Load("BGM/" + info.resourcename);
        }
        if (info.clip == null) { Debug.Log("BGM Not Found"); }
        else
        {
            obj = GameObject.Find("BGMPlayer");
            if (obj != null)
            {
                // A fade-in ends any fade-out still running, so the new track is not stopped.
                flag_fadein = true; flag_fadeout = false; time = 0; time_fadein = fadein_time;
                if (source == null) { source = obj.AddComponent<AudioSource>(); }
                source.clip = info.clip;
                // Starts silent; Update raises the volume to initVolume over fadein_time seconds.
                source.volume = 0;
                source.loop = true;
                source.Play();
                return true;
            }

            Debug.LogWarning("null obj");
        }
        Debug.LogWarning("had play");
        return false;
    }

    public bool stopBGM() {
        if (source != null) { source.Stop(); return true; }
        return false;
    }

    public bool stopBGM(float fadeout_time)
    {
        // The current track keeps playing until Update stops it after fadeout_time seconds.
        if(source != null) { flag_fadein = false; flag_fadeout = true; time_fadeout = fadeout_time; time = 0; return true; }
        return false;
    }

    public void Update() {
        if (flag_fadein)
        {
            // The timer is clamped so the last step hits the target exactly. With fadein_time 2
            // and initVolume 0.2, time 1 gives volume 0.1; once time passes 2 it is held at 2,
            // giving 0.2, and the fade ends.
            if (time > time_fadein) { time = time_fadein;
                flag_fadein = false; }
            source.volume = time / time_fadein * info.initVolume;
            time+=Time.deltaTime;
        } else if(flag_fadeout)
        {
            // Once time passes the duration, the source stops and the volume is set to 0. Halfway
            // through the fade the volume is 0.1 when initVolume is 0.2.
            if(time > time_fadeout) { time = time_fadeout;
                source.Stop(); flag_fadeout = false; }
            source.volume = info.initVolume - time / time_fadeout *info.initVolume;
            time += Time.deltaTime;
        }
    }
}
