/*
 * Edits the ZENTEFENTarCfg passed in, in place: the constructor fills each control from it, and
 * only the OK click writes the controls back into that object, saves it and closes with OK. Browse
 * picks the data folder; the scanner button hands over to Twain.Select.
 */
using System;
using System.Windows.Forms;
using TwainLib;

namespace SolleFen
{
	/// <summary>
	/// Edits the settings; OK saves them, Annulla leaves them as they were.
	/// </summary>
	public partial class FormImpostazioni : Form
	{
		private ZENTEFENTarCfg utCfg;
		private Twain tw;

		public FormImpostazioni(ZENTEFENTarCfg utCfg, Twain tw)
		{
			InitializeComponent();
			this.utCfg = utCfg;
			this.tw = tw;

			txtPosizioneDati.Text = utCfg.PosizioneDati;
			// The stored index must lie within the combo's items, or setting SelectedIndex throws.
			cmbModalitaAcquisizione.SelectedIndex = utCfg.modalitaAcquisizione;
			chkRGB.Checked = utCfg.RGB;
			chkImmSoloFronte.Checked = utCfg.immSoloFronte;
			chkVisErrori.Checked = utCfg.visErrori;
			chkCheckBarcode.Checked = utCfg.checkBarcode;
			// Any stored value other than 1 shows as index 0, so OK turns, say, a stored 2 into 0.
			cmbModalitaAnalisiBarcode.SelectedIndex = utCfg.modalitaAnalisiBarcode == 1 ? 1 : 0;
			chkCheckTesti.Checked = utCfg.checkTesti;
			chkVisualizzaDatabase.Checked = utCfg.visualizzaDatabase;
			chkConnettiZENTEFENFarm.Checked = utCfg.connettiZENTEFENFarm;
		}

		private void btnSfoglia_Click(object sender, EventArgs e)
		{
			folderBrowserDialog1.SelectedPath = txtPosizioneDati.Text;
			if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
				txtPosizioneDati.Text = folderBrowserDialog1.SelectedPath;
		}

		private void btnScanner_Click(object sender, EventArgs e)
		{
			tw.Select();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			utCfg.PosizioneDati = txtPosizioneDati.Text;
			utCfg.modalitaAcquisizione = cmbModalitaAcquisizione.SelectedIndex;
			utCfg.RGB = chkRGB.Checked;
			utCfg.immSoloFronte = chkImmSoloFronte.Checked;
			utCfg.visErrori = chkVisErrori.Checked;
			utCfg.checkBarcode = chkCheckBarcode.Checked;
			utCfg.modalitaAnalisiBarcode = cmbModalitaAnalisiBarcode.SelectedIndex;
			utCfg.checkTesti = chkCheckTesti.Checked;
			utCfg.visualizzaDatabase = chkVisualizzaDatabase.Checked;
			utCfg.connettiZENTEFENFarm = chkConnettiZENTEFENFarm.Checked;
			// Saved before DialogResult is set, which closes the dialog.
			utCfg.Save();
			DialogResult = DialogResult.OK;
		}
	}
}
