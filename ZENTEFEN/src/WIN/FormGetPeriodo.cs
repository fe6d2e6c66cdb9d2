using System;
using System.Globalization;
using System.Windows.Forms;
using ZENTEFEN.GesData;

namespace ZENTEFEN.WIN
{
	/// <summary>
	/// Asks for a month and for one of the strings that carica gives for that month.
	/// </summary>
	public partial class FormGetPeriodo : Form
	{
		public delegate string[] CaricaComboBox(DateTime data);

		public DataPeriodo DataSelez = new DataPeriodo();
		/// <summary>
		/// The index of the string chosen in the combo.
		/// </summary>
		public int cmbSelezionato;
		private CaricaComboBox carica;
		/// <summary>
		/// True once the shown dialog is set up: from then on a change of month reloads the combo.
		/// </summary>
		private bool pronto;

		/// <summary>
		/// periodoLibero would let the user choose the kind of period; the program passes false,
		/// and one month (UNSOLOMESE) is the only kind there is. The period starts as the month
		/// of data.
		/// </summary>
		public FormGetPeriodo(bool periodoLibero, DateTime data, ZENTEFENColor colori, CaricaComboBox carica, string etichetta)
		{
			InitializeComponent();
			this.BackColor = colori.Sfondo;
			this.ForeColor = colori.Testo;
			this.carica = carica;
			lblEtichetta.Text = etichetta;
			cmbMese.Items.AddRange(CultureInfo.CurrentCulture.DateTimeFormat.MonthNames);
			cmbMese.Items.RemoveAt(12);
			DataSelez.Periodo = periodi.UNSOLOMESE;
			DataSelez.DtInizio = new DateTime(data.Year, data.Month, 1);
		}

		private DateTime MeseScelto()
		{
			return new DateTime((int)numAnno.Value, cmbMese.SelectedIndex + 1, 1);
		}

		private void CaricaCombo()
		{
			cmbCombo.Items.Clear();
			cmbCombo.Items.AddRange(carica(MeseScelto()));
			if (cmbCombo.Items.Count > 0)
				cmbCombo.SelectedIndex = 0;
		}

		/// <summary>
		/// Each time it is shown, the dialog starts from the period chosen last and reloads the
		/// combo, whose strings may have changed since.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			pronto = false;
			if (Visible)
			{
				numAnno.Value = DataSelez.DtInizio.Year;
				cmbMese.SelectedIndex = DataSelez.DtInizio.Month - 1;
				CaricaCombo();
				if (cmbSelezionato < cmbCombo.Items.Count)
					cmbCombo.SelectedIndex = cmbSelezionato;
				pronto = true;
			}
		}

		private void mese_Changed(object sender, EventArgs e)
		{
			if (pronto)
				CaricaCombo();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			DataSelez.DtInizio = MeseScelto();
			cmbSelezionato = cmbCombo.SelectedIndex;
			DialogResult = DialogResult.OK;
		}
	}
}
