/*
 * OLE DB version of the data provider. Each instance builds a connection string from its
 * datasource, system database, user and password, and uses it for one shared WTConnection.
 * Commands, parameters and adapters are OLE DB objects. Types are mapped by matching positions in
 * parallel lists. Other members check for missing database files, report the file size, and poll
 * or sleep while waiting for data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Threading;

namespace GalviDex.Base
{
	public class WTOleDbDataProvider : WTDataProvider
	{
		private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, LogDestination.None, "%date %exacttime [%pid-%thread] %level %class - %message", null);

		/// <summary>
		/// Each position here is paired with the same position in DbTypesList. VarBinary appears
		/// twice, and IndexOf finds only the first one.
		/// </summary>
		private static List<OleDbType> OleDbTypesList = new List<OleDbType>
		{
			OleDbType.Integer, OleDbType.TinyInt, OleDbType.SmallInt, OleDbType.Boolean, OleDbType.Single, OleDbType.Double,
			OleDbType.VarChar, OleDbType.LongVarWChar, OleDbType.LongVarChar, OleDbType.WChar, OleDbType.Date, OleDbType.DBDate,
			OleDbType.Binary, OleDbType.VarBinary, OleDbType.LongVarBinary, OleDbType.VarBinary, OleDbType.Currency, OleDbType.Guid,
			OleDbType.Decimal
		};

		/// <summary>
		/// Also paired with DbTypesList by position. For a repeated name such as "wchar", IndexOf
		/// returns the first match, index 7.
		/// </summary>
		private static List<string> OleDbTypeNamesList = new List<string>
		{
			"long", "byte", "short", "bit", "single", "double",
			"varchar", "wchar", "longtext", "wchar", "date", "datetime",
			"binary", "varbinary", "longbinary", "varbinary", "currency", "guid",
			"decimal"
		};

		public virtual string SysDBPath { get; set; }

		protected override string CONN_STRING_REGISTRY_KEYNAME { get { return "OleDbConnectionString"; } }

		public override bool ServerExists { get { return base.ServerExists && File.Exists(ServerPath); } }

		/// <summary>
		/// The connection is built from the property values set just above, so they must be
		/// assigned first.
		/// </summary>
		protected WTOleDbDataProvider(string serverPath, string sysDBPath=null, string wtUser="", string password="")
		{
			ServerPath = serverPath;
			SysDBPath = sysDBPath;
			UserId = wtUser;
			Password = password;

			WTConnection = new OleDbConnection(GetConnectionString());
			WTConnection.StateChange += WTConnection_StateChange;
		}

		public override DbCommand GetCommand(string sql, DbConnection conn = null, DbTransaction transaction = null)
		{
			return new OleDbCommand(sql, conn as OleDbConnection, transaction as OleDbTransaction);
		}

		public override DbParameter GetDbParameter(string name, DbType dataType, int size, string srcColumn = null)
		{
			return new OleDbParameter(name, CastFromDbType(dataType), size, srcColumn ?? name);
		}

		OleDbType CastFromDbType(DbType dbtype)
		{
			// A DbType that is not in DbTypesList gives index -1, and the list indexer throws
			// ArgumentOutOfRangeException.
			return WTOleDbDataProvider.OleDbTypesList[DbTypesList.IndexOf(dbtype)];
		}

		DbType CastFromOleDbType(OleDbType oleDbType)
		{
			return DbTypesList[WTOleDbDataProvider.OleDbTypesList.IndexOf(oleDbType)];
		}

		public override DbType GetFieldTypeByName(string typeName)
		{
			// Matching ignores case. For example, "LongText" becomes "longtext", which is at index
			// 8 and so maps to DbTypesList[8]. An unknown name throws ArgumentOutOfRangeException.
			return DbTypesList[WTOleDbDataProvider.OleDbTypeNamesList.IndexOf(typeName.ToLowerInvariant())];
		}

		public override DbType GetFieldTypeByProviderDbType(object providerDbType)
		{
			return CastFromOleDbType((OleDbType)providerDbType);
		}

		public override bool IsNullableField(object metaIsNullable)
		{
			return (bool)metaIsNullable;
		}

		public override DbParameter GetDbParameter(string name, object value)
		{
			return new OleDbParameter(name, value);
		}

		public override DbDataAdapter GetDbDataAdapter(DbCommand dbCmd)
		{
			return new OleDbDataAdapter(dbCmd as OleDbCommand);
		}

		/// <summary>
		/// Without enforceNewConnection, returns the shared WTConnection as it is and ignores
		/// openConnection. With it, creates a separate connection from the same connection string,
		/// which the caller must close.
		/// </summary>
		public override DbConnection GetConnection(bool openConnection = true, bool enforceNewConnection = false)
		{
			DbConnection conn;
			if (enforceNewConnection)
			{
				conn = new OleDbConnection(WTConnection.ConnectionString);
				if (openConnection)
					conn.Open();
			}
			else
				conn = WTConnection;

			return conn;
		}

		public override void ReleaseConnection(DbConnection conn, bool? enforceCloseConnection = default(bool?))
		{
			// A null or false argument leaves the connection open.
			if (enforceCloseConnection == true) conn.Close(); //if conn != WTConnection then remember to close this connection, but if connection is WTConnection never close it
		}

		public override DbConnectionStringBuilder GetDbConnectionStringBuilder(string connString)
		{
			return new OleDbConnectionStringBuilder(connString);
		}

		public static new WTOleDbDataProvider GetInstance(string serverPath, string sysDBPath=null, string wtUser="", string password="", bool openConnectionImmediately=true)
		{
			// Passes serverPath and wtUser to the generic base factory, together with a lambda
			// that builds a new provider from all four values.
			return GetInstance<WTOleDbDataProvider>(serverPath, wtUser, () => new WTOleDbDataProvider(serverPath, sysDBPath, wtUser, password), openConnectionImmediately) as WTOleDbDataProvider;
		}

		internal static WTOleDbDataProvider GetInstanceFromLink(string linkConnString, bool openConnectionImmediately=true)
		{
			// Splits the link connection string into datasource, system database, user and
			// password, then goes through GetInstance.
			GenericDataSource gds = new GenericDataSource(linkConnString);
			return GetInstance(gds.Datasource, gds.SystemDb, gds.UserId, gds.Password, openConnectionImmediately);
		}


		public override string GetConnectionString()
		{
			return GetConnectionString(Datasource, SysDBPath, WTUser, Password);
		}

		private static string GetConnectionString(string datasource, string sysDb = "", string userId = "", string password = "")
		{
			OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder();

			builder.Provider = CONN_OLEDB_PROVIDER_TOKEN;
			builder.DataSource = datasource;
			// The system database entry is added only when it is non-empty.
			if (!String.IsNullOrEmpty(sysDb))
				builder.Add(CONN_SYSDB_TOKEN, sysDb);

			// User and password are added together when either is non-empty. For example, user
			// "admin" with password "" adds both keys, with an empty password.
			if (userId.Length > 0 || password.Length > 0)
			{
				builder.Add(CONN_USERID_TOKEN, userId);
				builder.Add(CONN_PASSWORD_TOKEN, password);
			}

			return builder.ConnectionString;
		}

		protected override void HandleConnectionError()
		{
			// Checks the system database before the main database file, so a missing system
			// database is reported first.
			if (!String.IsNullOrEmpty(SysDBPath) && !File.Exists(SysDBPath))
			{
				throw new WTDataProviderException("System database file '"+SysDBPath+"' cannot be found in the LanriNor installation path.");
			}

			if (!File.Exists(ServerPath))
			{
				throw new WTDataProviderException("Database file '" + ServerPath + "' cannot be found.");
			}

			base.HandleConnectionError();
		}
		/// <summary>
		/// Size in bytes of the file at ServerPath. FileInfo.Length throws if the file is missing.
		/// </summary>
		public override long DBSize
		{
			get {
				FileInfo fi = new FileInfo(ServerPath);
				return fi.Length;
			}
		}

		public override void WaitForDataFromLinkedTable(string tableName = "WTData")
		{
			int cumWait = 0;
			int MS_TO_WAIT = 500;
			bool success = false;

			log.Debug("<{0}>: waiting data from linked table({1})", this, tableName);
			do
			{
				try
				{
					// The "0=1" condition returns no rows, but the query still fails while the
					// table cannot be read, so success only means the table is reachable.
					using (var wtds = OpenDataTable("SELECT * FROM {0} WHERE 0=1", tableName))  //TWZCalcTable data may appear a bit later after start of THam, so wait a little before check with '0=1' query
						success = true;
					log.Debug("Succesfully got data from linked table");
				}
				catch (Exception)
				{
					Thread.Sleep(MS_TO_WAIT);
					cumWait += MS_TO_WAIT;
					log.Debug("waiting...{0}ms", cumWait);
					// Each failure adds 500 ms. After 12 failures the total is 6000, which is not
					// over the limit; the 13th failure brings it to 6500 and throws.
					if(cumWait > 6000) //max wait for 6s
						throw new TimeoutException(String.Format("<{0}>: waiting for data from linked table({1}) is expired!", this, tableName));
				}
			} while (!success);
		}

		public override void WaitForData(int ms = 6000)
		{
			// Simply blocks the calling thread for ms milliseconds.
			Thread.Sleep(ms); //wait 6s for registry data before reading them
		}
	}
}
