using UnityEngine;
using Xunit;

public class Job20_ImageData : EngineTest
{
	[Fact]
	public void PixelsReadRowByRowWithEdgesClamped()
	{
		Color[] px = new Color[12];
		for (int i = 0; i < 12; i++) px[i] = new Color(i / 12f, 0, 0, 1);
		// Pixels are read row-major with width 4, so (1, 2) maps to index 2*4+1 = 9.
		BitmapData b = new BitmapData(px, 4, 3);
		Assert.Equal(px[9], b.getPixelColor(1, 2));
		// x = 7 clamps to the last column 3, giving 2*4+3 = 11.
		Assert.Equal(px[11], b.getPixelColor(7, 2));
		Assert.Equal(px[9], b.getPixelColor(1, 5));
		// x = -2 clamps to column 0, giving 1*4+0 = 4.
		Assert.Equal(px[4], b.getPixelColor(-2, 1));
		// y = -1 clamps to row 0, giving 0*4+2 = 2.
		Assert.Equal(px[2], b.getPixelColor(2, -1));
	}

	[Fact]
	public void PixelsComeFromATexture()
	{
		Texture2D t = new Texture2D(3, 2);
		Color c = new Color(0.2f, 0.4f, 0.6f, 1);
		t.SetPixel(2, 1, c);
		BitmapData b = new BitmapData(t);
		Assert.Equal(new[] { 3, 2 }, new[] { b.width, b.height });
		Assert.Equal(c, b.getPixelColor(2, 1));
		Assert.NotEqual(c, b.getPixelColor(1, 1));
	}

	[Fact]
	public void BytesComeBackInOrderAndLaterWritesAppend()
	{
		ByteArray a = new ByteArray();
		a.writeByte(7); a.writeByte(250); a.writeByte(0);
		Assert.Equal(new byte[] { 7, 250, 0 }, a.GetAllBytes());
		// Writing after GetAllBytes extends the same buffer rather than restarting it.
		a.writeByte(9);
		Assert.Equal(new byte[] { 7, 250, 0, 9 }, a.GetAllBytes());
	}
}
