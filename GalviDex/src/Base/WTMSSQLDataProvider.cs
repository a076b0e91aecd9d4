using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace GalviDex.Base
{
	/// <summary>
	/// Microsoft SQL Server provider (System.Data.SqlClient). Datasource/ServerPath holds the server,
	/// Catalog the database. Like the OLE DB provider it shares one connection (WTConnection) that
	/// GetConnection opens on demand and ReleaseConnection leaves open; SqlClient connections are
	/// not thread-safe, so callers on other threads should ask for their own connection.
	/// </summary>
	public class WTMSSQLDataProvider : WTDataProvider
	{
		private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, LogDestination.None, "%date %exacttime [%pid-%thread] %level %class - %message", null);

		/// <summary>
		/// SqlClient's own default, used when LocalSettings.SQLConnectionTimeout is empty or invalid.
		/// </summary>
		public const int DEFAULT_CONNECTION_TIMEOUT = 15;

		// Parallel to DbTypesList; Jet's Date and DBDate both hold date and time, so both map to datetime.
		private static List<SqlDbType> SqlDbTypesList = new List<SqlDbType>
		{
			SqlDbType.Int, SqlDbType.TinyInt, SqlDbType.SmallInt, SqlDbType.Bit, SqlDbType.Real, SqlDbType.Float,
			SqlDbType.NVarChar, SqlDbType.NText, SqlDbType.Text, SqlDbType.NChar, SqlDbType.DateTime, SqlDbType.DateTime,
			SqlDbType.VarBinary, SqlDbType.Binary, SqlDbType.Image, SqlDbType.VarBinary, SqlDbType.Money, SqlDbType.UniqueIdentifier,
			SqlDbType.Decimal
		};

		// Parallel to DbTypesList, as GetSchema("Columns") reports them in DATA_TYPE.
		private static List<string> SqlTypeNamesList = new List<string>
		{
			"int", "tinyint", "smallint", "bit", "real", "float",
			"nvarchar", "ntext", "text", "nchar", "date", "datetime",
			"varbinary", "binary", "image", "varbinary", "money", "uniqueidentifier",
			"decimal"
		};

		public virtual string Catalog { get; set; }

		public virtual string ApplicationName { get; set; }

		protected WTMSSQLDataProvider(string server, string catalog, string userId = "", string password = "", bool useIntegratedSecurity = true, string applicationName = null)
		{
			ServerPath = server;
			Catalog = catalog ?? "";
			UserId = userId ?? "";
			Password = password ?? "";
			UseIntegratedSecurity = useIntegratedSecurity;
			ApplicationName = applicationName;

			WTConnection = new SqlConnection(GetConnectionString());
			WTConnection.StateChange += WTConnection_StateChange;
		}

		public override DbCommand GetCommand(string sql, DbConnection conn = null, DbTransaction transaction = null)
		{
			return new SqlCommand(sql, conn as SqlConnection, transaction as SqlTransaction);
		}

		public override DbParameter GetDbParameter(string name, DbType dataType, int size, string srcColumn = null)
		{
			return new SqlParameter(name, CastFromDbType(dataType), size, srcColumn ?? name);
		}

		public override DbParameter GetDbParameter(string name, object value)
		{
			return new SqlParameter(name, value ?? DBNull.Value);
		}

		SqlDbType CastFromDbType(DbType dbType)
		{
			int i = DbTypesList.IndexOf(dbType);
			return i >= 0 ? SqlDbTypesList[i] : new SqlParameter { DbType = dbType }.SqlDbType;
		}

		DbType CastFromSqlDbType(SqlDbType sqlDbType)
		{
			int i = SqlDbTypesList.IndexOf(sqlDbType);
			return i >= 0 ? DbTypesList[i] : new SqlParameter { SqlDbType = sqlDbType }.DbType;
		}

		/// <summary>
		/// Type names outside the list (bigint, varchar, char, datetime2, ...) map as SqlClient maps them.
		/// </summary>
		public override DbType GetFieldTypeByName(string typeName)
		{
			string name = typeName.Trim().ToLowerInvariant();
			int i = SqlTypeNamesList.IndexOf(name);
			if (i >= 0)
			{
				return DbTypesList[i];
			}
			SqlDbType sqlDbType;
			if (name == "numeric")
			{
				return DbType.Decimal;
			}
			if (name == "sql_variant")
			{
				return DbType.Object;
			}
			if (name.Length > 0 && char.IsLetter(name[0]) && Enum.TryParse(name, true, out sqlDbType))
			{
				return CastFromSqlDbType(sqlDbType);
			}
			throw new WTDataProviderException(string.Format("{0}: unknown SQL Server data type '{1}'", GetType().Name, typeName));
		}

		/// <summary>
		/// GetSchema("Columns") of SqlClient gives DATA_TYPE as a type name ("int", "nvarchar", ...).
		/// </summary>
		public override DbType GetFieldTypeByProviderDbType(object providerDbType)
		{
			if (providerDbType is SqlDbType)
			{
				return CastFromSqlDbType((SqlDbType)providerDbType);
			}
			return GetFieldTypeByName(Convert.ToString(providerDbType, CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// GetSchema("Columns") of SqlClient gives IS_NULLABLE as "YES" or "NO".
		/// </summary>
		public override bool IsNullableField(object metaIsNullable)
		{
			if (metaIsNullable is bool)
			{
				return (bool)metaIsNullable;
			}
			return "YES".Equals(Convert.ToString(metaIsNullable).Trim(), StringComparison.OrdinalIgnoreCase);
		}

		public override DbDataAdapter GetDbDataAdapter(DbCommand dbCmd)
		{
			return new SqlDataAdapter(dbCmd as SqlCommand);
		}

		/// <summary>
		/// Returns the shared WTConnection, opened if asked to, or a new connection of its own.
		/// A new connection is built from GetConnectionString because an opened SqlConnection no
		/// longer reports its password.
		/// </summary>
		public override DbConnection GetConnection(bool openConnection = true, bool enforceNewConnection = false)
		{
			DbConnection conn;
			if (enforceNewConnection)
			{
				conn = new SqlConnection(GetConnectionString());
				if (openConnection)
					conn.Open();
			}
			else
			{
				conn = WTConnection;
				if (openConnection && conn.State != ConnectionState.Open)
				{
					if (conn.State == ConnectionState.Broken)
						conn.Close();
					OpenConnection();
				}
			}
			return conn;
		}

		/// <summary>
		/// The shared WTConnection is closed only when enforced; a connection of its own is closed
		/// unless enforceCloseConnection is false.
		/// </summary>
		public override void ReleaseConnection(DbConnection conn, bool? enforceCloseConnection = default(bool?))
		{
			if (conn != null && (enforceCloseConnection == true || (enforceCloseConnection == null && conn != WTConnection)))
				conn.Close();
		}

		public override DbConnectionStringBuilder GetDbConnectionStringBuilder(string connString)
		{
			return new SqlConnectionStringBuilder(connString);
		}

		public static WTMSSQLDataProvider GetInstance(string server, string catalog, string userId = "", string password = "", bool useIntegratedSecurity = true, string applicationName = null, bool openConnectionImmediately = false)
		{
			return GetInstance<WTMSSQLDataProvider>(server + ":::" + catalog, userId, () => new WTMSSQLDataProvider(server, catalog, userId, password, useIntegratedSecurity, applicationName), openConnectionImmediately) as WTMSSQLDataProvider;
		}

		/// <summary>
		/// Accepts the link string of an Access table linked to SQL Server, e.g.
		/// "ODBC;DRIVER=SQL Server;SERVER=srv\inst;DATABASE=WTData;APP=LanriNor;WSID=PC;Trusted_Connection=Yes"
		/// or with "UID=…;PWD=…", and also SqlClient/OLE DB style keys. Without Trusted_Connection
		/// and without UID integrated security is used. WSID names the machine that made the link,
		/// so it is not taken over.
		/// </summary>
		public static WTMSSQLDataProvider GetInstanceFromLink(string linkConnString, bool openConnectionImmediately = false)
		{
			var tokens = ParseLinkString(linkConnString);
			string server = GetToken(tokens, "server", "data source", "address", "addr", "network address");
			string catalog = GetToken(tokens, "database", "initial catalog");
			string trusted = GetToken(tokens, "trusted_connection", "integrated security").Trim();
			string userId = GetToken(tokens, "uid", "user id", "user");
			string password = GetToken(tokens, "pwd", "password");
			bool useIntegratedSecurity = trusted.Length == 0
				? userId.Length == 0
				: trusted.Equals("yes", StringComparison.OrdinalIgnoreCase) || trusted.Equals("true", StringComparison.OrdinalIgnoreCase) || trusted.Equals("sspi", StringComparison.OrdinalIgnoreCase);
			if (string.IsNullOrEmpty(server))
			{
				throw new WTDataProviderException(string.Format("No SQL Server is named in the link '{0}'", Regex.Replace(linkConnString ?? "", "(PWD|Password)=[^;]*", "$1=*****", RegexOptions.IgnoreCase)));
			}
			if (useIntegratedSecurity)
			{
				userId = "";
				password = "";
			}
			return GetInstance(server, catalog, userId, password, useIntegratedSecurity, GetToken(tokens, "app", "application name"), openConnectionImmediately);
		}

		/// <summary>
		/// Splits "KEY=value;…" into case-insensitive keys. Parts without '=' (the "ODBC" prefix) are
		/// skipped; a value in {…} or quotes may hold ';', a doubled closing character stands for itself.
		/// </summary>
		private static Dictionary<string, string> ParseLinkString(string linkConnString)
		{
			var tokens = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			string s = linkConnString ?? "";
			int pos = 0;
			while (pos < s.Length)
			{
				int eq = s.IndexOf('=', pos);
				int semi = s.IndexOf(';', pos);
				if (eq < 0)
					break;
				if (semi >= 0 && semi < eq)
				{
					pos = semi + 1;
					continue;
				}
				string key = s.Substring(pos, eq - pos).Trim();
				pos = eq + 1;
				char close = pos >= s.Length ? '\0' : s[pos] == '{' ? '}' : (s[pos] == '"' || s[pos] == '\'') ? s[pos] : '\0';
				string value;
				if (close != '\0')
				{
					var sb = new StringBuilder();
					for (pos++; pos < s.Length; pos++)
					{
						if (s[pos] != close)
						{
							sb.Append(s[pos]);
						}
						else if (pos + 1 < s.Length && s[pos + 1] == close)
						{
							sb.Append(close);
							pos++;
						}
						else
						{
							pos++;
							break;
						}
					}
					value = sb.ToString();
					semi = s.IndexOf(';', pos);
				}
				else
				{
					semi = s.IndexOf(';', pos);
					value = semi < 0 ? s.Substring(pos) : s.Substring(pos, semi - pos);
				}
				tokens[key] = value;
				pos = semi < 0 ? s.Length : semi + 1;
			}
			return tokens;
		}

		private static string GetToken(Dictionary<string, string> tokens, params string[] keys)
		{
			string value;
			foreach (string key in keys)
			{
				if (tokens.TryGetValue(key, out value))
					return value;
			}
			return "";
		}

		public override string GetConnectionString()
		{
			return GetConnectionString(Datasource, Catalog, UseIntegratedSecurity, WTUser, Password, ApplicationName);
		}

		/// <summary>
		/// MultipleActiveResultSets lets the shared connection run a command while a reader is still
		/// open on it, which Jet allowed and some callers rely on.
		/// </summary>
		private static string GetConnectionString(string server, string catalog, bool useIntegratedSecurity, string userId = "", string password = "", string applicationName = null)
		{
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();

			builder.DataSource = server ?? "";
			if (!String.IsNullOrEmpty(catalog))
				builder.InitialCatalog = catalog;
			if (useIntegratedSecurity)
			{
				builder.IntegratedSecurity = true;
			}
			else
			{
				builder.UserID = userId ?? "";
				builder.Password = password ?? "";
			}
			if (!String.IsNullOrEmpty(applicationName))
				builder.ApplicationName = applicationName;
			builder.ConnectTimeout = GetConnectionTimeout();
			builder.MultipleActiveResultSets = true;

			return builder.ConnectionString;
		}

		/// <summary>
		/// Seconds, from LocalSettings.SQLConnectionTimeout (0 waits without limit); DEFAULT_CONNECTION_TIMEOUT
		/// when the setting is empty, not a number or cannot be read.
		/// </summary>
		public static int GetConnectionTimeout()
		{
			string setting = null;
			try
			{
				setting = LocalSettings.GetInstance().SQLConnectionTimeout;
			}
			catch (Exception ex)
			{
				log.Warn("SQLConnectionTimeout could not be read, {0}s is used: {1}", DEFAULT_CONNECTION_TIMEOUT, ex.Message);
			}
			int timeout;
			if (int.TryParse((setting ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out timeout) && timeout >= 0)
				return timeout;
			return DEFAULT_CONNECTION_TIMEOUT;
		}

		/// <summary>
		/// Bytes allocated to the data files (size is counted in 8 KB pages); the log is left out,
		/// as it is by the edition size limits.
		/// </summary>
		public override long DBSize
		{
			get
			{
				object size = ExecuteScalar("SELECT SUM(CAST(size AS bigint)) * 8192 FROM sys.database_files WHERE type = 0");
				return (size == null || size is DBNull) ? 0 : Convert.ToInt64(size);
			}
		}
	}
}
