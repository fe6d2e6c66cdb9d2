using System.Drawing;

namespace ZENTEFEN
{
	public static class win_util
	{
		/// <summary>
		/// A new bitmap of the part r of img, in the same format: this works on the 1-bit
		/// black-and-white scans too, on which Graphics.FromImage cannot draw.
		/// </summary>
		public static Bitmap CropBitmap(Bitmap img, Rectangle r)
		{
			return img.Clone(r, img.PixelFormat);
		}
	}
}
