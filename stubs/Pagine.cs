// Part of the scanner stand-ins (TwainLib, VintaSoft.Twain): the "paper" they scan is a folder of
// image files, named by the environment variable SCANNER_PAGINE.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

static class Pagine
{
	static readonly string[] estensioni = { ".png", ".jpg", ".jpeg", ".bmp", ".tif", ".tiff", ".gif" };

	/// <summary>
	/// The folder's images in name order, as 24-bit bitmaps; in black and white unless colore.
	/// Empty when the folder is not set, is missing or holds no image.
	/// </summary>
	public static List<Bitmap> Leggi(bool colore, out string errore)
	{
		List<Bitmap> pagine = new List<Bitmap>();
		string cartella = Environment.GetEnvironmentVariable("SCANNER_PAGINE");
		errore = "Nessun foglio nello scanner (cartella SCANNER_PAGINE: " + cartella + ")";
		if (string.IsNullOrEmpty(cartella) || !Directory.Exists(cartella))
			return pagine;
		List<string> files = new List<string>(Directory.GetFiles(cartella));
		files.Sort(StringComparer.Ordinal);
		foreach (string f in files)
		{
			if (Array.IndexOf(estensioni, Path.GetExtension(f).ToLowerInvariant()) < 0)
				continue;
			Bitmap pagina;
			using (Bitmap b = new Bitmap(f))
				pagina = b.Clone(new Rectangle(0, 0, b.Width, b.Height), PixelFormat.Format24bppRgb);
			if (!colore)
				BiancoNero(pagina);
			pagine.Add(pagina);
		}
		return pagine;
	}

	/// <summary>
	/// Each pixel becomes black or white at half brightness.
	/// </summary>
	static void BiancoNero(Bitmap b)
	{
		BitmapData d = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
		byte[] px = new byte[d.Stride * b.Height];
		Marshal.Copy(d.Scan0, px, 0, px.Length);
		for (int y = 0; y < b.Height; y++)
			for (int x = 0; x < b.Width; x++)
			{
				int i = y * d.Stride + x * 3;
				byte v = (byte)(px[i] + px[i + 1] + px[i + 2] >= 384 ? 255 : 0);
				px[i] = px[i + 1] = px[i + 2] = v;
			}
		Marshal.Copy(px, 0, d.Scan0, px.Length);
		b.UnlockBits(d);
	}
}
