using System;
using System.Windows.Forms;

namespace SolleFen
{
	/// <summary>
	/// Asks for the number of the first prescription to scan; lblNumRic holds it.
	/// </summary>
	public partial class FormChiediRicetta : Form
	{
		public FormChiediRicetta(int numero)
		{
			InitializeComponent();
			nudNumRic.Value = numero;
			lblNumRic.Text = numero.ToString();
		}

		private void nudNumRic_ValueChanged(object sender, EventArgs e)
		{
			lblNumRic.Text = nudNumRic.Value.ToString();
		}
	}
}
