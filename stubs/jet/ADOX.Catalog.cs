// Stand-in for ADOX.Catalog and ADOX.CatalogClass (ADOX is COM; Mono has no COM): the tables of a Jet
// file, read through the Jet stand-in, and Create for a new, empty file.
using System;
using System.Data.OleDb;
using System.IO;
using System.Runtime.InteropServices;
using Mono.Data.Sqlite;

namespace ADOX
{
	public class Catalog
	{
		/// <summary>ADO error codes: adErrItemNotFound, adErrFeatureNotAvailable, adErrObjectClosed.</summary>
		internal const int adErrItemNotFound = -2146825023, adErrFeatureNotAvailable = -2146825037, adErrObjectClosed = -2146824584;

		private ADODB.Connection _connection;

		/// <summary>The ADODB.Connection the catalog reads; set with a connection or a connection string.</summary>
		public object ActiveConnection
		{
			get { return _connection; }
			set { let_ActiveConnection(value); }
		}

		public void let_ActiveConnection(object pVal)
		{
			var connection = pVal as ADODB.Connection;
			if (connection == null)
			{
				connection = new ADODB.Connection();
				connection.Open(Convert.ToString(pVal));
			}
			_connection = connection;
		}

		/// <summary>Read anew on every access, so it always shows the file as it is.</summary>
		public Tables Tables
		{
			get { return new Tables(this); }
		}

		/// <summary>Creates an empty database file and makes a connection to it the active one.</summary>
		public object Create(string ConnectString)
		{
			string path = OleDbConnection.ToLocalPath(new OleDbConnectionStringBuilder(ConnectString).DataSource, null);
			if (File.Exists(path))
			{
				throw new COMException("Database already exists.", OleDbException.E_FAIL);
			}
			SqliteConnection.CreateFile(path);
			let_ActiveConnection(ConnectString);
			return _connection;
		}

		internal OleDbConnection OleDb
		{
			get
			{
				if (_connection == null || _connection.State != (int)ADODB.ObjectStateEnum.adStateOpen)
				{
					throw new COMException("Operation is not allowed when the object is closed.", adErrObjectClosed);
				}
				return _connection.OleDb;
			}
		}
	}

	public class CatalogClass : Catalog
	{
	}
}
