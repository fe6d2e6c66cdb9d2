/*
 * Starts the program as a user would, then checks the settings dialog. The first test runs the
 * assembly's entry point on saved settings and reads the main window through a Banco.Rispondi
 * handler. The second changes settings in FormImpostazioni and reads them back with
 * ZENTEFENTarCfg.Load.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SolleFen;
using Xunit;

public class AvvioImpostazioniTest
{
	[Fact]
	public void L_avvio_apre_FormMain_sul_mese_corrente_e_sul_conto_0()
	{
		ZENTEFENTarCfg cfg = new ZENTEFENTarCfg();
		cfg.PosizioneDati = Banco.Nuova();
		cfg.Save();
		// The windows already open are noted, so the handler picks only the FormMain the entry
		// point creates.
		Form[] prima = Application.OpenForms.Cast<Form>().ToArray();
		string[] visto = null;
		// Waiting until lblConto starts with "Conto" means the window has filled its labels; the
		// handler reads them and closes the window itself.
		Banco.Rispondi(x => x is FormMain && !prima.Contains(x) && ((Label)Banco.Campo(x, "lblConto")).Text.StartsWith("Conto"), x =>
		{
			visto = new[] { ((Label)Banco.Campo(x, "lblPeriodo")).Text, ((Label)Banco.Campo(x, "lblConto")).Text, ((ListView)Banco.Campo(x, "lstMazz")).Items.Count.ToString() };
			x.Close();
		});
		typeof(FormMain).Assembly.EntryPoint.Invoke(null, null);
		DateTime ora = DateTime.Now;
		// Expected: the current month's name in the current culture with the year, conto 0 with an
		// empty description after the space, and no rows in lstMazz.
		Assert.Equal(new[] { CultureInfo.CurrentCulture.DateTimeFormat.MonthNames[ora.Month - 1] + " " + ora.Year, "Conto: 0 ", "0" }, visto);
	}

	[Fact]
	public void Le_impostazioni_salvate_si_ricaricano_e_la_cartella_nuova_e_letta()
	{
		FormMain f = Banco.Main();
		string nuova = Banco.Nuova();
		Banco.Rispondi(x => x is FormImpostazioni, x =>
		{
			((TextBox)Banco.Campo(x, "txtPosizioneDati")).Text = nuova;
			((ComboBox)Banco.Campo(x, "cmbModalitaAcquisizione")).SelectedIndex = 4;
			((ComboBox)Banco.Campo(x, "cmbModalitaAnalisiBarcode")).SelectedIndex = 1;
			((CheckBox)Banco.Campo(x, "chkRGB")).Checked = true;
			((CheckBox)Banco.Campo(x, "chkCheckTesti")).Checked = true;
			Banco.Clicca(x, "btnOK");
		});
		Banco.Clicca(f, "btnSelect");
		ZENTEFENTarCfg c = ZENTEFENTarCfg.Load();
		Assert.Equal(nuova, c.PosizioneDati);
		Assert.Equal(new[] { 4, 1 }, new[] { c.modalitaAcquisizione, c.modalitaAnalisiBarcode });
		// checkBarcode is left as Banco.Main saved it, so it must come back false.
		Assert.Equal(new[] { true, true, false }, new[] { c.RGB, c.checkTesti, c.checkBarcode });
		// Choosing the folder creates the month's database there, for example 202611.db in
		// November 2026.
		Assert.True(File.Exists(Path.Combine(nuova, DateTime.Now.ToString("yyyyMM") + ".db")));
		f.Close();
	}
}
