// Stand-in for System.Data.OleDb.OleDbConnection with the Jet provider (Mono has no working OleDb).
// "Provider=Microsoft.Jet.OLEDB.4.0 (or ACE);Data Source=<file>.mde|.mdb" opens that file as a SQLite
// database through Mono.Data.Sqlite; the tables it links (JetLinks) are attached on opening.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbConnection : DbConnection
	{
		private string _connectionString = "";
		private SqliteConnection _sqlite;

		static OleDbConnection()
		{
			JetFunctions.Register();
		}

		public OleDbConnection()
		{
		}

		public OleDbConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public override string ConnectionString
		{
			get { return _connectionString; }
			// The string is only stored here and is first parsed by DataSource or Open, unlike
			// OleDbConnection, whose setter rejects malformed syntax with ArgumentException.
			set { _connectionString = value ?? ""; }
		}

		/// <summary>The database file, as a full local path.</summary>
		public override string DataSource
		{
			// This gives a full local path, unlike OleDbConnection, which returns the Data Source
			// as written in the connection string.
			get { return ToLocalPath(new OleDbConnectionStringBuilder(ConnectionString).DataSource, null); }
		}

		public override string Database
		{
			get { return ""; }
		}

		/// <summary>The version Jet 4.0 reports.</summary>
		public override string ServerVersion
		{
			// A fixed value, returned even while closed, unlike OleDbConnection, which throws
			// InvalidOperationException when the connection is not open.
			get { return "04.00.0000"; }
		}

		public override ConnectionState State
		{
			get { return _sqlite == null ? ConnectionState.Closed : ConnectionState.Open; }
		}

		internal SqliteConnection Sqlite
		{
			get
			{
				if (_sqlite == null)
				{
					throw new InvalidOperationException("The connection's current state is closed.");
				}
				return _sqlite;
			}
		}

		internal OleDbTransaction ActiveTransaction { get; set; }

		/// <summary>The linked tables of this (front-end) file, read on opening.</summary>
		internal List<JetLink> Links { get; } = new List<JetLink>();

		/// <summary>Attached back-end files: full path to schema name.</summary>
		internal Dictionary<string, string> Attached { get; } = new Dictionary<string, string>(StringComparer.Ordinal);

		public override void Open()
		{
			if (_sqlite != null)
			{
				throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
			}
			var builder = new OleDbConnectionStringBuilder(ConnectionString);
			string provider = builder.Provider;
			if (provider.Length == 0)
			{
				throw new ArgumentException("An OLE DB Provider was not specified in the ConnectionString.  An example would be, 'Provider=SQLOLEDB;'.");
			}
			if (!provider.StartsWith("Microsoft.Jet.OLEDB", StringComparison.OrdinalIgnoreCase) && !provider.StartsWith("Microsoft.ACE.OLEDB", StringComparison.OrdinalIgnoreCase))
			{
				throw new InvalidOperationException(string.Format("The '{0}' provider is not registered on the local machine.", provider));
			}
			string path = DataSource;
			if (!File.Exists(path))
			{
				throw new OleDbException(string.Format("Could not find file '{0}'.", path), OleDbException.E_FAIL);
			}
			// The Data Source file is opened as a SQLite database, so a real Jet .mdb or .mde file
			// fails here, unlike the Jet provider.
			var sqliteBuilder = new SqliteConnectionStringBuilder { DataSource = path, FailIfMissing = true };
			var sqlite = new SqliteConnection(sqliteBuilder.ConnectionString);
			try
			{
				sqlite.Open();
				_sqlite = sqlite;
				JetLinks.Attach(this);
			}
			catch (SqliteException ex)
			{
				_sqlite = null;
				sqlite.Dispose();
				throw OleDbException.From(ex);
			}
			OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
		}

		public override void Close()
		{
			if (_sqlite == null)
			{
				return;
			}
			ActiveTransaction = null;
			Links.Clear();
			Attached.Clear();
			_sqlite.Dispose();
			_sqlite = null;
			OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
		}

		public override void ChangeDatabase(string value)
		{
			throw new NotSupportedException("The Jet provider has one database per connection.");
		}

		public new OleDbTransaction BeginTransaction()
		{
			return (OleDbTransaction)BeginDbTransaction(IsolationLevel.ReadCommitted);
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			if (ActiveTransaction != null)
			{
				throw new InvalidOperationException("OleDbConnection does not support parallel transactions.");
			}
			ActiveTransaction = new OleDbTransaction(this, isolationLevel);
			return ActiveTransaction;
		}

		protected override DbCommand CreateDbCommand()
		{
			return new OleDbCommand(null, this);
		}

		public override DataTable GetSchema(string collectionName)
		{
			return GetSchema(collectionName, null);
		}

		public override DataTable GetSchema(string collectionName, string[] restrictionValues)
		{
			return JetSchema.GetSchema(this, collectionName, restrictionValues);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Close();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// A Jet path as a full local one: quotes dropped, backslashes turned into slashes on Unix, a relative
		/// path taken from baseDirectory (or the current directory).
		/// </summary>
		internal static string ToLocalPath(string path, string baseDirectory)
		{
			path = (path ?? "").Trim().Trim('"', '\'');
			if (path.Length == 0)
			{
				return "";
			}
			if (Path.DirectorySeparatorChar == '/')
			{
				path = path.Replace('\\', '/');
			}
			if (!Path.IsPathRooted(path) && baseDirectory != null)
			{
				path = Path.Combine(baseDirectory, path);
			}
			return Path.GetFullPath(path);
		}
	}
}
