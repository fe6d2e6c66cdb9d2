/*
 * Checks that pressing Analizza on a stored prescription fills the database from its image: the
 * barcodes in one test, the OCR'd codice fiscale in the other. Each test saves settings through
 * Banco.Main, stores a drawn page as prescription 1, reloads the period and clicks btnAnalizza. It
 * then reads the result back with SQL through the program's own connection. Ricetta draws that
 * page, with each code and the text at a fixed spot.
 */
using System.Data.Common;
using System.Drawing;
using SolleFen;
using Xunit;
using ZXing;
using ZXing.Common;

public class AnalizzaTest
{
	/// <summary>
	/// A 1200x1600 prescription: two Code 39 codes side by side in the top right strip, a
	/// pharmacode in the first lower box, a shorter code in the next one, the codice fiscale
	/// printed in its box.
	/// </summary>
	static Bitmap Ricetta()
	{
		Bitmap b = new Bitmap(1200, 1600);
		BarcodeWriter w = new BarcodeWriter();
		w.Format = BarcodeFormat.CODE_39;
		w.Options = new EncodingOptions { Height = 100, PureBarcode = true };
		using (Graphics g = Graphics.FromImage(b))
		{
			g.Clear(Color.White);
			w.Options.Width = 200;
			Bitmap mat1 = w.Write("05026");
			g.DrawImage(mat1, 550, 40);
			w.Options.Width = 340;
			// The second code starts 20 pixels right of the first, whatever width the writer gave
			// the first.
			g.DrawImage(w.Write("0012345678"), 550 + mat1.Width + 20, 40);
			w.Options.Width = 240;
			g.DrawImage(w.Write("0CSSBG"), 20, 1060);
			g.DrawImage(w.Write("12345"), 330, 1060);
			g.DrawString("RSSMRA80A01H501U", new Font("DejaVu Sans", 40, GraphicsUnit.Pixel), Brushes.Black, 560, 330);
		}
		return b;
	}

	/// <summary>
	/// Runs sql on the connection of the window's ricette object and leaves the reader on its first
	/// row, failing the test when there is none; the caller disposes it.
	/// </summary>
	static DbDataReader Leggi(FormMain f, string sql)
	{
		DbCommand cmd = ((RicetteConto)Banco.Campo(f, "ricette")).dbCnn.CreateCommand();
		cmd.CommandText = sql;
		DbDataReader r = cmd.ExecuteReader();
		Assert.True(r.Read());
		return r;
	}

	/// <summary>
	/// Mode 0 is expected to store the two top codes bare, mode 1 with their Code 39 asterisks. In
	/// both, the pharmacode 0CSSBG becomes product 012345678 at position 0, which SQLite returns as
	/// a long.
	/// </summary>
	[Theory]
	[InlineData(0, "05026", "0012345678")]
	[InlineData(1, "*05026*", "*0012345678*")]
	public void Analizza_legge_i_codici_a_barre(int modalita, string mat1, string mat2)
	{
		FormMain f = Banco.Main(c => { c.checkBarcode = true; c.modalitaAnalisiBarcode = modalita; });
		// As in Banco.Salva: the front page with no back, as prescription 1, in the current
		// period; the period is reloaded before the analysis.
		Banco.Chiama(f, "inserisciRicetta", new[] { Ricetta(), null }, 1, Banco.Campo(f, "ricette"), false);
		Banco.Chiama(f, "impostaPeriodoRicetta");
		Banco.Clicca(f, "btnAnalizza");
		using (DbDataReader r = Leggi(f, "SELECT MAT1, MAT2, codice_prod, posizione FROM ricetta JOIN prodotto ON prodotto.ricetta = ricetta.id"))
			Assert.Equal(new object[] { mat1, mat2, "012345678", 0L }, new[] { r[0], r[1], r[2], r[3] });
		f.Close();
	}

	[Fact]
	public void Analizza_legge_i_testi_con_l_OCR()
	{
		FormMain f = Banco.Main(c => c.checkTesti = true);
		Banco.Chiama(f, "inserisciRicetta", new[] { Ricetta(), null }, 1, Banco.Campo(f, "ricette"), false);
		Banco.Chiama(f, "impostaPeriodoRicetta");
		Banco.Clicca(f, "btnAnalizza");
		// Contains lets the OCR text hold more than the code.
		using (DbDataReader r = Leggi(f, "SELECT cod_fiscale FROM ricetta"))
			Assert.Contains("RSSMRA80A01H501U", (string)r[0]);
		f.Close();
	}
}
