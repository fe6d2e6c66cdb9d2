// Stand-in for BarcodeImaging, the barcode readers analisiRicetta calls (outside code): both hand on
// to ZXing.Net to decode the Code 39 barcodes, and give each code in its starred form "*TEXT*".
using System.Collections;
using System.Drawing;
using ZXing;
using ZXing.Common;
using ZXing.OneD;

public static class BarcodeImaging
{
	/// <summary>
	/// Reads numscans lines across bmp, top to bottom; the codes met along one line come as one
	/// string, left to right: "*05026**0012345678*". Each such string is added once.
	/// </summary>
	public static void VScanPageCode39(ref ArrayList codes, Bitmap bmp, int numscans)
	{
		BinaryBitmap immagine = new BinaryBitmap(new HybridBinarizer(new BitmapLuminanceSource(bmp)));
		Code39Reader lettore = new Code39Reader();
		int passo = System.Math.Max(1, bmp.Height / System.Math.Max(1, numscans));
		for (int y = 0; y < bmp.Height; y += passo)
		{
			ZXing.Common.BitArray riga = immagine.getBlackRow(y, null);
			string linea = "";
			Result r;
			while ((r = lettore.decodeRow(y, riga, null)) != null)
			{
				linea += "*" + r.Text + "*";
				// The line goes on after this code: its bars up to the end of the stop character
				// are cleared, so that the next decodeRow finds the code to its right.
				float carattere = (r.ResultPoints[1].X - r.ResultPoints[0].X) / (r.Text.Length + 1);
				for (int x = 0; x < riga.Size && x <= r.ResultPoints[1].X + carattere; x++)
					if (riga[x])
						riga.flip(x);
			}
			if (linea != "" && !codes.Contains(linea))
				codes.Add(linea);
		}
	}

	/// <summary>
	/// Each Code 39 code in bmp on its own, left to right.
	/// </summary>
	public static void VintasoftScanBarCode(ref ArrayList codes, Bitmap bmp)
	{
		BarcodeReader lettore = new BarcodeReader();
		lettore.Options.PossibleFormats = new[] { BarcodeFormat.CODE_39 };
		lettore.Options.TryHarder = true;
		Result[] trovati = lettore.DecodeMultiple(bmp);
		if (trovati == null)
			return;
		System.Array.Sort(trovati, (a, b) => a.ResultPoints[0].X.CompareTo(b.ResultPoints[0].X));
		foreach (Result r in trovati)
			codes.Add("*" + r.Text + "*");
	}
}
