// Stand-in for the Access database engine (the Jet OLE DB provider) that Importa opens through
// System.Data.OleDb: the engine is a host program that cannot be had here, and Mono's OleDb is not
// implemented. Compiled into SolleFen.exe, where these types take the place of System.Data's. The
// "mdb" is an SQLite file with the same tables and columns; everything hands on to
// System.Data.SQLite, the ? marks bound in the order the parameters are added.
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		private SQLiteConnection cnn;

		/// <summary>
		/// Takes the file from "Data Source="; "Provider=" is ignored.
		/// </summary>
		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder cs = new DbConnectionStringBuilder();
			cs.ConnectionString = connectionString;
			SQLiteConnectionStringBuilder sqlite = new SQLiteConnectionStringBuilder();
			sqlite.DataSource = (string)cs["Data Source"];
			cnn = new SQLiteConnection(sqlite.ToString());
		}

		public void Open()
		{
			cnn.Open();
		}

		public void Close()
		{
			cnn.Close();
		}

		public OleDbCommand CreateCommand()
		{
			return new OleDbCommand(cnn.CreateCommand());
		}
	}

	public class OleDbCommand
	{
		private SQLiteCommand cmd;

		internal OleDbCommand(SQLiteCommand cmd)
		{
			this.cmd = cmd;
		}

		public string CommandText
		{
			get { return cmd.CommandText; }
			set { cmd.CommandText = value; }
		}

		public SQLiteParameterCollection Parameters
		{
			get { return cmd.Parameters; }
		}

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(cmd.ExecuteReader());
		}
	}

	public class OleDbDataReader : IDisposable
	{
		private SQLiteDataReader r;

		internal OleDbDataReader(SQLiteDataReader r)
		{
			this.r = r;
		}

		public bool Read()
		{
			return r.Read();
		}

		public object this[string colonna]
		{
			get { return r[colonna]; }
		}

		public void Dispose()
		{
			r.Dispose();
		}
	}
}
