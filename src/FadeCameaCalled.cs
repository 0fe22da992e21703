/*
 * Pushes any assigned textures into the shared FadeCamera, fades in over fadeoutTime seconds, then
 * removes itself. On teardown it drops its texture references and unloads unused assets.
 */
#region

using UnityEngine;
using System;

#endregion

public class FadeCameaCalled : MonoBehaviour
{
    public Texture2D texture;
    public Texture2D maskTexture;

    [Range(1, 5)]
    public float fadeoutTime = 1;

    private void Start()
    {
        var instance = SingletonMonoBehaviour<FadeCamera>.Instance;
        if (texture != null)
        {
            instance.UpdateTexture(texture);
        }

        if (maskTexture != null)
        {
            instance.UpdateMaskTexture(maskTexture);
        }

        // Destroy(this) removes only this component, not its GameObject.
        SingletonMonoBehaviour<FadeCamera>.Instance.FadeIn(this.fadeoutTime, () => Destroy(this));
    }

    void OnDestroy()
    {
        texture = null;
        maskTexture = null;
        Resources.UnloadUnusedAssets();
    }
}
