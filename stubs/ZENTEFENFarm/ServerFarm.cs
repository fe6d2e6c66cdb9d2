// Stand-in for the ZENTEFEN Farm server, the pharmacy's management program on another host, which
// cannot be had here. It listens on this machine and answers each line "CERCA tipo codice" with
// "OK descrizione" or "NO", from a text file of products, one "codice;descrizione" a line.
// Start: mono ZENTEFENFarm.exe prodotti.txt [porta]   (the port is 7070 unless given)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class ServerFarm
{
	private Dictionary<string, string> prodotti = new Dictionary<string, string>();
	private TcpListener ascolto;

	public static void Main(string[] args)
	{
		ServerFarm s = new ServerFarm(args[0], args.Length > 1 ? Convert.ToInt32(args[1]) : 7070);
		Console.WriteLine("ZENTEFEN Farm in ascolto sulla porta " + s.Porta);
		s.Servi();
	}

	public ServerFarm(string fileProdotti, int porta)
	{
		foreach (string riga in File.ReadAllLines(fileProdotti))
		{
			int sep = riga.IndexOf(';');
			if (sep > 0)
				prodotti[riga.Substring(0, sep).Trim()] = riga.Substring(sep + 1).Trim();
		}
		ascolto = new TcpListener(IPAddress.Loopback, porta);
		ascolto.Start();
	}

	public int Porta
	{
		get { return ((IPEndPoint)ascolto.LocalEndpoint).Port; }
	}

	/// <summary>
	/// Accepts clients until the process ends, each on its own thread.
	/// </summary>
	public void Servi()
	{
		while (true)
		{
			TcpClient c = ascolto.AcceptTcpClient();
			Thread t = new Thread(() => Rispondi(c));
			t.IsBackground = true;
			t.Start();
		}
	}

	/// <summary>
	/// Answers one client's lines until it goes; a client that drops the connection ends only
	/// its own thread.
	/// </summary>
	private void Rispondi(TcpClient c)
	{
		try
		{
			using (c)
			using (StreamReader r = new StreamReader(c.GetStream()))
			using (StreamWriter w = new StreamWriter(c.GetStream()))
			{
				string riga;
				while ((riga = r.ReadLine()) != null)
				{
					string[] parti = riga.Split(new[] { ' ' }, 3);
					string descr;
					if (parti.Length == 3 && parti[0] == "CERCA" && prodotti.TryGetValue(parti[2], out descr))
						w.WriteLine("OK " + descr);
					else
						w.WriteLine("NO");
					w.Flush();
				}
			}
		}
		catch (IOException)
		{
		}
	}
}
