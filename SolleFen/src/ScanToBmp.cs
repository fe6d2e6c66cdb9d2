using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace SolleFen
{
	public static class ScanToBmp
	{
		/// <summary>
		/// The image of a packed DIB as the scanner gives it (BITMAPINFOHEADER, palette, bits from
		/// the bottom row up) at 1, 8 or 24 bits per pixel, as a 24-bit bitmap, which every image
		/// format can save.
		/// </summary>
		public static Bitmap getImmagine(IntPtr dib)
		{
			int intestazione = Marshal.ReadInt32(dib, 0);
			int larghezza = Marshal.ReadInt32(dib, 4);
			int altezza = Marshal.ReadInt32(dib, 8);
			int bit = Marshal.ReadInt16(dib, 14);
			int colori = Marshal.ReadInt32(dib, 32);
			if (colori == 0 && bit <= 8)
				colori = 1 << bit;
			byte[] palette = new byte[colori * 4];
			Marshal.Copy(dib + intestazione, palette, 0, palette.Length);
			int stride = (larghezza * bit + 31) / 32 * 4;
			byte[] riga = new byte[stride];

			Bitmap btm = new Bitmap(larghezza, Math.Abs(altezza), PixelFormat.Format24bppRgb);
			BitmapData d = btm.LockBits(new Rectangle(0, 0, btm.Width, btm.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
			byte[] px = new byte[d.Stride];
			for (int y = 0; y < btm.Height; y++)
			{
				// A positive height means the rows are stored from the bottom up.
				int r = altezza > 0 ? btm.Height - 1 - y : y;
				Marshal.Copy(dib + intestazione + palette.Length + r * stride, riga, 0, stride);
				for (int x = 0; x < larghezza; x++)
				{
					if (bit == 24)
					{
						Array.Copy(riga, x * 3, px, x * 3, 3);
					}
					else
					{
						int indice = bit == 8 ? riga[x] : (riga[x >> 3] >> (7 - (x & 7))) & 1;
						Array.Copy(palette, indice * 4, px, x * 3, 3);
					}
				}
				Marshal.Copy(px, 0, d.Scan0 + y * d.Stride, d.Stride);
			}
			btm.UnlockBits(d);
			return btm;
		}
	}
}
