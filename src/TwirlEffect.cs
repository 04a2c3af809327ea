// Twirls the screen along some axis.
[UnityEngine.ExecuteInEditMode]
[UnityEngine.AddComponentMenu("Image Effects/Displacement/Twirl")]
public class TwirlEffect : ImageEffectBase {

    public UnityEngine.Vector2 radius = new UnityEngine.Vector2 (0.3f, 0.3f);
    public float angle = 50.0f;
    public UnityEngine.Vector2 center = new UnityEngine.Vector2 (0.5f, 0.5f);
        

    private void OnRenderImage (UnityEngine.RenderTexture source, UnityEngine.RenderTexture destination) {
        // Reads the current angle, center and radius fields on every rendered frame, so changes
        // made in the inspector show on the next frame.
        ImageEffects.RenderDistortion (material, source, destination, angle, center, radius);        
    }
}
