using System;
using System.Windows.Forms;

namespace ZENTEFEN.WIN
{
	public enum MemoryBoxResult
	{
		Yes,
		YesAll,
		No,
		NoAll,
		Cancel
	}

	/// <summary>
	/// A question whose answer may hold for the questions after it; closing the window is Cancel.
	/// </summary>
	public partial class MemoryBox : Form
	{
		private MemoryBoxResult risultato;

		public MemoryBox()
		{
			InitializeComponent();
		}

		public string LabelText
		{
			get { return lblMessaggio.Text; }
			set { lblMessaggio.Text = value; }
		}

		public MemoryBoxResult ShowMemoryDialog()
		{
			risultato = MemoryBoxResult.Cancel;
			ShowDialog();
			return risultato;
		}

		private void btnRisposta_Click(object sender, EventArgs e)
		{
			risultato = (MemoryBoxResult)((Button)sender).Tag;
			Close();
		}
	}
}
