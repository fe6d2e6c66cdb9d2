using System;
using System.Configuration;
using System.Net.Sockets;
using System.Windows.Forms;
using ZENTEFEN;

namespace SolleFen
{
	static class Program
	{
		/// <summary>
		/// Loads the settings, connects to ZENTEFEN Farm when they ask for it (its address is in
		/// App.config) and runs the main window.
		/// </summary>
		[STAThread]
		static void Main()
		{
			ZENTEFENTarCfg utCfg = ZENTEFENTarCfg.Load();
			win_zentefen cn = null;

			if (utCfg.connettiZENTEFENFarm)
			{
				string indirizzo = ConfigurationManager.AppSettings["indirizzoZENTEFENFarm"];
				try
				{
					cn = new win_zentefen(indirizzo);
				}
				catch (SocketException e)
				{
					MessageBox.Show("Impossibile collegarsi a ZENTEFEN Farm (" + indirizzo + "): " + e.Message
						+ "\nI prodotti saranno mostrati con il loro codice.", "ZENTEFEN Farm",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}

			Application.Run(new FormMain(cn));
		}
	}
}
