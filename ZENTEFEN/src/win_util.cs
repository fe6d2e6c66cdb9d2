using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ZENTEFEN
{
	public static class win_util
	{
		/// <summary>
		/// A new bitmap of the part r of img, in the same format. The 1-bit black-and-white scans,
		/// on which Graphics.FromImage cannot draw, are copied bit by bit.
		/// </summary>
		public static Bitmap CropBitmap(Bitmap img, Rectangle r)
		{
			if (img.PixelFormat != PixelFormat.Format1bppIndexed)
				return img.Clone(r, img.PixelFormat);

			Bitmap ritaglio = new Bitmap(r.Width, r.Height, PixelFormat.Format1bppIndexed);
			ritaglio.Palette = img.Palette;
			BitmapData s = img.LockBits(new Rectangle(0, 0, img.Width, img.Height), ImageLockMode.ReadOnly, PixelFormat.Format1bppIndexed);
			BitmapData d = ritaglio.LockBits(new Rectangle(0, 0, r.Width, r.Height), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
			byte[] sorgente = new byte[s.Stride];
			byte[] riga = new byte[d.Stride];
			for (int y = 0; y < r.Height; y++)
			{
				Marshal.Copy(s.Scan0 + (r.Y + y) * s.Stride, sorgente, 0, s.Stride);
				Array.Clear(riga, 0, riga.Length);
				for (int x = 0; x < r.Width; x++)
				{
					int xs = r.X + x;
					if ((sorgente[xs >> 3] & (0x80 >> (xs & 7))) != 0)
						riga[x >> 3] |= (byte)(0x80 >> (x & 7));
				}
				Marshal.Copy(riga, 0, d.Scan0 + y * d.Stride, d.Stride);
			}
			img.UnlockBits(s);
			ritaglio.UnlockBits(d);
			return ritaglio;
		}
	}
}
