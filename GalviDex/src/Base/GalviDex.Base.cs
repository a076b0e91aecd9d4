/*
 * Abstract base for database providers. It holds one DbConnection and fills its connection string
 * from the current user's registry when it names the same data source. It keeps provider instances
 * in a static pool keyed by type, location and user. It also offers execute, query and schema
 * helpers: when the caller passes no connection, each helper borrows one through GetConnection and
 * hands it back through ReleaseConnection in a finally block. Derived providers must override the
 * command, parameter, adapter, connection and connection-string-builder factories, whose base
 * versions throw NotImplementedException. Version, release date and language are read lazily from
 * the WTData table with one shared query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.ComponentModel;
using System.Data.Common;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;

using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics;

namespace GalviDex.Base
{
	/// <summary>
	/// Inherits Datasource, UserId, Password, IsPasswordless and Clear from ConnectionData. The
	/// helpers here only combine the factory methods that a derived provider overrides, so none of
	/// them works on a bare instance of this class.
	/// </summary>
	public abstract class WTDataProvider : ConnectionData, IDisposable
	{

		#region Logging related class members

		/// <summary>
		/// Static logger shared by every provider instance. It receives the registry warnings, the
		/// GetSchema errors and the debug traces of the queries run through OpenDataTable.
		/// </summary>
		private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, LogDestination.None, "%date %exacttime [%pid-%thread] %level %class - %message", null);
		/// <summary>
		/// Static, so one value serves every instance and every database. It is set either through
		/// the WTVersion setter or once by SetWTVersion; reading it while it is still null throws.
		/// </summary>
		private static System.Version _WTVersion = null;

		#endregion


		#region Data Members
		#region Connection string tokens
		/// <summary>
		/// Connection-string keys. CONN_PASSWORD_TOKEN serves twice: it is the substring that marks
		/// a registry string as holding a password, and it is the builder key whose value is
		/// enciphered or deciphered.
		/// </summary>
		public const string CONN_OLEDB_PROVIDER_TOKEN = "Microsoft.Jet.OLEDB.4.0", CONN_SYSDB_TOKEN = "Jet OLEDB:System Database", CONN_PATH_TOKEN = "Data Source",
			CONN_SERVER_TOKEN = "Server", CONN_USERID_TOKEN = "User ID", CONN_PASSWORD_TOKEN = "Password",
			CONN_CATALOG_TOKEN = "Initial Catalog", CONN_TRUSTED_TOKEN = "Integrated Security";
		private const char CONN_TOKEN_WRAPPER_CHAR = '\'';
		private const char CONN_TOKEN_CLOSING_CHAR = ';';
		#endregion
		/// <summary>
		/// The static GetFieldValue helpers look the result table up by this name, and
		/// oracleCustomTypeCast adds a table under the same name.
		/// </summary>
		public const string TABLE_NAME = "WTTable";	//Name of the table when loaded into a dataset

		private DbConnection _WTConnection;

		/// <summary>
		/// IsConnectionActive reads this field rather than WTConnection.State. It changes only
		/// through NotifyThatConnectionStateChanged, so it stays current only while
		/// WTConnection_StateChange is attached to the connection.
		/// </summary>
		protected ConnectionState ConnectionState;
		/// <summary>
		/// Must equal the number of entries in DbTypesList, which is 19.
		/// </summary>
		protected const int DbTypesLen = 19;
		/// <summary>
		/// Looked up by position. Several positions map to the same DbType: String appears four
		/// times and Binary four times.
		/// </summary>
		protected static List<DbType> DbTypesList = new List<DbType>{DbType.Int32,DbType.SByte,DbType.Int16,DbType.Boolean,DbType.Single,DbType.Double,
			DbType.String,DbType.String,DbType.String,DbType.String,DbType.Date,DbType.DateTime,DbType.Binary,DbType.Binary,DbType.Binary,DbType.Binary,DbType.Currency,DbType.Guid,DbType.Decimal};

		/// <summary>
		/// Created on first read of DBMetaCfg and then kept for the life of the instance.
		/// </summary>
		private DBMetaConfigReader _DBMetaCfg;
		/// <summary>
		/// A null _Version, a default _DBDate or an empty _Language makes the matching property run
		/// GetVersionDateAndLanguage again. That query refills all three caches at once.
		/// </summary>
		private System.Version _Version;
		private DateTime _DBDate;
		private string _Language;


		
		#endregion

		#region Construction
		protected WTDataProvider()
		{
		}
		#endregion

		#region Properites

		public abstract long DBSize { get; }

		#region Global identifiers
		/// <summary>
		/// Name of the registry value under which the connection string is read and written. A
		/// derived provider can override it to keep its own entry.
		/// </summary>
		protected virtual string CONN_STRING_REGISTRY_KEYNAME
		{
			get { return "DbConnectionString"; }
		}

		public virtual string SqlWildcardString
		{
			get
			{
				return "%";
			}
		}

		public virtual string ServerPath
		{
			get
			{
				return Datasource;
			}
			set
			{
				Datasource = value;
			}
		}
		public virtual bool ServerExists
		{
			get
			{
				return !string.IsNullOrEmpty(ServerPath);
			}
		}

		public string DisplayName
		{
			
			// Masks the value of any PWD or Password key that follows a semicolon and writes the
			// key as Password. For example, "Data Source=x;PWD=abc;User ID=u" becomes "Data
			// Source=x;Password=*****;User ID=u".
			get { return Regex.Replace(ConnectionString, ";(PWD|Password)=[^;]*", ";Password=*****"); }
		}

		public string ShortDisplayName
		{
			get { return Datasource; }
		}

		#endregion

		#region Database Connection Parameters
		public DbConnection WTConnection
		{
			get
			{
				return _WTConnection; 
			}
			protected set
			{
				_WTConnection = value;
			}
		}
		/// <summary>
		/// identical to WTConnection.ConnectionString
		/// </summary>
		public string ConnectionString
		{
			get
			{
				// Reads through WTConnection, so the derived class must have assigned a connection
				// before this is used.
				return WTConnection.ConnectionString;
			}
		}
		public string ConnectionStringFromLinkSource
		{
			get;
			set;
		}
		/// <summary>
		/// Every helper below that is called without a connection gets one here with openConnection
		/// true and pairs it with ReleaseConnection in a finally block. Derived providers decide
		/// whether that connection is shared or new.
		/// </summary>
		public virtual DbConnection GetConnection(bool openConnection = true, bool enforceNewConnection = false)
		{
			throw new NotImplementedException(string.Format("GetConnection must be implemented in {0}", this.GetType().Name));
		}

		/// <summary>
		/// Called after each borrowed use. With enforceCloseConnection null, the derived provider
		/// decides whether the connection stays open.
		/// </summary>
		public virtual void ReleaseConnection(DbConnection conn, bool? enforceCloseConnection = null)
		{
			throw new NotImplementedException(string.Format("ReleaseConnection must be implemented in {0}", this.GetType().Name));
		}
		public string WTUser
		{
			get
			{
				return UserId;
			}
			set
			{
				UserId = value;
			}
		}

		#endregion
		#region Database Meta configuration
		public DBMetaConfigReader DBMetaCfg
		{
			get
			{
				if (_DBMetaCfg == null)
				{
					// The metadata reader is built around this provider, so it issues its queries
					// through this instance.
					_DBMetaCfg = new DBMetaSchemaConfigReader(this);
				}
				return _DBMetaCfg;
			}
		}
		public bool IsOracle
		{
			get;
			set;
		}
		#endregion
		#region Database meta information
		public System.Version Version
		{
			get
			{
				if (_Version == null)
				{
					// One query fills Version, DBDate and Language together.
					GetVersionDateAndLanguage();
				}
				return _Version;
			}
		}

		public DateTime DBDate
		{
			get
			{
				// If the stored Release value is itself default(DateTime), every read of DBDate
				// runs the query again.
				if (_DBDate == default(DateTime))
				{
					GetVersionDateAndLanguage();
				}
				return _DBDate;
			}
		}

		public string Language
		{
			get
			{
				if (string.IsNullOrEmpty(_Language))
				{
					GetVersionDateAndLanguage();
				}
				return _Language;
			}
		}

		/// <summary>
		/// Reads the first row of WTData. The caches are assigned only after the query succeeds, so
		/// a failure leaves them unset and the exception reaches the caller. Example: MainVersion 5
		/// and Version 2 give Version 5.2.
		/// </summary>
		private void GetVersionDateAndLanguage()
		{
			int mainVersion = 0, version = 0;
			DateTime dbDate = default(DateTime);
			string lang = "";
			try
			{
				using (var ds = OpenDataset("SELECT MainVersion, Version, Release, [Language] FROM WTData"))
				{
					mainVersion = ds.GetFieldValue<int>("MainVersion");
					version = ds.GetFieldValue<int>("Version");
					dbDate = ds.GetFieldValue<DateTime>("Release");
					lang = ds.GetFieldValue<string>("Language");
				}
			}
			catch
			{
				throw;
			}
			_Version = new System.Version(mainVersion, version);
			_DBDate = dbDate;
			_Language = lang;
		}
		public static System.Version WTVersion
		{
			get
			{
				if (_WTVersion == null)
				{
					throw new WTWrongArgumentsException("WTVersion has not yet been initialized");
				}
				return _WTVersion;
			}
			set
			{
				_WTVersion = value;
			}
		}

		internal bool IsLanriNor
		{
			get
			{
				// Compares the end of ServerPath with case-sensitive matching, so ServerPath must
				// be non-null.
				return ServerPath.EndsWith("LanriNor.mde");
			}
		}
		/// <summary>
		/// Valid only for LanriNor.mde. A failed query is logged and still stores 0.0, so it is
		/// never retried.
		/// </summary>
		internal void SetWTVersion()
		{
			if (IsLanriNor)
			{
				// _WTVersion is static, so only the first qualifying instance queries the
				// database; later calls on any instance do nothing.
				if (_WTVersion == null)
				{
					int mainVersion = 0, version = 0;
					try
					{
						using (var ds = OpenDataset("SELECT MainVersion, Version FROM LanriNor"))
						{
							mainVersion = ds.GetFieldValue<int>("MainVersion");
							version = ds.GetFieldValue<int>("Version");
						}
					}
					catch (Exception ex)
					{
						WTDebug.Exception2Console(ex, true);
					}
					// If the query failed, both parts are still 0 here, which gives version 0.0.
					_WTVersion = new System.Version(mainVersion, version);
				}
			}
			else
			{
				throw new WTWrongArgumentsException("WTVersion retrieval is valid for 'LanriNor.mde' only");
			}
		}
		#endregion


		#region Unified Query Access
		public WTGenericQueryProvider GetQuery
		{
			get
			{
				// Calls WTGenericQueryProvider.GetInstance with this provider on every read of the
				// property.
				return WTGenericQueryProvider.GetInstance(this);
			}
		}
		#endregion
		#endregion 

		#region Singleton Management

		public static WTDataProvider GetDefaultInstance()
		{
			// The application-wide default provider is held by WTApplication; WTDP below just
			// returns this method's result.
			return WTApplication.WTDP;
		}

		public static WTDataProvider WTDP {
			get { return GetDefaultInstance(); }
		}

		public static WTDataProvider GetInstance(string serverPath, string sysDBPath = null, string wtUser = "", string password = "", bool openConnectionImmediately = false)
		{
			// Creates an OLE DB provider whatever kind of path is passed.
			return WTOleDbDataProvider.GetInstance(serverPath, sysDBPath, wtUser, password, openConnectionImmediately);
		}

		/// <summary>
		/// Looks up the connection string behind the given linked table through the cached
		/// getLinkSource. It then classifies that string with GenericDataSource and builds the
		/// matching provider. By default an Access source is opened at once and a SQL Server source
		/// is not, unless openConnectionImmediately says otherwise.
		/// </summary>
		public WTDataProvider GetInstanceForLink(string linkTableName = "WTData", bool? openConnectionImmediately = null)
		{
			string linkSource = getLinkSource(linkTableName);

			var linkSourceInfo = new GenericDataSource(linkSource);
			WTDataProvider linkDP = null;
			if (linkSourceInfo.IsAccess)
			{
				linkDP = WTOleDbDataProvider.GetInstanceFromLink(linkSource, openConnectionImmediately ?? true);
			}
			else if (linkSourceInfo.IsSQL)
			{
				linkDP = WTMSSQLDataProvider.GetInstanceFromLink(linkSource, openConnectionImmediately ?? false);
			}
			else if (linkSourceInfo.IsOracle)
			{
				linkDP = null;
			}
			else
			{
				// Only a data source whose file cannot be found raises FileNotFoundException here.
				if (linkSourceInfo.DataSourceNotFound)
				{
					throw new FileNotFoundException("Error! Database file not found", linkSource);
				}
				linkDP = null;
			}
			// Stores the link's connection string on the returned provider so that callers can see
			// where it came from.
			linkDP.ConnectionStringFromLinkSource = linkSource;
			return linkDP;
		}
		#endregion //Singleton Management

		#region Initialization and Configuration

		/// <summary>
		/// Cache of link connection strings, keyed by Datasource + ":::" + table name. It is filled
		/// under a lock in getLinkSource.
		/// </summary>
		private Dictionary<string, string> linkSources = new Dictionary<string, string>();

		public override string ToString()
		{
			// ExecuteNonQuery uses this text in its error messages. It needs WTConnection to be
			// set.
			return String.Format("{0}: '{1}', User='{2}', ConnectionState={3}", this.GetType().Name, ServerPath, WTUser, WTConnection.State);
		}
		#region Registry related methods

		/// <summary>
		/// Takes the stored registry string only when it points to the same data source path as the
		/// default. When it contains the password token, the password is deciphered first; if
		/// deciphering fails, the failure is logged and the default is kept. Any other failure also
		/// returns the default. Example: default "Data Source=C:\a.mde" and stored "Data
		/// Source=C:\b.mde;..." have different paths, so the default is returned.
		/// </summary>
		private string GetRegistryConnectionString(string defaultConnString)
		{
			string connString = defaultConnString;
			try
			{
				string reConnString = (string)Registry.GetValue("HKEY_CURRENT_USER\\Software\\LanriNor\\OBRETIX-Tech", CONN_STRING_REGISTRY_KEYNAME, defaultConnString);
				if (!string.IsNullOrEmpty(reConnString) && WTDataProvider.getDataSourcePath(defaultConnString) == WTDataProvider.getDataSourcePath(reConnString))
				{
					if (reConnString.Contains(CONN_PASSWORD_TOKEN))
					{
						//Decrypt password
						try
						{
							connString = this.GetConnectionStringWithDecryptedPassword(reConnString);
						}
						catch (Exception ex)
						{
							// connString still holds the default at this point, so the log shows
							// the default string with its password masked.
							log.Warn(String.Format("An error is occured while decrypting the stored password in '{0}' taken from '{1}'", Regex.Replace(connString, ";(PWD|Password)=[^;]*", ";Password=*****"), "HKEY_CURRENT_USER\\Software\\LanriNor\\OBRETIX-Tech" + "\\" + CONN_STRING_REGISTRY_KEYNAME), ex);
						}
					}
					else
					{
						connString = reConnString;
					}
				}
			}
			catch (Exception)
			{
			}
			return connString;
		}
		/// <summary>
		/// Stores the string built by GetConnectionString, with the password enciphered whenever
		/// one is set, so that GetRegistryConnectionString can decipher it on the next run.
		/// </summary>
		private void SetRegistryConnectionString()
		{
			var registeredConnString = GetConnectionString();
			if (!string.IsNullOrEmpty(this.Password))
			{
				registeredConnString = GetConnectionStringWithEncryptedPassword(registeredConnString);
			}
			Registry.SetValue("HKEY_CURRENT_USER\\Software\\LanriNor\\OBRETIX-Tech", CONN_STRING_REGISTRY_KEYNAME, registeredConnString);
		}
	
		#endregion
		public static string getDataSourcePath(string dbConnString)
		{
			// Parses the string with GenericDataSource. GetRegistryConnectionString uses it to
			// check that two connection strings name the same source.
			return new GenericDataSource(dbConnString).Datasource;
		}
		#region Provider connection methods

		public void OpenConnection()
		{
			try
			{
				// Skips the open when the tracked state is already Open. After a real open,
				// IsOracle is refreshed from the metadata reader, which is created against this
				// provider on first use.
				if (!IsConnectionActive)
				{
					WTConnection.Open();
					this.IsOracle = this.DBMetaCfg.IsOracle;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Tries to open the connection up to 4 times, starting from the registry-resolved string.
		/// Any DbException sets connectionModified. With the first error code checked, passwordless
		/// connections go to HandleConnectionError (which throws in the base class) and the
		/// credentials are cleared. With the second code a login dialog updates UserId and
		/// Password; cancelling it throws WTUserAbortException. Any other DbException throws at
		/// once. After a successful open, a changed string is saved to the registry and the
		/// connection is closed unless leaveConnectionOpened.
		/// </summary>
		private void TestConnection(string username, bool leaveConnectionOpened = false)
		{
			WTLogin LoginForm = null;	//Database login form
			bool connectionModified = false;
			// Sets the user before the registry string is applied. GetConnectionString then
			// rebuilds from this user after a failed attempt.
			this.WTUser = username;
			WTConnection.ConnectionString = GetRegistryConnectionString(WTConnection.ConnectionString);
			for (byte attempts = 0; attempts < 4; attempts++)
			{
				try
				{
					OpenConnection();
				}
				catch (DbException dbEx)
				{
					connectionModified = true;
					// Closes a connection that is somehow open after the failure, unless the
					// caller wants it kept open.
					if (IsConnectionActive && !leaveConnectionOpened)
					{
						CloseConnection();
					}
					if (dbEx.ErrorCode == -2147467259)
					{
						if (IsPasswordless)
						{
							HandleConnectionError();
						}
						Clear();
					}
					else
					{
						if (dbEx.ErrorCode == -2147217843)
						{
							// On the fourth attempt no dialog is shown; the loop ends and the
							// attempt-limit exception is thrown.
							if (attempts + 1 == 4)
							{
								break;
							}
							if (LoginForm == null)
							{
								LoginForm = new WTLogin(username);
								// The handler copies the entered user and password onto this
								// provider before the dialog closes.
								LoginForm.DataCommitted += new EventHandler<ValueEventArgs<UserLoginData>>(this.LoginForm_DataCommitted);
							}
							LoginForm.StartPosition = FormStartPosition.CenterParent;
							LoginForm.ShowDialog();
							DialogResult loginResult = LoginForm.DialogResult;
							// The handler is removed and the form is disposed after each prompt,
							// so every later prompt builds a new form.
							LoginForm.DataCommitted -= new EventHandler<ValueEventArgs<UserLoginData>>(this.LoginForm_DataCommitted);
							LoginForm.Dispose();
							LoginForm = null;
							if (loginResult != DialogResult.OK)
							{
								throw new WTUserAbortException("User cancelled DB logon procedure");
							}
						}
						else
						{
							throw new WTDataProviderException("Opening database connection failed.");
						}
					}
				}
				catch (Exception ex)
				{
					// This wraps only non-database exceptions. The exceptions thrown inside the
					// DbException handler above are not caught by this clause and leave the method
					// unchanged.
					throw new WTDataProviderException("Error while opening connection has occured:" + ex.ToString(), ex);
				}
				if (IsConnectionActive)
				{
					if (connectionModified)
					{
						try
						{
							// The registry is written only when at least one attempt failed, and a
							// failure to write is only logged.
							SetRegistryConnectionString();
						}
						catch(Exception rex)
						{
							log.Warn("An error while writing to registry is occured.", rex);
						}
					}
					IsOracle = DBMetaCfg.IsOracle;
					if (!leaveConnectionOpened)
					{
						CloseConnection();
					}
					return;
				}
				else
				{
					// Rebuilds the string from the current credentials, such as those set by the
					// dialog or cleared by Clear, for the next attempt. Example: the first attempt
					// fails with the second code, the user confirms the dialog, the string is
					// rebuilt, the second attempt opens and the new string is saved.
					WTConnection.ConnectionString = GetConnectionString();
				}
			}
			throw new WTDataProviderException("User exceeded the maximum number of logon attempts");
		}
		private void LoginForm_DataCommitted(object sender, ValueEventArgs<UserLoginData> e)
		{
			UserId = e.Value.UserId;
			Password = e.Value.Password;
		}
		private string GetConnectionStringWithDecryptedPassword(string connStringWithEncryptedPassword)
		{
			return ReplaceConnectionStringToken(connStringWithEncryptedPassword, CONN_PASSWORD_TOKEN, SymmetricCipher.Decipher);
		}
		private string GetConnectionStringWithEncryptedPassword(string connStringWithDecryptedPassword)
		{
			return ReplaceConnectionStringToken(connStringWithDecryptedPassword, CONN_PASSWORD_TOKEN, SymmetricCipher.Cipher);
		}
		/// <summary>
		/// Parses the string with the derived builder, passes the current value of one key through
		/// replaceFunc, and returns the rebuilt string. Example: "Password=abc" becomes Password
		/// set to Cipher("abc").
		/// </summary>
		private string ReplaceConnectionStringToken(string connectionString, string tokenName, Func<string, string> replaceFunc)
		{
			var connectionStringBuilder = GetDbConnectionStringBuilder(connectionString);
			connectionStringBuilder[tokenName] = replaceFunc((string)connectionStringBuilder[tokenName]);
			connectionString = connectionStringBuilder.ConnectionString;
			return connectionString;
		}
		/// <summary>
		/// The base version throws. TestConnection calls it only for passwordless connections that
		/// fail with the first error code it checks.
		/// </summary>
		protected virtual void HandleConnectionError()
		{
			throw new WTDataProviderException("Opening database connection failed.");
		}

		public void CloseConnection()
		{
			try
			{
				WTConnection.Close();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion
		#region Events

		protected void WTConnection_StateChange(object sender, StateChangeEventArgs e)
		{
			// Passes each connection state change on so that the ConnectionState field, and with
			// it IsConnectionActive, follows the connection.
			NotifyThatConnectionStateChanged(sender as DbConnection, e.OriginalState, e.CurrentState);
		}
		protected void NotifyThatConnectionStateChanged(DbConnection conn, ConnectionState fromState, ConnectionState toState)
		{
			this.ConnectionState = toState;
		}
		#endregion
		#endregion


		#region Public methods

		public bool IsConnectionActive
		{
			get
			{
				return this.ConnectionState == ConnectionState.Open;
			}
		}

		/// <summary>
		/// Each Datasource and table pair is resolved through WTADOExtensions.GetTableLink only
		/// once and reused afterwards. The check and the insert happen under a lock so that
		/// concurrent callers do not race on the insert.
		/// </summary>
		public string getLinkSource(string tableName = "WTData")
		{
			string key;
			lock (linkSources)
			{
				key = Datasource + ":::" + tableName;
				if (!linkSources.ContainsKey(key))
					linkSources[key] = WTADOExtensions.GetTableLink(Datasource, tableName);
			}
			return linkSources[key];
		}
	
		public int ExecuteNonQuery(string query, DbConnection conn = null, DbTransaction transaction = null, bool commitTransaction = false)
		{
			// Runs as a parameterless command: empty field and value arrays mean GetCommand adds
			// no parameters.
			return ExecuteNonQuery(query, new string[] { }, new object[] { }, conn, transaction, commitTransaction);
		}

		/// <summary>
		/// Named-argument form used by WTSettings. No provider defines an alternative error
		/// handling, so useAlternativeErrorHandling does not change anything yet. The trailing
		/// commitTransaction keeps the signature apart from ExecuteNonQuery(query, conn,
		/// transaction, commitTransaction), which positional calls still reach.
		/// </summary>
		public int ExecuteNonQuery(string cmd, DbConnection dbConnection, DbTransaction dbTransaction, bool useAlternativeErrorHandling, bool commitTransaction = false)
		{
			return ExecuteNonQuery(cmd, new string[] { }, new object[] { }, dbConnection, dbTransaction, commitTransaction);
		}

		public int ExecuteNonQuery(string query, string[] fields, object[] values, DbConnection conn = null, DbTransaction transaction = null, bool commitTransaction = false)
		{
			// fields[i] names the parameter for values[i]. DateTime values go through
			// GetDbParameterOfDateTime, as handled in GetCommand.
			return ExecuteNonQuery(GetCommand(query, fields, values), conn, transaction, commitTransaction);
		}

		public virtual int ExecuteDeleteQuery(string query, string[] fields, object[] values, int deleteChunkSize = 0)
		{
			// The base version ignores deleteChunkSize and runs the statement once.
			return this.ExecuteNonQuery(query, fields, values);
		}

		public virtual string WrapInsertCommandText(string insertCommandText, bool skipIdentityColumnCheck = false)
		{
			// The base version returns the text unchanged. Derived providers can rewrite insert
			// statements, and WrapInsertCommand applies that rewrite to a command.
			return insertCommandText;
		}

		public DbCommand WrapInsertCommand(DbCommand insertCommand)
		{
			insertCommand.CommandText = WrapInsertCommandText(insertCommand.CommandText);
			return insertCommand;
		}

		/// <summary>
		/// Without a connection or transaction, the command runs on a borrowed connection that is
		/// always released afterwards, and no transaction is attached. With a transaction but no
		/// connection, the transaction's own connection is used. The transaction is committed only
		/// when the caller asks for it. On failure it is rolled back only in that same case; an
		/// InvalidOperationException from the rollback is ignored. Every failure is rethrown as
		/// WTDataProviderException carrying the readable command.
		/// </summary>
		public int ExecuteNonQuery(DbCommand cmd, DbConnection conn = null, DbTransaction transaction = null, bool commitTransaction = false)
		{
			int result = 0;
			// The commit flag is normalised here. Example: commitTransaction true with transaction
			// null becomes false, so the call neither commits nor rolls back.
			commitTransaction = commitTransaction && transaction != null;
			if (transaction != null && conn == null)
			{
				conn = transaction.Connection;
			}
			try
			{
				if (conn == null)
				{
					conn = GetConnection(true);
					try
					{
						cmd.Connection = conn;
						result = cmd.ExecuteNonQuery();
					}
					finally
					{
						ReleaseConnection(conn);
					}
				}
				else
				{
					cmd.Connection = conn;
					cmd.Transaction = transaction;
					result = cmd.ExecuteNonQuery();
					if (commitTransaction)
					{
						transaction.Commit();
					}
				}
			}
			catch (Exception ex)
			{
				if (commitTransaction)
				{
					try
					{
						transaction.Rollback();
					}
					catch (InvalidOperationException)
					{ }
				}
				// Placeholder {2} adds the rollback note only when this call was the one meant to
				// commit.
				throw new WTDataProviderException(string.Format("ExecuteNonQuery failed{2} for {0},\n\t{1}", this, cmd.HumanReadableToString(), transaction != null && commitTransaction ? " (transaction rolled back)" : ""), ex);
			}
			return result;
		}

		public object ExecuteScalar(string query, string[] fields, object[] values, DbConnection conn = null, DbTransaction transaction = null, bool commitTransaction = false)
		{
			return ExecuteScalar(GetCommand(query, fields, values), conn, transaction, commitTransaction);
		}

		public object ExecuteScalar(string query, DbConnection conn = null, DbTransaction transaction = null)
		{
			return ExecuteScalar(GetCommand(query), conn, transaction);
		}

		/// <summary>
		/// Chooses the connection and handles commit and rollback the same way as ExecuteNonQuery.
		/// ADO.NET ExecuteScalar returns the first column of the first row, or null when there are
		/// no rows, so the initial 0 is always overwritten on success. Failures are rethrown as
		/// WTDataBoundException.
		/// </summary>
		public object ExecuteScalar(DbCommand cmd, DbConnection conn = null, DbTransaction transaction = null, bool commitTransaction = false)
		{
			commitTransaction = commitTransaction && transaction != null;
			if (transaction != null && conn == null)
			{
				conn = transaction.Connection;
			}
			object result = 0;
			try
			{
				if (conn == null)
				{
					conn = GetConnection();
					try
					{
						cmd.Connection = conn;
						result = cmd.ExecuteScalar();
					}
					finally
					{
						ReleaseConnection(conn);
					}
				}
				else
				{
					cmd.Connection = conn;
					cmd.Transaction = transaction;
					result = cmd.ExecuteScalar();
					if (commitTransaction)
					{
						transaction.Commit();
					}
				}
			}
			catch (Exception ex)
			{
				if (commitTransaction)
				{
					try
					{
						transaction.Rollback();
					}
					catch (InvalidOperationException)
					{ }
				}
				throw new WTDataBoundException("ExecuteScalar: error happened when executing query: '" + cmd.HumanReadableToString() + (commitTransaction ? "', transaction is rolled back" : "'"), ex);
			}
			return result;

		}

		
		public T GetScalar<T>(string query, T defaultValue = default(T))
		{
			// A null or DBNull result gives defaultValue; any other value is converted to T.
			return GetFValue<T>(ExecuteScalar(query), defaultValue);
		}

		private static T GetFValue<T>(object val, T defaultValue)
		{
			return (val == null || val == DBNull.Value)
				? defaultValue
				: val.ConvertValue<T>();
		}
		/// <summary>
		/// Reads only the first row, columns 0 and 1, each falling back to its own default.
		/// Example: a row (3, DBNull) with defaults (0, "x") gives (3, "x"); an empty result gives
		/// (0, "x").
		/// </summary>
		public Tuple<T1, T2> GetValues<T1, T2>(string query, Tuple<T1, T2> defaultValues = null)
		{
			DataTable dt = OpenDataTable(query);
			defaultValues = defaultValues ?? new Tuple<T1, T2>(default(T1), default(T2));
			if (dt.Rows.Count == 0)
			{
				return defaultValues;
			}
			DataRow row = dt.Rows[0];
			return new Tuple<T1, T2>(GetFValue(row[0], defaultValues.Item1), GetFValue(row[1], defaultValues.Item2));
		}

		public bool ScalarExists(string scalarQuery)
		{
			// True whenever at least one row comes back, even when its first column is NULL,
			// because DBNull.Value is not null.
			return ExecuteScalar(scalarQuery) != null;
		}

		public WTDataSet OpenDataset(string query, string[] fields, object[] values, DbConnection conn = null, DbTransaction transaction = null)
		{
			return OpenDataset(GetCommand(query, fields, values), conn, transaction);
		}
		#region ! DAO polymorphism related accessor declarations
		/// <summary>
		/// The query goes through string.Format, so any literal brace in it must be doubled.
		/// Example: ("SELECT * FROM {0}", "T") runs "SELECT * FROM T".
		/// </summary>
		protected WTDataSet OpenDataset(string queryString, params object[] args)
		{
			return OpenDataset(string.Format(queryString, args));
		}
		public WTDataSet OpenDataset(string queryString, DbConnection conn = null, DbTransaction transaction = null)
		{
			return OpenDataset(GetCommand(queryString), conn, transaction);
		}

		public DataTable OpenDataTable(string query, params object[] args)
		{
			// Formats the query with args the same way as the dataset call below, so the logged
			// text matches what runs.
			log.Debug("Loading query {0}", string.Format(query, args));
			using (var ds = OpenDataset(query, args))
			{
				return ds.DefaultTable;
			}
		}
		
		public DataTable OpenDataTable(string query, string[] fields, object[] values)
		{
			log.Debug("Loading query '{0}' parametrized with <{1}>", query,
				string.Join(", ", values.Select(v => "'" + v.ToString() + "'").ToArray()));
			using (var ds = OpenDataset(query, fields, values))
			{
				return ds.DefaultTable;
			}
		}

		public int GetAllRecordsCount(string tableName)
		{
			// The table name is inserted as given, so names that need quoting must come already
			// quoted.
			return Convert.ToInt32(ExecuteScalar(string.Format("SELECT COUNT(*) AS records FROM {0};", tableName)));
		}
		#endregion

		/// <summary>
		/// Each definition becomes a typed parameter with its name, DbType, length and source
		/// column, and then gets its value.
		/// </summary>
		public WTDataSet OpenDataset(string queryString, QueryParametersDefinition[] queryParameters, DbConnection conn = null, DbTransaction transaction = null)
		{
			DbCommand cmd = GetCommand(queryString);
			foreach (var qpd in queryParameters)
			{
				DbParameter param = GetDbParameter(qpd.Name, qpd.Type, qpd.Length, qpd.ColumnName);
				param.Value = qpd.Value;
				cmd.Parameters.Add(param);
			}
			return OpenDataset(cmd, conn, transaction);
		}

		/// <summary>
		/// Uses the transaction's connection when none is given and always sets the command's
		/// transaction, clearing it when null. The adapter comes from the derived GetDbDataAdapter.
		/// For Oracle without a transaction, column types are prepared before the fill. Fill errors
		/// are rethrown with the query text in the inner exception.
		/// </summary>
		public WTDataSet OpenDataset(DbCommand selectCommand, DbConnection conn = null, DbTransaction transaction = null)
		{
			if (transaction != null && conn == null)
			{
				conn = transaction.Connection;
			}
			selectCommand.Transaction = transaction;
			WTDataSet wtDataSet = new WTDataSet(GetDbDataAdapter(selectCommand));
			if (IsOracle && selectCommand.Transaction == null)
			{
				oracleCustomTypeCast(wtDataSet, selectCommand);
			}
			try
			{
				if (conn == null)
				{
					conn = GetConnection(true);
					try
					{
						//fill DataSet with queryString results
						wtDataSet.FillDataset(conn);
					}
					finally
					{
						ReleaseConnection(conn);
					}
				}
				else
				{
					wtDataSet.FillDataset(conn);
				}
			}
			catch (Exception ex)
			{ //IF query fails, then throw the error back to the application
				throw new WTDataProviderException("An error has occured while filling DataSet", new WTDataProviderException("An error has occured while filling DataSet, query used:\n" + selectCommand.CommandText, ex));
			}
			return wtDataSet;
		}

		/// <summary>
		/// Reads the schema of a cloned command with its parameters cloned too. Every Decimal
		/// column with scale 0 becomes a preset column in a table named TABLE_NAME: precision 1
		/// gives bool, any other precision gives int. The table is added to the dataset before
		/// FillDataset runs, and only when at least one column qualified. Example: scale 0 and
		/// precision 1 give bool; scale 0 and precision 10 give int.
		/// </summary>
		private void oracleCustomTypeCast(WTDataSet wtDataSet, DbCommand selectCommand)
		{
			DbCommand newCmd = GetCommand(selectCommand.CommandText);
			foreach (var param in selectCommand.Parameters)
			{
				newCmd.Parameters.Add((DbParameter)((ICloneable)(param)).Clone());
			}
			var customTable = new DataTable(TABLE_NAME);
			bool updateCustomTable = false;

			DbDataReader schemaReader = null;
			try
			{
				schemaReader = newCmd.ExecuteReader(CommandBehavior.KeyInfo);
				DataTable schemaTable = schemaReader.GetSchemaTable();
				if (schemaTable != null)
					foreach (DataRow schemaRow in schemaTable.Rows)
					{
						if (schemaRow["NumericScale"].ToString().Equals("0") & schemaRow["DataType"].ToString().Equals("System.Decimal"))
						{
							updateCustomTable = true;
							DataColumn column = new DataColumn(schemaRow["ColumnName"].ToString());
							if (schemaRow["NumericPrecision"].ToString().Equals("1"))
								column.DataType = typeof(bool);
							else
								column.DataType = typeof(int);
							customTable.Columns.Add(column);
						}
					}

				if (updateCustomTable)
					wtDataSet.DataSet.Tables.Add(customTable);
			}
			finally
			{
				if (schemaReader != null)
				{
					schemaReader.Close();
				}
				// Closes the connection that the cloned command ran on. The schema reader is
				// closed just above.
				newCmd.Connection.Close();
			}
		}

		/// <summary>
		/// Builds an INSERT … SELECT in which {0} is the source table, {1} the target and {2} the
		/// field list; a customSQL must use the same placeholders. Without fields, the columns both
		/// tables share are used, each passed through DBMetaConfigReader.WrapFName, or "*" when
		/// calcFieldsIfMissing is false. A primaryField appends a filter that skips rows whose key
		/// already exists in the target, and this applies to customSQL too. Example: A to B with
		/// shared x, y and key id gives "INSERT INTO B (x,y) SELECT x,y FROM A WHERE id NOT IN
		/// (SELECT id FROM B);" with the names as wrapped.
		/// </summary>
		public void TransferTableData(string tableFrom, string tableTo, string customSQL = "", string fields = "", string primaryField = "", bool calcFieldsIfMissing = true)
		{
			string sql;
			if (fields.Length == 0)
			{
				if (calcFieldsIfMissing)
				{
					List<string> cols = GetSameColumns(GetColumns(tableFrom), GetColumns(tableTo));
					cols.ForEachAsFor((string token) => { return DBMetaConfigReader.WrapFName(token); });
					fields = string.Join(",", cols.ToArray());
				}
				else
				{
					fields = "*";
				}
			}
			if (customSQL.Length == 0)
			{
				if (fields == "*")
				{
					// With "*", no column list is given, so the source must supply the target's
					// columns in the target's order.
					sql = "INSERT INTO {1} SELECT {2} FROM {0}";
				}
				else
				{
					sql = "INSERT INTO {1} ({2}) SELECT {2} FROM {0}";
				}
			}
			else
			{
				sql = customSQL;
			}
			if (primaryField.Length > 0)
			{
				sql += string.Format(" WHERE {0} NOT IN (SELECT {0} FROM {1})", primaryField, tableTo);
			}
			ExecuteNonQuery(string.Format(sql + ";", tableFrom, tableTo, fields));
		}

		/// <summary>
		/// Walks the fields array, so values must have at least as many entries. DateTime values
		/// are bound through GetDbParameterOfDateTime; everything else goes through
		/// GetDbParameter(name, value).
		/// </summary>
		public DbCommand GetCommand(string query, string[] fields, object[] values, bool checkIfConnectionActive = false)
		{
			DbCommand cmd = GetCommand(query);
			for (int i = 0; i < fields.GetLength(0); i++)
			{
				if (values[i] is DateTime)
				{
					cmd.Parameters.Add(GetDbParameterOfDateTime(fields[i], (DateTime)values[i]));
				}
				else
				{
					cmd.Parameters.Add(GetDbParameter(fields[i], values[i]));
				}
			}
			return cmd;
		}

		public ulong GetMaxSumBLOBSizePerRecord(string tableName)
		{
			// The query text comes from the query provider and covers only byte[] columns. The
			// method returns the MaxLen value from its first row.
			using (var ds = OpenDataset(GetQuery.S_BuildMaxSizeByTypeSQLString(tableName, dc => dc.DataType == typeof(byte[]))))
			{
				return ds.GetFieldValue<ulong>("MaxLen");
			}
		}

		/// <summary>
		/// Adds the largest combined size of the byte[] and string columns to a flat 8 bytes for
		/// every other column. Example: MaxLen 1000 with 5 other columns gives 1000 + 40 = 1040.
		/// </summary>
		public ulong GetMaxRecordDataLength(string tableName)
		{
			ulong maxLength = 0;
			using (var ds = OpenDataset(GetQuery.S_BuildMaxSizeByTypeSQLString(tableName, dc => dc.DataType == typeof(byte[]) || dc.DataType == typeof(string))))
			{
				maxLength = ds.GetFieldValue<ulong>("MaxLen");
			}
			ulong fixedLengthDataLength = (ulong)(GetColumnsByType(tableName, (dc) => dc.DataType != typeof(byte[]) & dc.DataType != typeof(string)).Count()) * 8;
			return maxLength + fixedLengthDataLength;
		}
		#region static methods that apply to a WTDataProvider

		public static DataTable GetTable(WTDataSet wtds)
		{
			return wtds.DefaultTable;
		}

		public static object GetFieldValue(DataSet ds, string fieldName)
		{
			// Reads the first row of the TABLE_NAME table and returns null when that table has no
			// rows.
			DataTable dt = ds.Tables[TABLE_NAME];
			if (dt.Rows.Count > 0)
			{
				return GetFieldValue(dt.Rows[0], fieldName);
			}
			return null;
		}

		public static object GetFieldValue(DataRow dr, string fieldName)
		{
			return dr[fieldName];
		}

		public static object GetFieldValue(DataRow dr, int colNr)
		{
			return dr[colNr];
		}

		public static T GetFieldValue<T>(DataRow dr, string fieldName)
		{
			object obj = GetFieldValue(dr, fieldName);
			// Null and DBNull both give default(T); any other value is converted to T.
			return (obj != null && !(obj is DBNull)) ? obj.ConvertValue<T>() : default(T);
		}

		public static T GetFieldValue<T>(DataRow dr, int colNr)
		{
			object obj = GetFieldValue(dr, colNr);
			return (obj != null && !(obj is DBNull)) ? obj.ConvertValue<T>() : default(T);
		}

		public static T GetFieldValue<T>(DataSet ds, string fieldName)
		{
			DataTable dt = ds.Tables[TABLE_NAME];

			if (dt.Rows.Count > 0)
			{
				return GetFieldValue<T>(dt.Rows[0], fieldName);
			}
			return default(T);
		}

		public bool HasReferences(string tableName, string fieldName, long fieldValue)
		{
			// fieldValue is a long, so it goes into the SQL as a plain number. Table and field
			// names are inserted as given.
			using (var ds = OpenDataset(string.Format("SELECT TOP 1 {0}.[{1}] FROM {0} WHERE {1}={2};", tableName, fieldName, fieldValue)))
			{
				return !ds.IsEmpty();
			}
		}

		public int NumberOfReferences(string tableName, string fieldName, long fieldValue)
		{
			// COUNT of the field counts only rows where that field is not NULL.
			using (var ds = OpenDataset(string.Format("SELECT Count({1}) AS records FROM {0} WHERE {1}={2};", tableName, fieldName, fieldValue)))
			{
				return ds.GetFieldValue<int>("records");
			}
		}

		public List<string> ListOfReferences(string tableName, string lookupValueFieldName, long lookupValue, string returnedValueFieldName)
		{
			using (DataTable dt = OpenDataTable(string.Format("SELECT {0}.{3} FROM {0} WHERE {1}={2};", tableName, lookupValueFieldName, lookupValue, returnedValueFieldName)))
			{
				// Convert.ToString turns DBNull into an empty string, so NULL values appear in the
				// list as "".
				return dt.AsEnumerable().Select(dr => Convert.ToString(GetFieldValue(dr, returnedValueFieldName))).ToList();
			}
		}

		#endregion

		#region Schema GetSchema related methods
		
		/// <summary>
		/// Caches the column list of each table that GetColumns is asked about without criteria.
		/// </summary>
		private Dictionary<string, List<string>> ColumnsOfTables = new Dictionary<string, List<string>>();

		/// <summary>
		/// Without criteria the list is cached per table name for the life of this instance, so
		/// schema changes are not seen afterwards.
		/// </summary>
		public List<string> GetColumns(string tableName, Func<DataColumn, bool> columnCriteria = null)
		{
			// Calls with criteria bypass the cache and query the table each time.
			if (columnCriteria != null)
				return GetColumnsByType(tableName, columnCriteria);
			if (!ColumnsOfTables.ContainsKey(tableName))
				ColumnsOfTables.Add(tableName, GetColumnsByType(tableName, columnCriteria));
			return ColumnsOfTables[tableName];
		}

		public List<string> GetColumnsByType(string tableName, Func<DataColumn, bool> columnCriteria = null)
		{
			// WHERE 0=1 returns no rows, only the column structure. A column named _dummy_ts is
			// always left out.
			using (DataTable dt = OpenDataTable(string.Format("SELECT TOP 1 * FROM {0} WHERE 0=1", tableName)))
			{
				return (dt.Columns.Cast<DataColumn>().Where(dc => dc.ColumnName != "_dummy_ts" && (columnCriteria == null || columnCriteria(dc)))).Select(dc => dc.ColumnName).ToList();
			}
		}

		public IEnumerable<string> GetPrimaryKeys(string tableName)
		{
			// The command is created with a borrowed connection, which the finally block hands
			// back through ReleaseConnection.
			DbCommand cmd = GetCommand("SELECT * FROM " + tableName, this.GetConnection());
			DbDataReader rdr = null;
			DataTable sch = null;
			try
			{
				rdr = cmd.ExecuteReader(CommandBehavior.KeyInfo);
				sch = rdr.GetSchemaTable();
			}
			finally
			{
				if (rdr != null)
				{
					rdr.Close();
				}
				if (cmd.Connection != null)
				{
					this.ReleaseConnection(cmd.Connection);
				}
			}
			// sch was loaded into memory before the release, so this deferred filter does not need
			// the connection.
			return sch.AsEnumerable().Where(T => T.Field<bool>("IsKey")).Select(T => T.Field<string>("ColumnName"));
		}

		public enum DbSchemaTarget
		{
			DataTypes, Tables, Links, Views, Columns, Indexes, PrimaryKeys, ForeignKeys
		}

		/// <summary>
		/// Maps the target to an ADO.NET schema collection name and, where needed, to a
		/// restrictions array. The third slot of the array restricts the table and the fourth the
		/// column or index. Tables, Links and Views all read the Tables collection; TableMetaExists
		/// tells them apart by TABLE_TYPE. ForeignKeys, and any target with no mapping, throw
		/// NotImplementedException before a connection is used. Other errors are logged and
		/// rethrown.
		/// </summary>
		public virtual DataTable GetSchema(DbSchemaTarget schemaTarget = DbSchemaTarget.Tables, string tableName = null, string columnName = null, DbConnection conn = null)
		{
			DataTable dt;
			string[] restrictions = null;
			string collectionName = null;
			switch (schemaTarget)
			{
				case DbSchemaTarget.DataTypes:
					collectionName = "DataTypes";
					break;
				case DbSchemaTarget.Tables:
				case DbSchemaTarget.Links:
				case DbSchemaTarget.Views:
					collectionName = "Tables";
					break;
				case DbSchemaTarget.Columns:
					restrictions = new string[] { null, null, tableName, columnName };
					collectionName = "Columns";
					break;
				case DbSchemaTarget.Indexes:
					restrictions = new string[] { null, null, tableName, null };
					collectionName = "Indexes";
					break;
				case DbSchemaTarget.PrimaryKeys:
					restrictions = new string[] { null, null, tableName, columnName };
					collectionName = "IndexColumns";
					break;
				case DbSchemaTarget.ForeignKeys:					
				default:
					break;
			}
			if (collectionName == null)
			{
				throw new NotImplementedException(string.Format("{0}.{1} does not support provided set of arguments: Table='{2}', SchemaTarget={3}, Connection={4}"
					, this.GetType().Name, Reflection.GetCallerProcName(excludeNamespace: true), tableName, schemaTarget, conn));
			}
			try
			{
				if (conn == null)
				{
					conn = this.GetConnection();
					try
					{
						dt = (restrictions == null) ? conn.GetSchema(collectionName) : conn.GetSchema(collectionName, restrictions);
					}
					finally
					{
						this.ReleaseConnection(conn);
					}
				}
				else
				{
					dt = (restrictions == null) ? conn.GetSchema(collectionName) : conn.GetSchema(collectionName, restrictions);
				}
			}
			catch (Exception ex)
			{
				log.Error("GetSchema error happened for: Table='{0}', SchemaTarget={1}, Connection={2}", tableName, schemaTarget, conn);
				WTDebug.Exception2Console(ex, true);
				throw ex;
			}
			return dt;
		}

		public List<string> ExcludeMissingTables(string[] tableNamesForCheck, DbConnection conn = null)
		{
			// Keeps only the requested names that appear in the Tables collection, compared
			// ignoring case, and returns them spelled as the schema spells them.
			return GetSchema(DbSchemaTarget.Tables, null, null, conn)
				.AsEnumerable().Where(dr => tableNamesForCheck.Contains(dr["TABLE_NAME"].ToString(), StringComparison.InvariantCultureIgnoreCase)).Select(dr => dr["TABLE_NAME"].ToString()).ToList<string>();
		}

		public virtual bool TableMetaExists(string tableName, DbSchemaTarget schemaTarget = DbSchemaTarget.Tables, DbConnection conn = null)
		{
			// DataTypes and Columns leave this list empty, so no row can match and the result is
			// false.
			string[] tableTypes = new string[] { };
			switch (schemaTarget)
			{
				case DbSchemaTarget.Tables:
					tableTypes = new string[] { "TABLE", "BASE TABLE" };
					break;
				case DbSchemaTarget.Links:
					tableTypes = new string[] { "LINK", "PASS-THROUGH" };
					break;
				case DbSchemaTarget.Views:
					tableTypes = new string[] { "VIEW" };
					break;
				case DbSchemaTarget.Indexes:
					throw new System.NotImplementedException("TableMetaExists: Search of indexes is not implemented yet");
				case DbSchemaTarget.PrimaryKeys:
					throw new System.NotImplementedException("TableMetaExists: Search of primary keys is not implemented yet");
				case DbSchemaTarget.ForeignKeys:
					throw new System.NotImplementedException("TableMetaExists: Search of foreign keys is not implemented yet");
			}
			// A row counts only when both its table name, ignoring case, and its TABLE_TYPE match
			// the target.
			return GetSchema(schemaTarget, null, null, conn)
				.AsEnumerable().Select(dr => dr).Where(dr => tableName.Equals(dr["TABLE_NAME"].ToString(), StringComparison.InvariantCultureIgnoreCase) && tableTypes.Contains(dr["TABLE_TYPE"].ToString(), StringComparison.InvariantCultureIgnoreCase)).Count() > 0;
		}

		public bool TableExists(string tableName, bool checkColumns = true)
		{
			// A linked table counts only when its columns can be read, which forces a query
			// against the link. GetColumns caches the list, so after the first success the link is
			// not queried again.
			if (TableMetaExists(tableName, DbSchemaTarget.Links))
			{
				try
				{
					if (checkColumns)
					{
						GetColumns(tableName);
					}
				}
				catch (Exception)
				{
					return false;
				}
				return true;
			}
			// Anything that is not a link is checked as a plain table.
			return TableMetaExists(tableName);
		}

		public bool ViewExists(string viewName)
		{
			return TableMetaExists(viewName, DbSchemaTarget.Views);
		}

		public DataRow GetFieldProperties(string tableName, string fieldName, DbConnection conn = null)
		{
			// The field name is bracketed here, so the caller passes it without brackets.
			DbCommand cmd = GetCommand("SELECT [" + fieldName + "] FROM " + tableName);
			if (conn == null)
			{
				conn = GetConnection();
				try
				{
					return GetFieldProperties(cmd, conn);
				}
				finally
				{
					ReleaseConnection(conn);
				}
			}
			else
			{
				return GetFieldProperties(cmd, conn);
			}
		}
		private DataRow GetFieldProperties(DbCommand cmd, DbConnection conn)
		{
			cmd.Connection = conn;
			using (DbDataReader rdr = cmd.ExecuteReader(CommandBehavior.KeyInfo))
			{
				// Returns the schema row of the single selected column.
				return (rdr.GetSchemaTable()).Rows[0];
			}
		}

		#endregion


		#region Table creation and modification
		public void CreateView(string viewName, string selectQuery)
		{
			if (!IsConnectionActive)
			{
				OpenConnection();
			}
			// An existing view is dropped first. A failed drop is only logged, and the following
			// CREATE VIEW then reports the error.
			if (ViewExists(viewName))
			{
				try
				{
					ExecuteNonQuery("DROP VIEW " + viewName);
				}
				catch (Exception ex)
				{
					log.Error(ex.ToString());
				}
			}
			ExecuteNonQuery(String.Format("CREATE VIEW {0} as {1}", viewName, selectQuery));
		}
		#endregion

		#region Different metadata evaluation methods and properties
		#region Database SQL field etc. functions
		public virtual DbType GetFieldTypeByName(string typeName)
		{
			throw new NotImplementedException("GetFieldTypeByName(string) must be implemented by inheritors");
		}

		public virtual DbType GetFieldTypeByProviderDbType(object providerDbType)
		{
			throw new NotImplementedException("GetFieldTypeByProviderDbType(int) must be implemented by inheritors");
		}

		public virtual bool IsNullableField(object metaIsNullable)
		{
			throw new NotImplementedException("IsNullableField(object) must be implemented by inheritors");
		}

		#region Generic, provider independent list operations
		/// <summary>
		/// Enumerable.Intersect keeps the order of cols1, drops duplicates and compares with case
		/// sensitivity. Example: ["A","b","C"] and ["C","B","A"] give ["A","C"].
		/// </summary>
		public static List<string> GetSameColumns(List<string> cols1, List<string> cols2)
		{
			return cols1.Intersect(cols2).ToList<string>();
		}

		
		public static DataTable AddRow(DataTable dt, string[] columnNames, object[] columnValues)
		{
			DataRow dr = dt.NewRow();
			// Pairs names and values by index, so columnValues needs at least as many entries as
			// columnNames.
			for (int i = 0; i < columnNames.Length; i++)
			{
				dr[columnNames[i]] = columnValues[i];
			}
			dt.Rows.Add(dr);
			return dt;
		}
		#endregion
		#endregion
		#endregion
		#endregion

		public void Dispose()
		{
			// Closes only a connection that is tracked as open. The instance stays in
			// WTDataProviderPool.
			if (IsConnectionActive)
			{
				CloseConnection();
			}
		}

		public virtual DbCommand GetCommand(string sql, DbConnection conn = null, DbTransaction transaction = null)
		{
			throw new NotImplementedException("Inheritors must override GetCommand returning a proper instance");
		}
		public virtual DbParameter GetDbParameter(string name, DbType dataType, int size, string srcColumn)
		{
			throw new NotImplementedException("Inheritors must override GetDBParameter(string name, DbType dataType, int size, string srcColumn) returning a proper instance");
		}
		public virtual DbParameter GetDbParameterOfDateTime(string name, DateTime value)
		{
			// Size 0 and no source column, so the derived GetDbParameter decides the rest.
			DbParameter dbPar = GetDbParameter(name, DbType.DateTime, 0, null);
			dbPar.Value = value;
			return dbPar;
		}
		public virtual DbParameter GetDbParameter(string name, object value)
		{
			throw new NotImplementedException("Inheritors must override GetDBParameter(string name, object value) returning a proper instance");
		}
		public virtual string GetConnectionString()
		{
			throw new NotImplementedException("Inheritors must override GetConnectionString returning a proper string");
		}

		public virtual DbConnectionStringBuilder GetDbConnectionStringBuilder(string connString)
		{
			throw new NotImplementedException("Inheritors must override DbConnectionStringBuilder returning a proper instance");
		}

		public virtual DbDataAdapter GetDbDataAdapter(DbCommand dbCmd)
		{
			throw new NotImplementedException("Inheritors must override GetDbDataAdapter returning a proper instance");
		}

		#region Command and its parameter management
		public DbParameter GetCommandParameterDefinition(string tableName, string fieldName)
		{
			// Brackets are stripped before the metadata lookup. The parameter name comes from
			// WTDataBoundMetaDescriptor.FieldNameToParamName, and type, length and column come
			// from the field definition.
			DBFieldMetaDefinitionBase fieldDef = DBMetaCfg.GetFieldDefinition(tableName, fieldName.UnwrapSquareBrackets());
			DbParameter param = GetDbParameter(WTDataBoundMetaDescriptor.FieldNameToParamName(fieldDef.Name), fieldDef.Type, fieldDef.Length, fieldDef.ColumnName);

			// A field that is not required gets a nullable parameter.
			param.IsNullable = !fieldDef.Required;
			return param;
		}
		public void AddCommandParameters(DbCommand cmd, string tableName, string[] fieldNames)
		{
			foreach (string fieldName in fieldNames)
			{
				try
				{
					cmd.Parameters.Add(GetCommandParameterDefinition(tableName, fieldName));
				}
				catch (Exception ex)
				{
					// Parameters added before the failing field stay on the command.
					throw new WTDataProviderException(String.Format("An error has occured when adding command parameter '{0}.{1}' to {2} command ('{3}')", tableName, fieldName, cmd.GetType().Name, cmd.CommandText), ex);
				}
			}
		}
		#endregion
		#region table and field identifiers wrapping-unwrapping methods - implemented in derived classes as appropriate
		public virtual string WrapFName(string fieldName)
		{
			return fieldName;
		}
		public virtual string UnwrapFName(string fieldName)
		{
			return fieldName;
		}
		#endregion

		#region static utility methods

		/// <summary>
		/// The pool key is type name, location and user joined by ":::". For example,
		/// WTOleDbDataProvider with location "C:\db.mde" and user "u" gives
		/// "WTOleDbDataProvider:::C:\db.mde:::u". The factory runs only when that key is missing,
		/// and the connection is opened outside the lock.
		/// </summary>
		protected static WTDataProvider GetInstance<T>(string targetLocation, string user, Func<T> getInstance, bool openConnectionImmediately = false) where T : WTDataProvider
		{
			string poolKey = "";
			WTDataProvider provider;
			lock (WTDataProviderPool)
			{
				poolKey = string.Join(":::", new string[] { typeof(T).Name, targetLocation, user });
				if (!WTDataProviderPool.ContainsKey(poolKey))
				{
					WTDataProviderPool[poolKey] = (WTDataProvider)getInstance();
				}
				provider = WTDataProviderPool[poolKey];
			}
			if (openConnectionImmediately && !provider.IsConnectionActive)
			{
				// LanriNor databases go through the interactive login loop and stay open. For
				// others, a failed open removes the instance from the pool, so the next call
				// builds a fresh one.
				if (provider.IsLanriNor)
				{
					provider.TestConnection(user, openConnectionImmediately);
				}
				else
				{
					try
					{
						provider.OpenConnection();
					}
					catch (Exception ex)
					{
						lock (WTDataProviderPool)
						{
							WTDataProviderPool.Remove(poolKey);
						}
						throw ex;
					}
				}
			}
			// Runs on every retrieval, but queries only while the static version is still null.
			if (provider.IsLanriNor)
			{
				provider.SetWTVersion();
			}
			return provider;
		}
		/// <summary>
		/// One static pool serves all provider types; the type name in the key keeps their entries
		/// apart.
		/// </summary>
		private static Dictionary<string, WTDataProvider> WTDataProviderPool = new Dictionary<string, WTDataProvider>();

		/// <summary>
		/// The base version returns at once; derived providers can override it to wait for data
		/// from the linked table.
		/// </summary>
		public virtual void WaitForDataFromLinkedTable(string tableName = "WTData")
		{
		}

		/// <summary>
		/// The base version returns at once without waiting.
		/// </summary>
		public virtual void WaitForData(int ms = 6000)
		{
		}
		#endregion
	}
}
