// Stand-in for the standard image effects' shared helper: RenderDistortion passes the distortion values to the material and blits.
using UnityEngine;

public class ImageEffects {

	public static void RenderDistortion (Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius) {
		// A rotation about Z by angle, for the twirl shader.
		float cos = Mathf.Cos(angle * Mathf.Deg2Rad);
		float sin = Mathf.Sin(angle * Mathf.Deg2Rad);
		Matrix4x4 rotationMatrix = Matrix4x4.identity;
		rotationMatrix.m00 = cos;
		rotationMatrix.m01 = -sin;
		rotationMatrix.m10 = sin;
		rotationMatrix.m11 = cos;
		material.SetMatrix("_RotationMatrix", rotationMatrix);
		material.SetVector("_CenterRadius", new Vector4(center.x, center.y, radius.x, radius.y));
		material.SetFloat("_Angle", angle * Mathf.Deg2Rad);
		Graphics.Blit(source, destination, material);
	}
}
