/*
 * Drives fades by toggling its own enabled state: enabling starts FadeCamera.FadeIn and disabling
 * starts FadeOut, each over time seconds. Static FadeTime and IsFadeIn reach this component on the
 * FadeCamera singleton's object, adding one there if absent. When a fade ends, FadeFinished is
 * sent to the GameController-tagged object, if one exists.
 */
#region

using UnityEngine;

#endregion

[RequireComponent(typeof(FadeCamera))]
public class FadeSwitch : MonoBehaviour
{
    [Range(0, 5)]
    public float time=1;
    private static FadeSwitch Instance
    {
        get
        {
            var component = SingletonMonoBehaviour<FadeCamera>.Instance.GetComponent<FadeSwitch>();
            if (component == null)
            {
                component = SingletonMonoBehaviour<FadeCamera>.Instance.gameObject.AddComponent<FadeSwitch>();
            }
            return component;
        }
    }

    public static float FadeTime
    {
        get { return Instance.time; }
        set { Instance.time = value; }
    }

    public static bool IsFadeIn
    {
        get { return Instance.enabled; }
        set { Instance.enabled = value; }
    }

    /// <summary>
    /// Also runs when an enabled component first loads, so a fade-in starts at once.
    /// </summary>
    void OnEnable()
    {
        GetComponent<FadeCamera>().FadeIn(time, Finished);
    }

    void OnDisable()
    {
        GetComponent<FadeCamera>().FadeOut(time, Finished);
    }

    void Finished()
    {
        GameObject obj = GameObject.FindGameObjectWithTag("GameController");
        if (obj != null)
        {
            obj.SendMessage("FadeFinished", SendMessageOptions.DontRequireReceiver);
        }
    }
}
