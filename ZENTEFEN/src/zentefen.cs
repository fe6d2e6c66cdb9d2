using System;
using System.IO;
using System.Net.Sockets;

namespace ZENTEFEN
{
	/// <summary>
	/// The product record that Cerca fills.
	/// </summary>
	public class RECORD_ARCHIVIO
	{
		public string descr;
	}

	/// <summary>
	/// Connection to the ZENTEFEN Farm server. One request line, one answer line:
	/// "CERCA tipo codice" is answered "OK descrizione" when the product exists, "NO" otherwise.
	/// </summary>
	public class zentefen
	{
		public RECORD_ARCHIVIO arc = new RECORD_ARCHIVIO();
		private TcpClient client;
		private StreamReader lettore;
		private StreamWriter scrittore;

		/// <summary>
		/// indirizzo is "host:porta". Throws when the server cannot be reached.
		/// </summary>
		public zentefen(string indirizzo)
		{
			int dp = indirizzo.LastIndexOf(':');
			client = new TcpClient(indirizzo.Substring(0, dp), Convert.ToInt32(indirizzo.Substring(dp + 1)));
			lettore = new StreamReader(client.GetStream());
			scrittore = new StreamWriter(client.GetStream());
			scrittore.AutoFlush = true;
		}

		/// <summary>
		/// Asks the server for a product; true with arc.descr set when it exists.
		/// </summary>
		public bool Cerca(string codice, int tipo)
		{
			scrittore.WriteLine("CERCA " + tipo + " " + codice);
			string risposta = lettore.ReadLine();
			if (risposta == null || !risposta.StartsWith("OK "))
				return false;
			arc.descr = risposta.Substring(3);
			return true;
		}

		public void ConClose()
		{
			client.Close();
		}
	}

	/// <summary>
	/// The connection the Windows program holds.
	/// </summary>
	public class win_zentefen : zentefen
	{
		public win_zentefen(string indirizzo) : base(indirizzo)
		{
		}
	}
}
