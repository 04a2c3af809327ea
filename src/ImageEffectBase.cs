// http://unity3d.com/support/documentation/ScriptReference/MonoBehaviour.OnRenderImage.html
using UnityEngine;

[@RequireComponent(typeof(Camera))]
[@AddComponentMenu("")]
public class ImageEffectBase : MonoBehaviour {

    public Shader shader;
    private Material m_Material;

    virtual protected void Start() {
        // Disable if we don't support image effects
        if (!SystemInfo.supportsImageEffects) {
            enabled = false;
            return;
        }

        // Disable the image effect if the shader can't
        // run on the users graphics card
        if (!shader || !shader.isSupported)
            enabled = false;
    }
    protected Material material {
        get {
            // The material is built on first use from the shader and is hidden and never saved
            // with the scene.
            if (m_Material == null) {
                m_Material = new Material(shader);
                m_Material.hideFlags = HideFlags.HideAndDontSave;
            }
            return m_Material;
        }
    }

    virtual protected void OnDisable() {
        // A destroyed material compares equal to null in Unity, so the getter builds a new one
        // after re-enabling.
        if (m_Material) {
            DestroyImmediate(m_Material);
        }
    }

}
