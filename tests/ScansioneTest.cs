using System.Data.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using SolleFen;
using Xunit;

public class ScansioneTest
{
	static FormMain Scansiona(int modalita)
	{
		string pagine = Banco.Nuova();
		for (int n = 0; n < 4; n++)
			Banco.Pagina(n).Save(Path.Combine(pagine, "p" + n + ".png"), ImageFormat.Png);
		System.Environment.SetEnvironmentVariable("SCANNER_PAGINE", pagine);
		FormMain f = Banco.Main(c => c.modalitaAcquisizione = modalita);
		Banco.Rispondi(x => x is FormChiediRicetta, x => Banco.Clicca(x, "btnOK"));
		Banco.Clicca(f, "btnScansione");
		Banco.Attendi(() => f.Enabled && ((ListView)Banco.Campo(f, "lstMazz")).Items.Count == 1);
		return f;
	}

	[Theory]
	[InlineData(0)]
	[InlineData(4)]
	public void Scansione_salva_fronte_e_retro_numerati(int modalita)
	{
		FormMain f = Scansiona(modalita);
		DbCommand cmd = ((RicetteConto)Banco.Campo(f, "ricette")).dbCnn.CreateCommand();
		cmd.CommandText = "SELECT nric, immagine, immagineRetro FROM ricetta ORDER BY nric";
		using (DbDataReader r = cmd.ExecuteReader())
		{
			for (int n = 1; n <= 2; n++)
			{
				Assert.True(r.Read());
				Assert.Equal(n, System.Convert.ToInt32(r[0]));
				Assert.Equal(n * 2 - 2, Banco.Segno(Image.FromStream(new MemoryStream((byte[])r[1]))));
				Assert.Equal(n * 2 - 1, Banco.Segno(Image.FromStream(new MemoryStream((byte[])r[2]))));
			}
			Assert.False(r.Read());
		}
		f.Close();
	}
}
