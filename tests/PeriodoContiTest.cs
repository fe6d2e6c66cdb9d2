/*
 * Checks conti: adding them through FormConti, a list the database rejects, and choosing a period
 * and conto with FormGetPeriodo. AggiungiConti fills dgvConti with code and description pairs and
 * presses OK. The tests read the result through FormMain.GetStrConti, a new RicetteConto and the
 * main window's labels.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SolleFen;
using Xunit;
using ZENTEFEN.WIN;

public class PeriodoContiTest
{
	static void AggiungiConti(Form x, params string[] conti)
	{
		DataGridView g = (DataGridView)Banco.Campo(x, "dgvConti");
		// The arguments come in pairs, code then description.
		for (int i = 0; i < conti.Length; i += 2)
			g.Rows.Add(conti[i], conti[i + 1]);
		Banco.Clicca(x, "btnOK");
	}

	[Fact]
	public void I_conti_salvati_tornano_nel_periodo_e_nella_descrizione()
	{
		FormMain f = Banco.Main();
		Banco.Rispondi(x => x is FormConti, x => AggiungiConti(x, "1", "Principale", "2", "Ospedale"));
		Banco.Clicca(f, "btnConti");
		string dati = ((ZENTEFENTarCfg)Banco.Campo(f, "utCfg")).PosizioneDati;
		// Once conti are saved, GetStrConti lists them, without the 0 it gives when none are
		// saved.
		Assert.Equal(new[] { "1", "2" }, f.GetStrConti(DateTime.Now));
		Assert.Equal("Ospedale", new RicetteConto(DateTime.Now.Year, DateTime.Now.Month, "2", dati).descrConto);
		f.Close();
	}

	[Fact]
	public void Un_conto_rifiutato_dal_database_lascia_aperto_il_dialogo_e_non_salva()
	{
		FormMain f = Banco.Main();
		RicetteConto rc = (RicetteConto)Banco.Campo(f, "ricette");
		FormConti c = new FormConti(rc.dbCnn);
		bool messaggio = false;
		Banco.Rispondi(x => x == c, x =>
		{
			// Registered before OK is pressed, so it answers the message box that the duplicate
			// code "1" brings up.
			Banco.Rispondi(m => m.Text == "Conti non salvati", m => { messaggio = true; m.Close(); });
			AggiungiConti(x, "1", "Principale", "1", "Doppio");
			Assert.True(messaggio);
			// A rejection must leave the dialog open; the test then closes it itself.
			Assert.True(x.Visible);
			x.Close();
		});
		c.ShowDialog();
		// Nothing was saved, so only conto 0 remains.
		Assert.Equal(new[] { "0" }, f.GetStrConti(DateTime.Now));
		f.Close();
	}

	[Fact]
	public void Impostazione_Periodo_mostra_il_mese_e_il_conto_scelti()
	{
		FormMain f = Banco.Main();
		string dati = ((ZENTEFENTarCfg)Banco.Campo(f, "utCfg")).PosizioneDati;
		RicetteConto nov = new RicetteConto(2026, 11, "2", dati);
		Banco.Rispondi(x => x is FormConti, x => AggiungiConti(x, "1", "Principale", "2", "Ospedale"));
		// These conti go into the November 2026 database, not the current month's.
		new FormConti(nov.dbCnn).ShowDialog();
		// Prescription 5 is stored in conto 2 of November 2026.
		Banco.Chiama(f, "inserisciRicetta", new[] { Banco.Pagina(0), null }, 5, nov, false);
		Banco.Rispondi(x => x is FormGetPeriodo, x =>
		{
			((NumericUpDown)Banco.Campo(x, "numAnno")).Value = 2026;
			((ComboBox)Banco.Campo(x, "cmbMese")).SelectedIndex = 10;
			((ComboBox)Banco.Campo(x, "cmbCombo")).SelectedItem = "2";
			// Year 2026, month index 10 (November, counting from 0) and conto 2 are chosen before
			// OK.
			Banco.Clicca(x, "btnOK");
		});
		Banco.Clicca(f, "btnImpostazionePeriodo");
		Assert.Equal(CultureInfo.CurrentCulture.DateTimeFormat.MonthNames[10] + " 2026", ((Label)Banco.Campo(f, "lblPeriodo")).Text);
		Assert.Equal("Conto: 2 Ospedale", ((Label)Banco.Campo(f, "lblConto")).Text);
		// Prescription 5 shows as the single group Ricette 1-100.
		Assert.Equal("Ricette 1-100", ((ListView)Banco.Campo(f, "lstMazz")).Items.Cast<ListViewItem>().Single().Text);
		f.Close();
	}
}
