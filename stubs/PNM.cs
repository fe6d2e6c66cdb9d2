// Stand-in for ShaniSoft.Drawing, an outside image library: only its PNM writer is called.
using System.Drawing;
using System.IO;

namespace ShaniSoft.Drawing
{
	public static class PNM
	{
		/// <summary>
		/// Writes bmp as a binary PNM (P6) file.
		/// </summary>
		public static void WritePNM(string file, Bitmap bmp)
		{
			using (BinaryWriter w = new BinaryWriter(File.Create(file)))
			{
				w.Write(System.Text.Encoding.ASCII.GetBytes("P6\n" + bmp.Width + " " + bmp.Height + "\n255\n"));
				for (int y = 0; y < bmp.Height; y++)
					for (int x = 0; x < bmp.Width; x++)
					{
						Color c = bmp.GetPixel(x, y);
						w.Write(new byte[] { c.R, c.G, c.B });
					}
			}
		}
	}
}
