/*
 * Tests for the prescription list of FormMain: grouping into ranges of one hundred, the next free
 * number per account, overwriting, the viewer with its printout, and removal from the grid. Each
 * test builds a fresh form with Banco.Main, stores prescriptions through Banco.Salva, reads
 * private controls by field name, and closes the form at the end.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using SolleFen;
using Xunit;

public class RicetteTest
{
	/// <summary>
	/// Returns the captions of the group list in display order.
	/// </summary>
	static string[] Gruppi(FormMain f)
	{
		return ((ListView)Banco.Campo(f, "lstMazz")).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
	}

	/// <summary>
	/// Returns the first cell of every grid row, which holds the prescription number as a long.
	/// </summary>
	static object[] Numeri(FormMain f)
	{
		return ((DataGridView)Banco.Campo(f, "dgvRicette")).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value).ToArray();
	}

	static void CliccaCella(FormMain f, int colonna, int riga)
	{
		// Raises the grid's CellClick handler directly with a left click, without passing through
		// mouse hit-testing.
		Banco.Chiama(f, "dgvRicette_CellClick", null, new DataGridViewCellMouseEventArgs(colonna, riga, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
	}

	[Fact]
	public void Un_gruppo_elenca_le_sue_ricette_e_la_100_sta_nel_primo()
	{
		FormMain f = Banco.Main();
		foreach (int n in new[] { 100, 101 })
			Banco.Salva(f, n, 0);
		// 100 closes the first range and 101 opens the second, so each lands in a different group.
		Assert.Equal(new[] { "Ricette 1-100", "Ricette 101-200" }, Gruppi(f));
		// The grid starts on the first group and shows only its prescriptions.
		Assert.Equal(new object[] { 100L }, Numeri(f));
		((ListView)Banco.Campo(f, "lstMazz")).Items[1].Selected = true;
		// Selecting the second group reloads the grid with that group's prescriptions.
		Assert.Equal(new object[] { 101L }, Numeri(f));
		f.Close();
	}

	[Fact]
	public void GetNextRic_segue_la_piu_alta_del_mese_e_del_conto()
	{
		FormMain f = Banco.Main();
		RicetteConto rc = (RicetteConto)Banco.Campo(f, "ricette");
		// With nothing stored the next number is 1; after 7 it is 8, not the count plus one.
		Assert.Equal(1, rc.GetNextRic());
		Banco.Salva(f, 7, 0);
		Assert.Equal(8, rc.GetNextRic());
		// Another account has no prescriptions of its own, so it starts again from 1.
		rc.conto = "1";
		Assert.Equal(1, rc.GetNextRic());
		f.Close();
	}

	[Fact]
	public void Sovrascrivere_sostituisce_la_ricetta()
	{
		FormMain f = Banco.Main();
		RicetteConto rc = (RicetteConto)Banco.Campo(f, "ricette");
		Banco.Salva(f, 1, 0);
		// Saving a number that already exists is refused, and the refusal arrives wrapped in
		// TargetInvocationException.
		Assert.Throws<System.Reflection.TargetInvocationException>(() => Banco.Salva(f, 1, 1));
		// With true as the last argument the same number is replaced by a page marked 2, leaving
		// exactly one row.
		Banco.Chiama(f, "inserisciRicetta", new[] { Banco.Pagina(2), null }, 1, rc, true);
		DbCommand cmd = rc.dbCnn.CreateCommand();
		cmd.CommandText = "SELECT immagine FROM ricetta";
		using (DbDataReader r = cmd.ExecuteReader())
		{
			Assert.True(r.Read());
			Assert.Equal(2, Banco.Segno(System.Drawing.Image.FromStream(new System.IO.MemoryStream((byte[])r[0]))));
			Assert.False(r.Read());
		}
		f.Close();
	}

	[Fact]
	public void Visualizza_scorre_le_ricette_e_stampa_il_lato_corrente()
	{
		FormMain f = Banco.Main(c => c.RGB = true);
		Banco.Salva(f, 1, 0, 1);
		Banco.Salva(f, 2, 2);
		string[] viste = new string[4];
		Bitmap foglio = new Bitmap(400, 600);
		// The viewer is modal, so its answer must be registered before the cell click that opens
		// it.
		Banco.Rispondi(x => x is FormVRic, v =>
		{
			Label numero = (Label)Banco.Campo(v, "lblNumRic");
			viste[0] = numero.Text;
			Bitmap primo = ((Bitmap[])Banco.Campo(v, "btm"))[0];
			Banco.Clicca(v, "btnNext");
			// Moving on disposes the previous bitmap, and a disposed Bitmap throws
			// ArgumentException when read.
			Assert.Throws<ArgumentException>(() => primo.Width);
			viste[1] = numero.Text;
			// With two prescriptions, the second is the last, so Next is disabled there.
			viste[2] = ((Button)Banco.Campo(v, "btnNext")).Enabled.ToString();
			Banco.Clicca(v, "btnPrev");
			viste[3] = numero.Text;
			Banco.Clicca(v, "btnRetro");
			using (Graphics g = Graphics.FromImage(foglio))
			{
				g.Clear(Color.White);
				// After switching to the back side, printing draws the back of prescription 1,
				// stored with mark 1.
				Banco.Chiama(v, "printDocument1_PrintPage", null, new PrintPageEventArgs(g, new Rectangle(0, 0, 260, 340), new Rectangle(0, 0, 400, 600), null));
			}
			v.Close();
		});
		CliccaCella(f, 2, 0);
		Assert.Equal(new[] { "1", "2", "False", "1" }, viste);
		Assert.Equal(1, Banco.Segno(foglio));
		f.Close();
	}

	[Fact]
	public void Rimuovi_sull_ultima_riga_elimina_la_ricetta_e_il_programma_resta()
	{
		FormMain f = Banco.Main();
		Banco.Salva(f, 1, 0);
		Banco.Salva(f, 2, 0);
		Banco.Rispondi(x => x.Text == "Elimina ricetta", x => x.DialogResult = DialogResult.Yes);
		DataGridView dgv = (DataGridView)Banco.Campo(f, "dgvRicette");
		// Column 3 of row 1 is the remove cell of the last row.
		Rectangle cella = dgv.GetCellDisplayRectangle(3, 1, false);
		Point p = new Point(cella.X + cella.Width / 2, cella.Y + cella.Height / 2);
		// A real mouse click at the cell centre goes through the grid's own hit-testing, unlike
		// CliccaCella.
		typeof(DataGridView).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.Invoke(dgv, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
		// Waits until the grid is down to one row before checking.
		Banco.Attendi(() => Numeri(f).Length == 1);
		Assert.Equal(new object[] { 1L }, Numeri(f));
		Assert.True(f.Visible);
		f.Close();
	}
}
