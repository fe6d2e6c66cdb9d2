/*
 * Covers exporting prescriptions as images, searching them with FormCerca, and FormVRic's product
 * descriptions from the ZENTEFEN Farm server. Pages are Banco.Pagina images, and the position of
 * their black mark, read back with Banco.Segno, tells which page a file or viewer holds. The
 * search test writes the codice fiscale and product rows straight into the database before it
 * opens FormCerca. The last test runs ServerFarm in this process on a free port and points
 * FormVRic at it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SolleFen;
using Xunit;
using ZENTEFEN;

public class EsportaCercaTest
{
	[Fact]
	public void Esporta_scrive_fronte_e_retro_delle_ricette_del_periodo()
	{
		FormMain f = Banco.Main();
		// Prescription 1 has front mark 0 and back mark 1; prescription 2 has only a front, with
		// mark 2.
		Banco.Salva(f, 1, 0, 1);
		Banco.Salva(f, 2, 2);
		string cartella = Banco.Nuova();
		Banco.Chiama(f, "esportaRicette", cartella);
		// A name is the year and month, "_0_", then 00000 and the number, then F or R:
		// prescription 1 in November 2026 gives 202611_0_000001F.jpg.
		string p = DateTime.Now.ToString("yyyyMM") + "_0_00000";
		// Prescription 2 has no back, so there is no 2R file.
		Assert.Equal(new[] { p + "1F.jpg", p + "1R.jpg", p + "2F.jpg" }, Directory.GetFiles(cartella).Select(Path.GetFileName).OrderBy(x => x));
		// The back file must hold the back page, the one with mark 1.
		Assert.Equal(1, Banco.Segno(Image.FromFile(Path.Combine(cartella, p + "1R.jpg"))));
		f.Close();
	}

	[Fact]
	public void Cerca_trova_per_prodotto_e_per_codice_fiscale_e_mostra_le_trovate()
	{
		FormMain f = Banco.Main(u => u.RGB = true);
		for (int n = 1; n <= 3; n++)
			Banco.Salva(f, n, n);
		RicetteConto rc = (RicetteConto)Banco.Campo(f, "ricette");
		Banco.Sql(rc.dbCnn, "UPDATE ricetta SET cod_fiscale=@p0 WHERE nric=2", "RSSMRA80A01H501U");
		// Products go to prescriptions 1 and 3, and the codice fiscale goes to 2.
		Banco.Sql(rc.dbCnn, "INSERT INTO prodotto (codice_prod, ricetta, posizione) SELECT @p0, id, 0 FROM ricetta WHERE nric<>2", "012345678");
		FormCerca c = new FormCerca(rc, (ZENTEFENTarCfg)Banco.Campo(f, "utCfg"), null);
		c.Show();
		ListBox trovate = (ListBox)Banco.Campo(c, "lstRisultati");
		((TextBox)Banco.Campo(c, "txtCerca")).Text = "012345678";
		Banco.Clicca(c, "btnCerca");
		// Each result line starts with the prescription number.
		Assert.Equal(new[] { "1", "3" }, trovate.Items.Cast<string>().Select(s => s.Split(' ')[0]));
		List<int> viste = new List<int>();
		// The viewer opened from the results must show prescription 1, then 3 after btnNext,
		// skipping 2.
		Banco.Rispondi(x => x is FormVRic, v =>
		{
			viste.Add(Banco.Segno((Bitmap)((Bitmap[])Banco.Campo(v, "btm"))[0]));
			Banco.Clicca(v, "btnNext");
			viste.Add(Banco.Segno((Bitmap)((Bitmap[])Banco.Campo(v, "btm"))[0]));
			v.Close();
		});
		Banco.Clicca(c, "btnVisualizza");
		Assert.Equal(new[] { 1, 3 }, viste);
		((TextBox)Banco.Campo(c, "txtCerca")).Text = "RSSMRA";
		Banco.Clicca(c, "btnCerca");
		// A partial code finds prescription 2, listed as its number, three spaces and the full
		// code.
		Assert.Equal("2   RSSMRA80A01H501U", trovate.Items.Cast<string>().Single());
		c.Close();
		f.Close();
	}

	[Fact]
	public void FormVRic_mostra_i_prodotti_di_ZENTEFEN_Farm()
	{
		string file = Path.Combine(Banco.Nuova(), "prodotti.txt");
		File.WriteAllText(file, "012345678;PARACETAMOLO 500MG 20 CPR\n");
		// Port 0 lets the system choose a free port; Porta reads it back for the address below.
		ServerFarm s = new ServerFarm(file, 0);
		// Servi never returns, so it runs on a background thread that ends with the test process.
		new Thread(s.Servi) { IsBackground = true }.Start();
		FormMain f = Banco.Main(u => u.RGB = true);
		Banco.Salva(f, 1, 0);
		RicetteConto rc = (RicetteConto)Banco.Campo(f, "ricette");
		Banco.Sql(rc.dbCnn, "INSERT INTO prodotto (codice_prod, ricetta, posizione) SELECT @p0, id, 0 FROM ricetta", "012345678");
		Banco.Sql(rc.dbCnn, "INSERT INTO prodotto (codice_prod, ricetta, posizione) SELECT @p0, id, 1 FROM ricetta", "099999999");
		FormVRic v = new FormVRic(rc, 0, (List<long>)Banco.Campo(f, "idVisualizzati"), (ZENTEFENTarCfg)Banco.Campo(f, "utCfg"), new win_zentefen("localhost:" + s.Porta));
		// The code found in the product file gets its description; 099999999, which the server
		// answers with NO, gets an empty one.
		Assert.Equal(new[] { "PARACETAMOLO 500MG 20 CPR", "" }, ((analisiRicetta.barcodeData)Banco.Campo(v, "bdata")).codProd.Take(2));
		f.Close();
	}
}
