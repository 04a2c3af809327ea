/*
 * BitmapData holds a row-major pixel array with its width and height. getPixelColor clamps
 * out-of-range coordinates to the nearest edge before indexing.
 */
using UnityEngine;


using System.Security.Cryptography;



internal class BitString
{
	public int len;
	public int val;
	public BitString()
	{
	}
} 


public class BitmapData
{
	public int height;
	public int width;
	

	private Color[] pixels;
	
	public BitmapData(Color[] _pixels, int _width, int _height)
	{
		this.height = _height;
		this.width = _width;
		this.pixels = _pixels;
	}
	
	public BitmapData(Texture2D texture)
	{
		this.height = texture.height;
		this.width = texture.width;
		this.pixels = texture.GetPixels();
	}
	
	public Color getPixelColor(int x, int y)
	{
		if (x >= width)
			x = width - 1;
		if (y >= height) {
			y = height - 1;
		}
		if (x < 0) {
			x = 0;
		}
		if (y < 0) {
			y = 0;
		}

		
		// For width 4 and height 3, (5, -1) clamps to (3, 0), giving index 0 * 4 + 3 = 3.
		return pixels[(y * width) + x];
	}
}
