/*
 * Builds an export folder for the program's import: an .mdb with a RicetteT row, and a TIFF page
 * with an XML file of the same name. After importaRicette the test opens the November 2026, conto
 * 7 database itself. It then checks the one stored prescription and its product.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing.Imaging;
using System.IO;
using SolleFen;
using Xunit;

public class ImportaTest
{
	[Fact]
	public void Importa_salva_la_ricetta_con_i_dati_dell_mdb_e_i_prodotti()
	{
		FormMain f = Banco.Main();
		string cartella = Path.Combine(Banco.Nuova(), "202611_export");
		Directory.CreateDirectory(cartella);
		// The .mdb is written with SQLite, which the program's OleDb classes open through its Data
		// Source.
		using (SQLiteConnection mdb = new SQLiteConnection("Data Source=" + Path.Combine(cartella, "ricette1.mdb")))
		{
			mdb.Open();
			// ID 41 is the ID_RICETTA of the XML. The exemption is NULL, the compilation date
			// 2026-11-02 and the delivery date 2026-11-05.
			Banco.Sql(mdb, "CREATE TABLE RicetteT (ID INTEGER PRIMARY KEY, TipoEsenzione TEXT, EtaAssistito INTEGER, "
				+ "SessoAssistito TEXT, DataNascitaAssistito DATETIME, Anomalia TEXT, DataCompilazioneMedico DATETIME, "
				+ "DataEvasione DATETIME, TotaleLordo SINGLE, TotaleNetto SINGLE);"
				+ "INSERT INTO RicetteT VALUES (@p0, @p1, @p2, @p3, NULL, @p4, @p5, @p6, @p7, @p8)",
				41, null, 70, "M", "", "2026-11-02", "2026-11-05", 12.5, 10.0);
		}
		// The file name must carry the conto, 7, and the prescription number, 5, that the record
		// is expected to get.
		string nome = Path.Combine(cartella, "ric_00000001____7_00000000005");
		Banco.Pagina(3).Save(nome + ".tif", ImageFormat.Tiff);
		File.WriteAllText(nome + ".xml", "<RICETTA><ID_RICETTA>41</ID_RICETTA><CODICEFISCALE>RSSMRA80A01H501U</CODICEFISCALE>"
			+ "<CODICEPRODOTTO_1>0CSSBG</CODICEPRODOTTO_1><CODICELOTTO_1>L1</CODICELOTTO_1></RICETTA>");

		Banco.Chiama(f, "importaRicette", cartella);

		RicetteConto rc = new RicetteConto(2026, 11, "7", ((ZENTEFENTarCfg)Banco.Campo(f, "utCfg")).PosizioneDati);
		DbCommand q = rc.dbCnn.CreateCommand();
		q.CommandText = "SELECT r.conto, r.nric, r.cod_fiscale, r.data, r.importo, p.codice_prod, p.codice_lotto, r.cod_esenzione, r.sesso_assto "
			+ "FROM ricetta r JOIN prodotto p ON p.ricetta = r.id";
		using (DbDataReader r = q.ExecuteReader())
		{
			Assert.True(r.Read());
			// The date comes from DataEvasione, not DataCompilazioneMedico, and importo is 12.5 as
			// text in the current culture. The product 0CSSBG is stored as 012345678, and the NULL
			// exemption as "".
			Assert.Equal(new object[] { "7", 5L, "RSSMRA80A01H501U", "2026/11/05", 12.5f.ToString(), "012345678", "L1", "", "M" },
				new object[] { r[0], r[1], r[2], r[3], r[4], r[5], r[6], r[7], r[8] });
			Assert.False(r.Read());
		}
		f.Close();
	}
}
