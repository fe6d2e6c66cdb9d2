using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolleFen;
using Xunit;

/// <summary>
/// The test bench: settings and data in new folders, the program's windows and dialogs driven as
/// a user drives them.
/// </summary>
static class Banco
{
	static Banco()
	{
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", Nuova());
	}

	public static string Nuova()
	{
		string d = Path.Combine(Path.GetTempPath(), "sollefen-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(d);
		return d;
	}

	/// <summary>
	/// Saves settings with a new data folder, then opens the main window on them.
	/// </summary>
	public static FormMain Main(Action<ZENTEFENTarCfg> imposta = null)
	{
		ZENTEFENTarCfg cfg = new ZENTEFENTarCfg();
		cfg.PosizioneDati = Nuova();
		if (imposta != null)
			imposta(cfg);
		cfg.Save();
		FormMain f = new FormMain(null);
		f.Show();
		Application.DoEvents();
		return f;
	}

	public static object Campo(object o, string nome)
	{
		return o.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
	}

	public static object Chiama(object o, string nome, params object[] a)
	{
		return o.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
			.First(m => m.Name == nome && m.GetParameters().Length == a.Length).Invoke(o, a);
	}

	public static void Clicca(object f, string bottone)
	{
		((Button)Campo(f, bottone)).PerformClick();
	}

	/// <summary>
	/// Once the program waits on a window that trova knows, azione answers it.
	/// </summary>
	public static void Rispondi(Func<Form, bool> trova, Action<Form> azione)
	{
		EventHandler h = null;
		h = delegate
		{
			Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && trova(x));
			if (f != null)
			{
				Application.Idle -= h;
				try
				{
					azione(f);
				}
				catch
				{
					// A failed check must not leave the program waiting on the window.
					f.Close();
					throw;
				}
			}
		};
		Application.Idle += h;
	}

	/// <summary>
	/// Runs the message loop until fatto, at most 20 seconds.
	/// </summary>
	public static void Attendi(Func<bool> fatto)
	{
		DateTime fine = DateTime.Now.AddSeconds(20);
		while (!fatto() && DateTime.Now < fine)
			Application.DoEvents();
		Assert.True(fatto());
	}

	/// <summary>
	/// A page whose mark, a black square, stands at place n.
	/// </summary>
	public static Bitmap Pagina(int n)
	{
		Bitmap b = new Bitmap(260, 340);
		using (Graphics g = Graphics.FromImage(b))
		{
			g.Clear(Color.White);
			g.FillRectangle(Brushes.Black, 10 + n * 30, 10, 20, 20);
		}
		return b;
	}

	/// <summary>
	/// The place of the page's mark; -1 when there is none.
	/// </summary>
	public static int Segno(Image img)
	{
		Bitmap b = new Bitmap(img);
		for (int n = 0; 20 + n * 30 < b.Width; n++)
			if (b.GetPixel(20 + n * 30, 20).GetBrightness() < 0.5)
				return n;
		return -1;
	}

	/// <summary>
	/// Runs SQL on a database (the program's, or one a test makes), the values bound as @p0, @p1, ...
	/// </summary>
	public static void Sql(System.Data.Common.DbConnection cnn, string sql, params object[] valori)
	{
		System.Data.Common.DbCommand cmd = cnn.CreateCommand();
		cmd.CommandText = sql;
		for (int i = 0; i < valori.Length; i++)
			cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@p" + i, valori[i]));
		cmd.ExecuteNonQuery();
	}

	/// <summary>
	/// Stores a prescription as a scan does, then reloads the period as after a scan.
	/// </summary>
	public static void Salva(FormMain f, int nric, int fronte, int retro = -1)
	{
		Chiama(f, "inserisciRicetta", new Bitmap[] { Pagina(fronte), retro < 0 ? null : Pagina(retro) }, nric, Campo(f, "ricette"), false);
		Chiama(f, "impostaPeriodoRicetta");
	}
}
