// This effect converts the rendered scene into a grayscale image.  Optionally, the
// effect can use a custom ramp texture for the conversion.
[UnityEngine.AddComponentMenu("Image Effects/Color Adjustments/Grayscale")]
[UnityEngine.ExecuteInEditMode]
public class GrayscaleEffect : ImageEffectBase {
	
	
	
	public UnityEngine.Texture textureRamp;
	public float rampOffset;

	/// <summary>
	/// Ramp texture and offset are pushed to the material every frame, so inspector edits show at
	/// once.
	/// </summary>
	private void OnRenderImage (UnityEngine.RenderTexture source, UnityEngine.RenderTexture destination) {
		material.SetTexture ("_RampTex", textureRamp);
		material.SetFloat ("_RampOffset", rampOffset);
        UnityEngine.Graphics.Blit (source, destination, material);
    }
}
