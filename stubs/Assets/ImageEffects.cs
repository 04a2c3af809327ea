// Stand-in for the standard image effects' shared helper: RenderDistortion passes the distortion values to the material and blits.
using UnityEngine;

public class ImageEffects {

	public static void RenderDistortion (Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius) {
		material.SetFloat("angle", angle);
		material.SetVector("center", new Vector4(center.x, center.y, 0f, 0f));
		material.SetVector("radius", new Vector4(radius.x, radius.y, 0f, 0f));
		Graphics.Blit(source, destination, material);
	}
}
