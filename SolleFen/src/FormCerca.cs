/*
 * Searching fills two collections in the same order, the ids in idTrovati and their display lines
 * in lstRisultati, so a list index is also an index into idTrovati. Showing the selection, by
 * button or by double-clicking the list, hands that index and the whole id list to FormVRic.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Windows.Forms;
using ZENTEFEN;

namespace SolleFen
{
	/// <summary>
	/// Finds the prescriptions of the current period and account by codice fiscale or product
	/// code, and shows the ones found in FormVRic.
	/// </summary>
	public partial class FormCerca : Form
	{
		private RicetteConto ricette;
		private ZENTEFENTarCfg utCfg;
		private win_zentefen cn;
		/// <summary>
		/// Kept parallel to lstRisultati.Items, which is why both are cleared together before each
		/// search.
		/// </summary>
		private List<long> idTrovati = new List<long>();

		public FormCerca(RicetteConto ricette, ZENTEFENTarCfg utCfg, win_zentefen cn)
		{
			InitializeComponent();
			this.ricette = ricette;
			this.utCfg = utCfg;
			this.cn = cn;
		}

		private void btnCerca_Click(object sender, EventArgs e)
		{
			lstRisultati.Items.Clear();
			idTrovati.Clear();
			if (txtCerca.Text == "")
			{
				MessageBox.Show("Scrivere il testo da cercare", "Cerca", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			DbCommand cmd = ricette.dbCnn.CreateCommand();
			cmd.CommandText = "SELECT id, nric, cod_fiscale FROM ricetta WHERE mese=@mese AND conto=@conto AND anno=@anno "
				+ "AND (cod_fiscale LIKE @testo OR id IN (SELECT ricetta FROM prodotto WHERE codice_prod LIKE @testo)) ORDER BY nric";
			cmd.Parameters.Add(new SQLiteParameter("@mese", ricette.mese));
			cmd.Parameters.Add(new SQLiteParameter("@conto", ricette.conto));
			cmd.Parameters.Add(new SQLiteParameter("@anno", ricette.anno));
			// The text is wrapped in % so LIKE matches it anywhere: "ABC" becomes "%ABC%",
			// matching a fiscal code or any product code of the prescription that contains ABC.
			cmd.Parameters.Add(new SQLiteParameter("@testo", "%" + txtCerca.Text + "%"));
			using (DbDataReader r = cmd.ExecuteReader())
			{
				while (r.Read())
				{
					idTrovati.Add((long)r[0]);
					lstRisultati.Items.Add(r[1] + "   " + r[2]);
				}
			}

			// Selecting the first result lets Visualizza work without a click on the list.
			if (idTrovati.Count == 0)
				MessageBox.Show("Nessuna ricetta trovata", "Cerca", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			else
				lstRisultati.SelectedIndex = 0;
		}

		private void btnVisualizza_Click(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, as after a search with no results.
			if (lstRisultati.SelectedIndex >= 0)
			{
				FormVRic frmVr = new FormVRic(ricette, lstRisultati.SelectedIndex, idTrovati, utCfg, cn);
				frmVr.ShowDialog();
			}
		}

		private void btnChiudi_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
