/*
 * Debug panel that sends its mask texture to FadeCamera at start. While no fade runs, it shows a
 * button that flips FadeSwitch's direction and a 0–5 second fade-time slider.
 */
#region

using UnityEngine;

#endregion

public class FadeGUI : MonoBehaviour
{
    public Texture maskTexture;

    private void Start()
    {
        SingletonMonoBehaviour<FadeCamera>.Instance.UpdateMaskTexture(maskTexture);
    }

    private void OnGUI()
    {
        if (!SingletonMonoBehaviour<FadeCamera>.Instance.fading)
        {
            if (GUILayout.Button("switch"))
            {
                FadeSwitch.IsFadeIn = !FadeSwitch.IsFadeIn;
            }

            FadeSwitch.FadeTime = GUILayout.HorizontalSlider(FadeSwitch.FadeTime, 0, 5, GUILayout.Width(300));
            GUILayout.Label("fade time:" + FadeSwitch.FadeTime);
        }
    }

    /// <summary>
    /// Can receive the FadeFinished message that FadeSwitch sends to the GameController-tagged
    /// object.
    /// </summary>
    private void FadeFinished()
    {
        Debug.Log("finished");
    }
}
