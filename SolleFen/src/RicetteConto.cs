using System;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace SolleFen
{
	/// <summary>
	/// The prescriptions of one month and account. Each month has its own SQLite file in the data
	/// folder, made with its tables the first time it is opened.
	/// </summary>
	public class RicetteConto
	{
		/// <summary>
		/// The columns that the INSERT of a prescription binds, in the order of its ? marks.
		/// </summary>
		public static string[] struRic = {
			"dataScansione", "mese", "anno", "usl_assto", "nric", "conto", "data", "importo", "importo_ticket",
			"quota_ric", "quota_paz", "operatore", "nterm", "tipo_ric", "tipo_ese", "regione_asl", "patologia",
			"medico", "assto", "codice_iup", "nome_assto", "data_comp", "eta_assto", "npezz", "chiuric",
			"prov_assto", "provres_assto", "sesso_assto", "suggerita", "integrativa", "sospesa", "regione_assto",
			"readonly", "errprod", "contoASL", "imp_scontoDL", "contributo_nott", "libero", "codice_ricetta",
			"compilazione", "tipo_ric_mef", "cod_esenzione", "stato_estero", "istituz_estera", "id_estero",
			"tessera_estero", "cod_fiscale", "cod_fiscale_discord", "data_nascita_estero", "analizzata",
			"firma_farmacia", "nota1", "nota2", "MAT1", "MAT2", "immagine", "immagineRetro", "fronte_colore",
			"retro_colore", "data_nascita_assto", "anomalia", "totale_netto", "bar_codfiscale" };

		public DbConnection dbCnn;
		public int anno;
		public int mese;
		public string conto;
		public string descrConto = "";
		public DbCommand cmdDb;
		public DbCommand cmdDbProdotto;

		public RicetteConto(int anno, int mese, string conto, string posizioneDati)
		{
			this.anno = anno;
			this.mese = mese;
			this.conto = conto;

			dbCnn = new SQLiteConnection("Data Source=" + Path.Combine(posizioneDati, anno.ToString() + mese.ToString("00") + ".db"));
			dbCnn.Open();

			string colonne = "";
			foreach (string s in struRic)
			{
				colonne += s + (s == "nric" || s == "mese" || s == "anno" ? " INTEGER, "
					: s == "npezz" ? " NUMERIC, "
					: s.StartsWith("immagine") || s.EndsWith("_colore") ? " BLOB, " : " TEXT, ");
			}
			DbCommand cmd = dbCnn.CreateCommand();
			cmd.CommandText = "CREATE TABLE IF NOT EXISTS ricetta (id INTEGER PRIMARY KEY AUTOINCREMENT, " + colonne
				+ "descrizione TEXT, UNIQUE(anno, mese, conto, nric));"
				+ "CREATE TABLE IF NOT EXISTS prodotto (id INTEGER PRIMARY KEY, codice_lotto TEXT, codice_prod TEXT, "
				+ "ricetta INTEGER, posizione INTEGER, UNIQUE(ricetta, posizione));"
				+ "CREATE TABLE IF NOT EXISTS conto (nome TEXT PRIMARY KEY NOT NULL CHECK(nome <> ''), descrizione TEXT)";
			cmd.ExecuteNonQuery();

			cmd.CommandText = "SELECT descrizione FROM conto WHERE nome=@nome";
			cmd.Parameters.Add(new SQLiteParameter("@nome", conto));
			object d = cmd.ExecuteScalar();
			if (d != null && d != DBNull.Value)
				descrConto = (string)d;

			cmdDb = dbCnn.CreateCommand();
			generaParametriRicetta(cmdDb);
			cmdDbProdotto = dbCnn.CreateCommand();
			foreach (string s in new string[] { "codice_lotto", "codice_prod", "ricetta", "posizione" })
				cmdDbProdotto.Parameters.Add(new SQLiteParameter(s));
		}

		/// <summary>
		/// One parameter for each name in struRic, in that order.
		/// </summary>
		public static void generaParametriRicetta(DbCommand cmd)
		{
			foreach (string s in struRic)
				cmd.Parameters.Add(new SQLiteParameter(s));
		}

		/// <summary>
		/// The number after the highest of this month and account; 1 when there is none.
		/// </summary>
		public int GetNextRic()
		{
			DbCommand cmd = dbCnn.CreateCommand();
			cmd.CommandText = "SELECT MAX(nric) FROM ricetta WHERE anno=@anno AND mese=@mese AND conto=@conto";
			cmd.Parameters.Add(new SQLiteParameter("@anno", anno));
			cmd.Parameters.Add(new SQLiteParameter("@mese", mese));
			cmd.Parameters.Add(new SQLiteParameter("@conto", conto));
			object max = cmd.ExecuteScalar();
			return max == DBNull.Value ? 1 : Convert.ToInt32(max) + 1;
		}
	}
}
