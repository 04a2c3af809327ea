using UnityEngine;

// Distorts the image around a given point on the screen.
[UnityEngine.ExecuteInEditMode]
[UnityEngine.AddComponentMenu("Image Effects/Displacement/Vortex")]
public class VortexEffect : ImageEffectBase {
	
	// Change the radius to reduce or expand the effect.
	public UnityEngine.Vector2 radius = new UnityEngine.Vector2 (.4f, .4f);
	
	// The angle to distort the image by.
	public float angle = 50.0f;
	
	// The center of the distortion on the screen.
    public UnityEngine.Vector2 center = new UnityEngine.Vector2 (0.5f, 0.5f);

    /// <summary>
    /// Angle, center and radius are read every frame, so changing them at runtime affects the next
    /// rendered image.
    /// </summary>
    private void OnRenderImage (UnityEngine.RenderTexture source, UnityEngine.RenderTexture destination) {
        ImageEffects.RenderDistortion (material, source, destination, angle, center, radius);
    }
}
