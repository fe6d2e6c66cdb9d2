using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Windows.Forms;

namespace SolleFen
{
	/// <summary>
	/// The accounts (table conto) of a month: the user adds, changes and removes them; OK saves
	/// them all, Annulla saves nothing.
	/// </summary>
	public partial class FormConti : Form
	{
		private DbConnection dbCnn;

		public FormConti(DbConnection dbCnn)
		{
			InitializeComponent();
			this.dbCnn = dbCnn;

			DbCommand cmd = dbCnn.CreateCommand();
			cmd.CommandText = "SELECT nome, descrizione FROM conto ORDER BY nome";
			using (DbDataReader r = cmd.ExecuteReader())
			{
				while (r.Read())
					dgvConti.Rows.Add(r[0], r[1]);
			}
		}

		/// <summary>
		/// Replaces the table with the rows of the grid. When the database refuses a row (a name
		/// twice, an empty name) nothing is saved, its message is shown and the dialog stays open.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			dgvConti.EndEdit();
			DbTransaction trans = dbCnn.BeginTransaction();
			try
			{
				DbCommand cmd = dbCnn.CreateCommand();
				cmd.Transaction = trans;
				cmd.CommandText = "DELETE FROM conto";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "INSERT INTO conto (nome, descrizione) VALUES (@nome, @descrizione)";
				foreach (DataGridViewRow r in dgvConti.Rows)
				{
					if (r.IsNewRow)
						continue;
					cmd.Parameters.Clear();
					cmd.Parameters.Add(new SQLiteParameter("@nome", r.Cells[0].Value));
					cmd.Parameters.Add(new SQLiteParameter("@descrizione", r.Cells[1].Value));
					cmd.ExecuteNonQuery();
				}
				trans.Commit();
				DialogResult = DialogResult.OK;
			}
			catch (DbException ex)
			{
				trans.Rollback();
				MessageBox.Show(ex.Message, "Conti non salvati", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
