/*
 * Checks the camera image effects. Each case puts one effect on a main camera with a named shader
 * and reads the private m_Material by reflection to see which shader properties were set. Blits
 * are checked through Engine.Records entries that name the shader.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class Job18_ImageEffects : EngineTest
{
	static ImageEffectBase Effect(System.Type type, string shader)
	{
		GameObject cam = Make("Camera", null, "MainCamera");
		cam.AddComponent<Camera>();
		ImageEffectBase e = (ImageEffectBase)cam.AddComponent(type);
		e.shader = new Shader { name = shader };
		return e;
	}

	/// <summary>
	/// Reads ImageEffectBase's non-public m_Material. The grayscale test expects it to be destroyed
	/// on disable, so it compares as null, and to be rebuilt as a new material after re-enable.
	/// </summary>
	static Material Mat(ImageEffectBase e) { return (Material)typeof(ImageEffectBase).GetField("m_Material", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(e); }

	[Fact]
	public void GrayscaleOnTheCameraPassesItsRampAndBlits()
	{
		GrayscaleEffect g = (GrayscaleEffect)Effect(typeof(GrayscaleEffect), "Grayscale");
		g.textureRamp = new Texture();
		g.rampOffset = 0.25f;
		Engine.Step(2);
		Assert.Equal(new[] { "Blit Grayscale", "Blit Grayscale" }, Engine.Records);
		Assert.Same(g.textureRamp, Mat(g).GetTexture("_RampTex"));
		Assert.Equal(0.25f, Mat(g).GetFloat("_RampOffset"));
		Material first = Mat(g);
		g.enabled = false;
		Assert.True(first == null);
		g.enabled = true;
		Engine.Step();
		Assert.True(Mat(g) != null && Mat(g) != first);
	}

	/// <summary>
	/// lack -1 is the working case, with two blits over two steps. 0 removes image-effect support,
	/// 1 marks the shader unsupported and 2 removes the shader. Each of these must disable the
	/// effect and produce no blit.
	/// </summary>
	[Theory]
	[InlineData(-1)]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void SepiaBlitsUnlessImageEffectsOrAWorkingShaderLack(int lack)
	{
		ImageEffectBase s = Effect(typeof(SepiaToneEffect), "Sepia");
		if (lack == 0) SystemInfo.supportsImageEffects = false;
		if (lack == 1) s.shader.isSupported = false;
		if (lack == 2) s.shader = null;
		Engine.Step(2);
		Assert.Equal(lack < 0, s.enabled);
		Assert.Equal(lack < 0 ? 2 : 0, Engine.Records.FindAll(r => r == "Blit Sepia").Count);
	}

	[Theory]
	[InlineData(typeof(TwirlEffect), 0.3f)]
	[InlineData(typeof(VortexEffect), 0.4f)]
	public void DistortionsPassAngleCentreAndRadius(System.Type type, float radius)
	{
		ImageEffectBase e = Effect(type, "Distort");
		type.GetField("angle").SetValue(e, 90f);
		Engine.Step();
		Material m = Mat(e);
		Assert.Equal(90f, m.GetFloat("angle"));
		Vector4 c = m.GetVector("center"), r = m.GetVector("radius");
		// Both effects must pass centre 0.5,0.5 with the angle of 90. Only the radius differs: 0.3
		// for twirl and 0.4 for vortex.
		Assert.Equal(new[] { 0.5f, 0.5f, radius, radius }, new[] { c.x, c.y, r.x, r.y });
		Assert.Equal(new[] { "Blit Distort" }, Engine.Records);
	}
}
