/*
 * Reads a scanned form image in two passes. EstraiBarcode crops fixed fractions of the bitmap and
 * hands each crop to the barcode scanner chosen by algoritmo. EstraiTesti crops eight fixed
 * regions, runs each through the tesseract executable and keeps only allowed characters. All
 * regions are proportions of the image size, and each crop is a new bitmap that is disposed after
 * use.
 */
using System;
using System.Drawing;
using ShaniSoft.Drawing;
using System.Diagnostics;
using System.IO;
using System.Collections;
using System.Drawing.Imaging;



namespace SolleFen
{
	public static class analisiRicetta
	{
		public class barcodeData
		{
			public string mat1=null;
			public string mat2=null;
			public string[] codLotto=new string[6];
			/// <summary>
			/// Six slots indexed i*2+k from EstraiBarcode's 3 columns by 2 rows; a box with no
			/// valid code keeps "".
			/// </summary>
			public string[] codProd=new string[6];
			
		}

		public class textData
		{
			public string nome=null;
			public string indirizzo=null;
			public string codiceFiscale=null;
			public string codiceEsenzione=null;
			public string provincia=null;
			public string numeroConfezioni=null;
			public string dataMedico=null;
			public string descrizione=null;

			public string firma_farmacia = null;
			public string nric = null;
			public string data_evasione = null;
			public string medico = null;
			public string nota1 = null;
			public string nota2 = null;
			public string compilazione = null;
			public string mat1 = null;
			public string mat2 = null;
		}


