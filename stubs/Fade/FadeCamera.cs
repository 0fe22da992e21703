// Stand-in for the screen-fade asset's camera, which is not in the repository: a small working
// replacement with only the members that the scripts call. The cover is not drawn; its amount is kept.
using System;
using System.Collections;
using UnityEngine;

public class FadeCamera : SingletonMonoBehaviour<FadeCamera>
{
    public bool fading;

    /// <summary>How much of the screen the cover hides: 0 clear, 1 covered.</summary>
    public float cover;

    Texture mask;
    Texture2D texture;

    void Awake()
    {
        // One camera serves across level loads, so a fade-out, a load and a fade-in act on it.
        DontDestroyOnLoad(gameObject);
    }

    public void UpdateMaskTexture(Texture texture) { mask = texture; }

    public void UpdateTexture(Texture2D texture) { this.texture = texture; }

    public void FadeIn(float time, Action action) { Fade(1f, 0f, time, action); }

    public void FadeOut(float time, Action action) { Fade(0f, 1f, time, action); }

    void Fade(float from, float to, float time, Action action)
    {
        StopAllCoroutines();
        StartCoroutine(Fading(from, to, time, action));
    }

    IEnumerator Fading(float from, float to, float time, Action action)
    {
        fading = true;
        for (float t = 0f; t < time; t += Time.deltaTime)
        {
            cover = from + (to - from) * t / time;
            yield return null;
        }
        cover = to;
        fading = false;
        action?.Invoke();
    }
}
