// Stand-in for VintaSoft.Twain, a scanner library: a scanner is a device that cannot be had here.
// Acquire "scans" the image files of the folder SCANNER_PAGINE (Pagine.cs) as Bitmaps and raises
// PostScan at once.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace VintaSoft.Twain
{
	public enum UnitOfMeasure
	{
		UOM_INCHES
	}

	public enum PixelType
	{
		PT_BW,
		PT_RGB
	}

	public enum DataSourceState
	{
		SOURCE_OPENED,
		SOURCE_DISABLED
	}

	public class PostScanEventArgs : EventArgs
	{
		/// <summary>
		/// true when the scan gave images; otherwise errorCode and errorString say why.
		/// </summary>
		public bool Flag;
	}

	public class ProgressEventArgs : EventArgs
	{
	}

	public class VSTwain
	{
		public delegate void PostScanEventHandler(object sender, PostScanEventArgs e);
		public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

		public event PostScanEventHandler PostScan;
		public event ProgressEventHandler Progress;

		public int maxImages = int.MaxValue;
		public bool showUI;
		public UnitOfMeasure unitOfMeasure;
		public int resolution;
		public bool autoFeed;
		public bool duplexEnabled;
		public bool feederEnabled;
		/// <summary>
		/// Colour unless set: with showUI the scanner's own window would choose.
		/// </summary>
		public PixelType pixelType = PixelType.PT_RGB;
		public bool disableAfterAcquire;
		public int errorCode;
		public string errorString = "";
		public DataSourceState dataSourceState;
		private List<Bitmap> immagini = new List<Bitmap>();

		public int numImages
		{
			get { return immagini.Count; }
		}

		public Bitmap GetImage(int i)
		{
			return immagini[i];
		}

		public void StartDevice()
		{
		}

		public void OpenDataSource()
		{
			dataSourceState = DataSourceState.SOURCE_OPENED;
		}

		public void Acquire()
		{
			string errore;
			immagini = Pagine.Leggi(pixelType != PixelType.PT_BW, out errore);
			if (immagini.Count > maxImages)
				immagini.RemoveRange(maxImages, immagini.Count - maxImages);
			PostScanEventArgs e = new PostScanEventArgs();
			e.Flag = immagini.Count > 0;
			errorCode = e.Flag ? 0 : 1;
			errorString = e.Flag ? "" : errore;
			if (e.Flag && disableAfterAcquire)
				dataSourceState = DataSourceState.SOURCE_DISABLED;
			if (Progress != null)
				Progress(this, new ProgressEventArgs());
			if (PostScan != null)
				PostScan(this, e);
		}
	}
}
