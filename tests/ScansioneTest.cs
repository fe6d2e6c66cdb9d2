/*
 * Tests for scanning: page images marked with consecutive numbers are written to a folder named by
 * SCANNER_PAGINE, a scan is started from FormMain with a chosen prescription number, and the
 * stored sides are read back from the database by their marks. Pages go in pairs, front then back,
 * onto consecutive prescriptions.
 */
using System.Data.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using SolleFen;
using Xunit;
using ZENTEFEN.WIN;

public class ScansioneTest
{
	/// <summary>
	/// Puts quante pages, marked primo to primo + quante - 1, in the scanner.
	/// </summary>
	static void Pagine(int primo, int quante = 4)
	{
		string pagine = Banco.Nuova();
		for (int n = 0; n < quante; n++)
			Banco.Pagina(primo + n).Save(Path.Combine(pagine, "p" + n + ".png"), ImageFormat.Png);
		// The folder is handed over only through this environment variable.
		System.Environment.SetEnvironmentVariable("SCANNER_PAGINE", pagine);
	}

	static void Scansiona(FormMain f, int numero)
	{
		// The number dialog is answered before the scan button is clicked.
		Banco.Rispondi(x => x is FormChiediRicetta, x =>
		{
			((NumericUpDown)Banco.Campo(x, "nudNumRic")).Value = numero;
			Banco.Clicca(x, "btnOK");
		});
		Banco.Clicca(f, "btnScansione");
		// Prescriptions 1 and 2 both fall in the first range, so one group means the scan has
		// finished.
		Banco.Attendi(() => f.Enabled && ((ListView)Banco.Campo(f, "lstMazz")).Items.Count == 1);
	}

	/// <summary>
	/// The marks of the stored sides, prescription by prescription; -1 for a side not stored.
	/// </summary>
	static string Segni(FormMain f, string colonne)
	{
		DbCommand cmd = ((RicetteConto)Banco.Campo(f, "ricette")).dbCnn.CreateCommand();
		// For example, stored marks 0 and 1 for prescription 1 give "1:01 ".
		cmd.CommandText = "SELECT nric, " + colonne + " FROM ricetta ORDER BY nric";
		string segni = "";
		using (DbDataReader r = cmd.ExecuteReader())
			while (r.Read())
				segni += r[0] + ":" + Segno(r[1]) + Segno(r[2]) + " ";
		return segni;
	}

	static int Segno(object lato)
	{
		return lato is byte[] ? Banco.Segno(Image.FromStream(new MemoryStream((byte[])lato))) : -1;
	}

	/// <summary>
	/// Four pages give two full prescriptions; three leave the second without a back, shown as -1.
	/// </summary>
	[Theory]
	[InlineData(0, false, 4, "1:01 2:23 ")]
	[InlineData(4, false, 4, "1:01 2:23 ")]
	[InlineData(0, true, 4, "1:01 2:23 ")]
	[InlineData(0, false, 3, "1:01 2:2-1 ")]
	public void Scansione_salva_fronte_e_retro_numerati(int modalita, bool rgb, int fogli, string segni)
	{
		Pagine(0, fogli);
		FormMain f = Banco.Main(c => { c.modalitaAcquisizione = modalita; c.RGB = rgb; });
		Scansiona(f, 1);
		// In colour mode the sides are stored in separate columns.
		Assert.Equal(segni, Segni(f, rgb ? "fronte_colore, retro_colore" : "immagine, immagineRetro"));
		f.Close();
	}

	[Fact]
	public void Una_ricetta_esistente_si_sovrascrive_solo_se_si_risponde_si()
	{
		Pagine(0);
		FormMain f = Banco.Main(c => c.modalitaAcquisizione = 4);
		Scansiona(f, 1);
		// The second scan uses pages marked 4 to 7.
		Pagine(4);
		Banco.Rispondi(x => x is MemoryBox && ((MemoryBox)x).LabelText.Contains(" 1 "), x => Banco.Clicca(x, "btnNo"));
		Banco.Rispondi(x => x is MemoryBox && ((MemoryBox)x).LabelText.Contains(" 2 "), x => Banco.Clicca(x, "btnSi"));
		Scansiona(f, 1);
		// Prescription 1 was refused and keeps 0 and 1; prescription 2 was accepted and takes 6
		// and 7.
		Assert.Equal("1:01 2:67 ", Segni(f, "immagine, immagineRetro"));
		f.Close();
	}
}
