/*
 * Holds user settings in public fields and stores them as XML in the local application-data
 * folder: Save overwrites ZENTEFENTarCfg.xml with the whole object, and Load reads it back or,
 * with no file, builds defaults with the theme name set.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace SolleFen
{
	public class ZENTEFENTarCfg
	{
		public string TemaCorrente;
		public string PosizioneDati;        
		public bool checkBarcode;
		public bool checkTesti;
		public bool RGB;
		public bool visualizzaDatabase;
		public bool immSoloFronte;
		public bool connettiZENTEFENFarm;
		public bool visErrori;
		public int modalitaAcquisizione;
		public int modalitaAnalisiBarcode;
		/// <summary>
		/// XmlSerializer runs this constructor during Load too, so the Ricette folder under the
		/// user's documents is made even when a stored PosizioneDati then replaces the default.
		/// </summary>
		public ZENTEFENTarCfg()
		{
			
			PosizioneDati = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Ricette");
			if (!Directory.Exists(PosizioneDati))
			{
				Directory.CreateDirectory(PosizioneDati);
			}
		}
	
		public void Save()
		{
			XmlSerializer xs=new XmlSerializer(typeof(ZENTEFENTarCfg));
			// The file is overwritten on every save; its folder is made when it is missing.
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
			TextWriter tw=new StreamWriter(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),"ZENTEFENTarCfg.xml"));
			xs.Serialize(tw, this);
			tw.Close();
		}
	
		static public ZENTEFENTarCfg Load()
		{
			ZENTEFENTarCfg result=null;
			if (File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),"ZENTEFENTarCfg.xml")))
			{
				XmlSerializer xs=new XmlSerializer(typeof(ZENTEFENTarCfg));
				using (TextReader tw=new StreamReader(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),"ZENTEFENTarCfg.xml")))
				{
					result=(ZENTEFENTarCfg)xs.Deserialize(tw);
				}
				return result;
			}
			else
			{
				// Only a missing file leads here; a present but malformed file makes Deserialize
				// throw instead.
				result=new ZENTEFENTarCfg();
				result.TemaCorrente = "ZENTEFEN Classico";
				return result;
			}

			
		}
	}
}
