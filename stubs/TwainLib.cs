// Stand-in for TwainLib, the TWAIN scanner interface: a scanner is a device that cannot be had
// here. It "scans" the image files of the folder SCANNER_PAGINE (Pagine.cs) and hands each page
// over as a packed DIB in global memory, as a TWAIN source does: 24 bits in colour, 1 bit in black
// and white.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TwainLib
{
	public enum TwainCommand
	{
		Not,
		Null,
		CloseRequest,
		CloseOk,
		DeviceEvent,
		TransferReady,
		Error
	}

	public class Twain
	{
		private IntPtr finestra;
		private List<Bitmap> pagine = new List<Bitmap>();
		private bool colore;
		private bool daSegnalare;

		public void Init(IntPtr hwndp)
		{
			finestra = hwndp;
		}

		/// <summary>
		/// The choice of the scanner: there is one, the folder of pages.
		/// </summary>
		public void Select()
		{
			MessageBox.Show("Scanner: cartella " + Environment.GetEnvironmentVariable("SCANNER_PAGINE"), "Scelta scanner");
		}

		/// <summary>
		/// Reads the pages, then signals through the window's message queue, as a source does.
		/// </summary>
		public void Acquire(int modalita, bool rgb, bool visErrori)
		{
			string errore;
			colore = rgb;
			pagine = Pagine.Leggi(rgb, out errore);
			daSegnalare = true;
			Control.FromHandle(finestra).BeginInvoke(new MethodInvoker(delegate { }));
		}

		/// <summary>
		/// After Acquire, the first message reports the transfer (Error with no pages); then Not.
		/// </summary>
		public TwainCommand PassMessage(ref Message m)
		{
			if (!daSegnalare)
				return TwainCommand.Not;
			daSegnalare = false;
			return pagine.Count > 0 ? TwainCommand.TransferReady : TwainCommand.Error;
		}

		/// <summary>
		/// The pages as DIBs (IntPtr), which the caller frees with Marshal.FreeHGlobal.
		/// </summary>
		public ArrayList TransferPictures()
		{
			ArrayList pics = new ArrayList();
			foreach (Bitmap b in pagine)
			{
				pics.Add(CreaDib(b, colore));
				b.Dispose();
			}
			pagine.Clear();
			return pics;
		}

		public void CloseSrc()
		{
			daSegnalare = false;
		}

		public void Finish()
		{
			CloseSrc();
		}

		private static IntPtr CreaDib(Bitmap b, bool colore)
		{
			int bit = colore ? 24 : 1;
			int stride = (b.Width * bit + 31) / 32 * 4;
			int palette = colore ? 0 : 8;
			IntPtr dib = Marshal.AllocHGlobal(40 + palette + stride * b.Height);
			int[] intestazione = { 40, b.Width, b.Height, 1 | (bit << 16), 0, stride * b.Height, 0, 0, colore ? 0 : 2, 0 };
			for (int i = 0; i < intestazione.Length; i++)
				Marshal.WriteInt32(dib, i * 4, intestazione[i]);
			if (!colore)
			{
				Marshal.WriteInt32(dib, 40, 0);
				Marshal.WriteInt32(dib, 44, 0xFFFFFF);
			}
			BitmapData d = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
			byte[] px = new byte[d.Stride * b.Height];
			Marshal.Copy(d.Scan0, px, 0, px.Length);
			b.UnlockBits(d);
			byte[] riga = new byte[stride];
			for (int y = 0; y < b.Height; y++)
			{
				if (colore)
					Array.Copy(px, y * d.Stride, riga, 0, b.Width * 3);
				else
				{
					Array.Clear(riga, 0, stride);
					for (int x = 0; x < b.Width; x++)
						if (px[y * d.Stride + x * 3] != 0)
							riga[x >> 3] |= (byte)(0x80 >> (x & 7));
				}
				// DIB rows go from the bottom up.
				Marshal.Copy(riga, 0, dib + 40 + palette + (b.Height - 1 - y) * stride, stride);
			}
			return dib;
		}
	}
}