		/// <summary>
		/// Returns mat1/mat2 from the top band and six product codes from the lower grid; the same
		/// algoritmo picks the scanner for both, and codLotto is only ever blanked.
		/// </summary>
		static public barcodeData EstraiBarcode(Bitmap img, int algoritmo)
		{
			barcodeData result=new barcodeData();
			String BarCode;
			string[] splitCodici;

			ArrayList code39list=new ArrayList();
			Bitmap subRic;

			// Top-right band: for a 1000x600 image the crop starts at (450,0) and is 550 wide and
			// 78 high.
			subRic=ZENTEFEN.win_util.CropBitmap(img,
				new Rectangle(new

					Point((int)(img.Width * 0.45f), 0),new Size((int)(img.Width- img.Width*0.45f), (int)(img.Height*0.13f)))); 

			if (algoritmo == 1)
			{
				BarcodeImaging.VintasoftScanBarCode(ref code39list, subRic);
				if (code39list.Count != 0)
				{
					result.mat1 = (string)code39list[0];
				}

				if (code39list.Count > 1)
				{
					result.mat2 = (string)code39list[1];
				}
			}
			else
			{
				BarcodeImaging.VScanPageCode39(ref code39list, subRic, subRic.Height);
				
				BarCode = getCode(code39list);
				// A code "*X**Y*" becomes "X$Y" once "**" turns into "$" and the leftover stars
				// are dropped, so mat1 is X and mat2 is Y; with no code found mat1 is "" and mat2
				// stays null.
				BarCode=BarCode.Replace("**","$");
				BarCode = BarCode.Replace("*", "");
				splitCodici=BarCode.Split(new char[]{'$'});
				if(splitCodici.Length>0)
				{
					result.mat1=splitCodici[0];
					if (splitCodici.Length > 1)
					{
						result.mat2 = splitCodici[1];
					}
				}
				else
				{
					result.mat1= BarCode;
				}
			}
			subRic.Dispose();

			// Blanks all twelve slots first so boxes that yield nothing give "" rather than null.
			for (int k1 = 0; k1 < 6; k1++)
			{
				result.codLotto[k1] = "";
				result.codProd[k1] = "";
			}
			// offset flips between 0 and 0.18 after each box, so k=0 reads the row at 0.6333 of
			// the height and k=1 the row at 0.8133; two flips per column bring each column back to
			// 0.
			float offset=0;
			for(int i=0;i<3;i++)
			{
				for (int k = 0; k < 2; k++)
				{
					code39list.Clear();
					// For a 1000x600 image columns start at x 0, 256 and 512, each 235 wide; rows
					// start at y 379 and 487, each 103 high, because the float products fall just
					// under whole numbers and the cast truncates.
					subRic = ZENTEFEN.win_util.CropBitmap(img, new Rectangle(new Point((int)(i*(img.Width*0.25641f)), (int)(img.Height*(0.633333f+(offset)))), new Size((int)(img.Width*0.235897f), (int)(img.Height*0.173333f)))); 
					if (algoritmo == 1)
					{
						BarcodeImaging.VintasoftScanBarCode(ref code39list, subRic);
					}
					else
					{
						BarcodeImaging.VScanPageCode39(ref code39list, subRic, subRic.Height);
					}

					foreach (string s in code39list)
					{
						// Only a starred code of 6 symbols, "*XXXXXX*" (8 chars), passes; in mode 1 the
						// stars may also be missing. When a box yields several, the last one wins.
						if(s.EndsWith("*") && s.StartsWith("*") && s.Length==8 || algoritmo==1 && s.Trim('*').Length==6)                    
						{
							// The slot follows the box position, not the order codes were found.
							result.codProd[i*2+k]=ZENTEFEN.util.Minsan10(s.Trim('*'));													   
						}                    
					}
					if(offset==0) offset=0.18f; else offset=0;
					subRic.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Each region is saved under a random number plus .bmp and read back from that name plus
		/// .txt, e.g. 12345.bmp and 12345.bmp.txt, the pair readTesseract needs. Only the first
		/// eight textData fields are filled; the rest stay null.
		/// </summary>
		static public textData EstraiTesti(Bitmap img)
		{
			textData result = new textData();
			string numeri="0123456789";
			string lettere="qwertyuiopasdfghjklzxcvbnm QWERTYUIOPASDFGHJKLZXCVBNM";
			Bitmap subRic;
			string ext=".bmp";
			Random rnd=new Random();
			string firstName=rnd.Next()+ext;
			string outFileName=firstName+".txt";
			subRic=ZENTEFEN.win_util.CropBitmap(img,
			new Rectangle(new Point(0, 0), new Size((int)(img.Width * 0.461538f), (int)(img.Height * 0.1f))));
			
			string r=readTesseract(subRic,firstName,outFileName);
			subRic.Dispose();
			result.nome = togliCaratteri(lettere,r);


			firstName=rnd.Next()+ext;
			outFileName=firstName+".txt";
			subRic=ZENTEFEN.win_util.CropBitmap(img,
			new Rectangle(new Point(0,(int)(img.Height * 0.1f)), new Size((int)(img.Width * 0.461538f), (int)(img.Height * 0.1f))));
			r=readTesseract(subRic,firstName,outFileName);
			subRic.Dispose();

			result.indirizzo = togliCaratteri(lettere + numeri, r);


			firstName=rnd.Next()+ext;
			outFileName=firstName+".txt";
			subRic=ZENTEFEN.win_util.CropBitmap(img,
					new Rectangle(new Point((int)(img.Width * 0.45282f),(int)(img.Height * 0.20000f)), new Size((int)(img.Width * 0.50718f), (int)(img.Height * 0.051282f))));
			r=readTesseract(subRic,firstName,outFileName);
			subRic.Dispose();
			result.codiceFiscale = togliCaratteri(lettere + numeri, r);



			firstName=rnd.Next()+ext;
			outFileName=firstName+".txt";
			subRic=ZENTEFEN.win_util.CropBitmap(img,new Rectangle(new Point((int)(img.Width * 0.076923f),(int)(img.Height *0.266666f)), new Size((int)(img.Width * 0.179487f), (int)(img.Height * 0.066666f))));
			r=readTesseract(subRic,firstName,outFileName);
			subRic.Dispose();
			result.codiceEsenzione = togliCaratteri(numeri, r);


			firstName=rnd.Next()+ext;
			outFileName=firstName+".txt";
			subRic=ZENTEFEN.win_util.CropBitmap(img,
				new Rectangle(new Point((int)(img.Width *0.528461f),(int)(img.Height *0.266666f)), new Size((int)(img.Width * 0.086666f), (int)(img.Height * 0.066666f))));
			r=readTesseract(subRic,firstName,outFileName);
			subRic.Dispose();
			result.provincia = togliCaratteri(lettere, r);


			firstName=rnd.Next()+ext;
			outFileName=firstName+".txt";
			subRic=ZENTEFEN.win_util.CropBitmap(img,
				new Rectangle(new Point((int)(img.Width * 0.056923f),(int)(img.Height *0.573333f)), new Size((int)(img.Width * 0.122564f), (int)(img.Height * 0.055666f))));
			r=readTesseract(subRic,firstName,outFileName);
			subRic.Dispose();

			result.numeroConfezioni = togliCaratteri(numeri, r);


			firstName=rnd.Next()+ext;
			outFileName=firstName+".txt";
			subRic=ZENTEFEN.win_util.CropBitmap(img,
				new Rectangle(new Point((int)(img.Width * 0.46282f),(int)(img.Height * 0.573333f)), new Size((int)(img.Width * 0.240128f), (int)(img.Height * 0.055666f)))); 
			r=readTesseract(subRic,firstName,outFileName);
			subRic.Dispose();

			result.dataMedico = togliCaratteri(numeri, r);

			firstName=rnd.Next()+ext;
			outFileName=firstName+".txt";
			subRic=ZENTEFEN.win_util.CropBitmap(img,
				new Rectangle(new Point(0,(int)(img.Height *0.333333f)), new Size((int)(img.Width * 0.71790000f), (int)(img.Height * 0.25333333f))));
			r=readTesseract(subRic,firstName,outFileName);
			subRic.Dispose();
			
			result.descrizione = togliCaratteri(numeri+lettere, r);


			return result;

		}

		/// <summary>
		/// Replaces each character of read that is missing from the allowed set with a space rather
		/// than removing it, so the length is kept. Example: with digits allowed, "12a/3" gives "12
		/// 3".
		/// </summary>
		static private String togliCaratteri(string lettere, string read)
		{
			string result=read;
			foreach(char c in read.ToCharArray())
			{
				if(lettere.IndexOf(c)==-1)
				{
					result=result.Replace(c,' ');
				}
			}
			return result;
		}

		private static string readGOcr(Bitmap btm,string filename,string outFilename)
		{


			filename=filename+".ppm";
			outFilename=filename+".txt";
			ShaniSoft.Drawing.PNM.WritePNM(filename,btm);
		

			
			Process automatic_read=Process.Start("gocr044.exe","-l 180 -d 2 -i "+filename+" -o "+outFilename);
			automatic_read.WaitForExit();

			
			string outValue=File.ReadAllText(outFilename);
			File.Delete(filename);
			File.Delete(outFilename);
			return outValue;
		}

		
		/// <summary>
		/// Runs tesseract with the image name as output base, so its text lands in filename plus
		/// .txt; outFilename must equal that or ReadAllText throws. The image is deleted in finally
		/// even when reading fails.
		/// </summary>
		private static string readTesseract(Bitmap btm, string filename, string outFilename)
		{
			btm.Save(filename,System.Drawing.Imaging.ImageFormat.Bmp);
			try
			{
				using (Process automatic_read=Process.Start("tesseract.exe",filename+" "+filename+" -l ita"))
					automatic_read.WaitForExit();
				string outValue=File.ReadAllText(outFilename);
				File.Delete(outFilename);
				return outValue;
			}
			finally
			{
				File.Delete(filename);
			}
		}

		private static ImageCodecInfo GetEncoderInfo(string mimeType)
		{
			int j;
			ImageCodecInfo[] encoders;
			encoders = ImageCodecInfo.GetImageEncoders();
			for(j = 0; j < encoders.Length; ++j)
			{
				if(encoders[j].MimeType == mimeType) return encoders[j];
			}
			return null;
		}

		/// <summary>
		/// Returns the first entry that is 19 characters long and starred at both ends, or "" when
		/// none is.
		/// </summary>
		private static string getCode(ArrayList barCodes)
		{
			foreach(string s in barCodes)
			{
				if(s.StartsWith("*") && s.EndsWith("*") && s.Length==19)
				{
					return s;
				}
			}
			return "";
		}
		
	}
}
