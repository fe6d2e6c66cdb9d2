/*
 * Unit checks on library pieces the program uses: the magazzino record, the Minsan10 conversion,
 * cropping a 1-bit bitmap, reading a DIB into a Bitmap and MemoryBox's results. Each test builds
 * its input by hand, so the expected output can be traced byte by byte.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using SolleFen;
using Xunit;
using ZENTEFEN;
using ZENTEFEN.WIN;

public class LibreriaTest
{
	[Fact]
	public void RECORD_MAGAZZINO_torna_uguale_da_Scarica_a_Carica()
	{
		RECORD_MAGAZZINO a = new RECORD_MAGAZZINO();
		a.primario = "123456";
		a.giacenza = -42;
		a.valore_vend = 12.5;
		a.dtcarica = new DateTime(2026, 12, 13, 10, 30, 0);
		byte[] dati = a.Scarica();
		// The record is 256 bytes. The values picked include a negative stock, a fraction and a
		// date with a time.
		Assert.Equal(256, dati.Length);
		RECORD_MAGAZZINO b = new RECORD_MAGAZZINO();
		b.Carica(dati);
		Assert.Equal("123456", b.primario);
		Assert.Equal(-42, b.giacenza);
		Assert.Equal(12.5, b.valore_vend);
		Assert.Equal(new DateTime(2026, 12, 13, 10, 30, 0), b.dtcarica);
	}

	[Fact]
	public void Minsan10_legge_sei_simboli_base_32_e_salta_l_asterisco()
	{
		// Six symbols give nine digits, and the trailing asterisk of a Code 39 read is ignored.
		Assert.Equal("012345678", util.Minsan10("0CSSBG*"));
	}

	[Fact]
	public void CropBitmap_ritaglia_una_scansione_a_1_bit()
	{
		Bitmap b = new Bitmap(40, 20, PixelFormat.Format1bppIndexed);
		BitmapData d = b.LockBits(new Rectangle(0, 0, 40, 20), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
		for (int y = 0; y < 20; y++)
			System.Runtime.InteropServices.Marshal.Copy(new byte[] { 0xFF, 0x0F, 0xFF, 0xFF, 0xFF }, 0, d.Scan0 + y * d.Stride, 5);
		b.UnlockBits(d);
		Bitmap r = win_util.CropBitmap(b, new Rectangle(10, 5, 6, 4));
		Assert.Equal(new Size(6, 4), r.Size);
		Assert.Equal(PixelFormat.Format1bppIndexed, r.PixelFormat);
		// The crop starts at pixel 10, so pixels 10-11 are clear and 12-15 set. In the default
		// 1-bit palette a set bit is white, with R at 255.
		Assert.Equal(new[] { false, false, true, true, true, true }, new[] { 0, 1, 2, 3, 4, 5 }.Select(x => r.GetPixel(x, 0).R == 255).ToArray());
	}

	[Fact]
	public void ScanToBmp_legge_un_DIB_a_8_bit_dal_basso()
	{
		// 2x2 pixels, palette index 1 red: the first row stored is the bottom one.
		byte[] dib = new byte[40 + 256 * 4 + 8];
		BitConverter.GetBytes(40).CopyTo(dib, 0);
		BitConverter.GetBytes(2).CopyTo(dib, 4);
		BitConverter.GetBytes(2).CopyTo(dib, 8);
		// The bit count, 8, goes at offset 14; the other header fields stay 0.
		BitConverter.GetBytes((short)8).CopyTo(dib, 14);
		// Palette entry 1 starts at byte 44 and is stored blue, green, red, so byte 46 is its red.
		dib[40 + 4 + 2] = 255;
		// Rows are padded to 4 bytes, so the pixel data takes 8 bytes. Index 1 at its start is the
		// bottom-left pixel, which is y 1 in the Bitmap.
		dib[40 + 1024] = 1;
		// The array is pinned so the address passed to getImmagine stays valid until Free.
		System.Runtime.InteropServices.GCHandle h = System.Runtime.InteropServices.GCHandle.Alloc(dib, System.Runtime.InteropServices.GCHandleType.Pinned);
		Bitmap b = ScanToBmp.getImmagine(h.AddrOfPinnedObject());
		h.Free();
		// Pixel (0,0) has index 0, whose palette entry is all zeros, hence black.
		Assert.Equal(new[] { Color.Red.ToArgb(), Color.Black.ToArgb() }, new[] { b.GetPixel(0, 1).ToArgb(), b.GetPixel(0, 0).ToArgb() });
	}

	[Theory]
	[InlineData("btnSi", MemoryBoxResult.Yes)]
	[InlineData("btnSiTutti", MemoryBoxResult.YesAll)]
	[InlineData("btnNo", MemoryBoxResult.No)]
	[InlineData("btnNoTutti", MemoryBoxResult.NoAll)]
	[InlineData("btnAnnulla", MemoryBoxResult.Cancel)]
	[InlineData(null, MemoryBoxResult.Cancel)]
	public void MemoryBox_da_il_risultato_del_bottone(string bottone, MemoryBoxResult atteso)
	{
		MemoryBox m = new MemoryBox();
		// With null, the window is closed without a button, which must give Cancel.
		Banco.Rispondi(x => x == m, x => { if (bottone == null) x.Close(); else Banco.Clicca(x, bottone); });
		Assert.Equal(atteso, m.ShowMemoryDialog());
	}
}
