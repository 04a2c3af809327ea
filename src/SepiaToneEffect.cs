using UnityEngine;

// Does what it says: applies a sepia tone color effect to the image.
[UnityEngine.AddComponentMenu("Image Effects/Color Adjustments/Sepia Tone")]
[UnityEngine.ExecuteInEditMode]
public class SepiaToneEffect : ImageEffectBase {
    

    /// <summary>
    /// The shader alone does the toning; no parameters are passed to the material.
    /// </summary>
    private void OnRenderImage (UnityEngine.RenderTexture source, UnityEngine.RenderTexture destination) {        
        UnityEngine.Graphics.Blit (source, destination, material);
    }
}
