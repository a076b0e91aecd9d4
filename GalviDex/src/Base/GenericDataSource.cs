/*
 * Splits a connection string into data source, database, provider name, integrated-security flag,
 * user id, password and Jet system database, and rebuilds connection strings for OLE DB,
 * SqlClient, ODBC and Oracle from those parts. The constructor chooses a builder by keyword and
 * reads the values from it. It then decides the security mode and reads the credentials only when
 * integrated security is off. Each output property joins the data source and database with
 * GetIntegratedSecurityString and GetAuthString for its target type, so the two helpers must stay
 * in step.
 */
using System;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Text;

namespace GalviDex.Base
{

    public class GenericDataSource : ConnectionData, IEquatable<GenericDataSource>
    {
        public ConnectionTypes ConnectionType
        {
            get; private set;
        }

        public bool IsIntegratedSecurity
        {
            get { return UseIntegratedSecurity; }
            set { UseIntegratedSecurity = value; }
        }

        public static string GetIntegratedSecurityString(ConnectionTypes ct, bool isIntegratedSecurity)
        {
            // ODBC gets Trusted_Connection=Yes without a trailing semicolon. OLE DB, SqlClient and
            // Oracle get Integrated Security=SSPI; followed by a semicolon. Any other type, or
            // integrated security off, gets an empty string.
            if (ct == ConnectionTypes.ODBC & isIntegratedSecurity)
            {
                return "Trusted_Connection=Yes";
            }
            else if (isIntegratedSecurity && (ct == ConnectionTypes.OleDb || ct == ConnectionTypes.SQLClient || ct == ConnectionTypes.Oracle))
            {
                return "Integrated Security=SSPI;";
            }
            else
            {
                return "";
            }
        }

        public static string GetAuthString(ConnectionTypes ct, string userId = "", string password = "", bool isIntegratedSecurity = false)
        {
            // Produces a credentials fragment only when integrated security is off and a user id
            // is given, otherwise an empty string; RequiresAuth tests the same condition. For user
            // sa and password x, OLE DB, SqlClient and Oracle give User Id=sa;Password=x; and ODBC
            // gives UID=sa;PWD=x;. AppendKeyValuePair quotes values that need it, using ODBC rules
            // for the latter. A null password is written as empty.
            if (!isIntegratedSecurity && !string.IsNullOrEmpty(userId))
            {
                if (ct == ConnectionTypes.OleDb || ct == ConnectionTypes.SQLClient || ct == ConnectionTypes.Oracle)
                {
                    var sb = new StringBuilder();
                    DbConnectionStringBuilder.AppendKeyValuePair(sb, "User Id", userId);
                    sb.Append(';');
                    DbConnectionStringBuilder.AppendKeyValuePair(sb, "Password", password ?? "");
                    sb.Append(';');
                    return sb.ToString();
                }
                else if (ct == ConnectionTypes.ODBC)
                {
                    var sb = new StringBuilder();
                    DbConnectionStringBuilder.AppendKeyValuePair(sb, "UID", userId, true);
                    sb.Append(';');
                    DbConnectionStringBuilder.AppendKeyValuePair(sb, "PWD", password ?? "", true);
                    sb.Append(';');
                    return sb.ToString();
                }
            }
            return "";
        }

        public string ConnectionString = "";
        public string Provider = "";
        public string Database = "";
        public string SystemDb = "";

        public GenericDataSource(string connectionString)
        {
            ConnectionString = connectionString;
            Provider = "";
            System.Data.Common.DbConnectionStringBuilder cb = null;

            // These are the defaults for a string with none of the recognised keywords: it is
            // treated as an MSJet source whose whole text is the data source, and no builder is
            // made.
            ConnectionType = ConnectionTypes.MSJet;
            IsIntegratedSecurity = false;
            // Keywords are checked in this order, so a string with both DRIVER= and PROVIDER= is
            // read as ODBC. SqlClient is chosen only when both Data Source= and Initial Catalog=
            // appear.
            if (connectionString.ToUpperInvariant().Contains("DRIVER="))
            {
                cb = new OdbcConnectionStringBuilder(connectionString);
                ConnectionType = ConnectionTypes.ODBC;
                Provider = (cb as OdbcConnectionStringBuilder).Driver;
            }
            else if (connectionString.ToUpperInvariant().Contains("PROVIDER="))
            {
                cb = new OleDbConnectionStringBuilder(connectionString);
                ConnectionType = ConnectionTypes.OleDb;
                Provider = (cb as OleDbConnectionStringBuilder).Provider;
            }
            else if (connectionString.IndexOf("Data Source=", StringComparison.InvariantCultureIgnoreCase) > -1 &&
                     connectionString.IndexOf("Initial Catalog=", StringComparison.InvariantCultureIgnoreCase) > -1)
            {
                cb = new SqlConnectionStringBuilder(connectionString);
                ConnectionType = ConnectionTypes.SQLClient;
                Provider = "SQL Server";
            }

            if (cb == null)
            {
                Datasource = connectionString;
            }
            else
            {
                // Data Source wins over Server, and Database wins over Initial Catalog; only the
                // Data Source value has surrounding quotes removed.
                if (cb.ContainsKey("Data Source"))
                {
                    Datasource = cb["Data Source"] as string;
                    Datasource = Datasource.UnwrapQuotes();
                }
                else if (cb.ContainsKey("Server"))
                {
                    Datasource = cb["Server"] as string;
                }
                if (cb.ContainsKey("Database"))
                {
                    Database = cb["Database"] as string;
                }
                else if (cb.ContainsKey("Initial Catalog"))
                {
                    Database = cb["Initial Catalog"] as string;
                }
                else
                {
                    Database = "";
                }
            }

            // Each builder reports integrated security differently. ODBC needs Trusted_Connection
            // equal to Yes and OLE DB needs Integrated Security equal to SSPI, both compared
            // ignoring case. The SqlClient builder holds the flag as a bool.
            if (ConnectionType == ConnectionTypes.ODBC)
            {
                if (cb.ContainsKey("Trusted_Connection") && (cb["Trusted_Connection"] as string).Equals("Yes", StringComparison.InvariantCultureIgnoreCase))
                {
                    IsIntegratedSecurity = true;
                }
            }
            else if (ConnectionType == ConnectionTypes.OleDb)
            {
                if (cb.ContainsKey("Integrated Security") && (cb["Integrated Security"] as string).Equals("SSPI", StringComparison.InvariantCultureIgnoreCase))
                {
                    IsIntegratedSecurity = true;
                }
            }
            else if(ConnectionType == ConnectionTypes.SQLClient)
            {
                if (cb.ContainsKey("Integrated Security"))
                {
                    IsIntegratedSecurity = (bool)cb["Integrated Security"];
                }
            }

            if (cb != null)
            {
                // Credentials are read only when integrated security is off, taking User Id before
                // UID and Password before PWD.
                if (!IsIntegratedSecurity)
                {
                    if (cb.ContainsKey("User Id"))
                    {
                        UserId = cb["User Id"] as string;
                    }
                    else if (cb.ContainsKey("UID"))
                    {
                        UserId = cb["UID"] as string;
                    }
                    if (cb.ContainsKey("Password"))
                    {
                        Password = cb["Password"] as string;
                    }
                    else if (cb.ContainsKey("PWD"))
                    {
                        Password = cb["PWD"] as string;
                    }
                    if (string.IsNullOrEmpty(UserId)
                        && string.IsNullOrEmpty(Password) && ConnectionType == ConnectionTypes.MSJet)
                    {
                        IsIntegratedSecurity = true;
                    }                    
                }
                if (cb.ContainsKey("Jet OLEDB:System Database"))
                {
                    SystemDb = cb["Jet OLEDB:System Database"] as string;
                }
            }
        }

        public bool RequiresAuth
        {
            get { return !IsIntegratedSecurity && !string.IsNullOrEmpty(UserId); }
        }

        public bool DataSourceNotFound
        {
            // True for a string that matched no keyword and does not name an existing file.
            get { return ConnectionType == ConnectionTypes.MSJet && !IsAccess; }
        }
        
        public bool IsAccess
        {
            // Checks the file system on every call.
            get { return File.Exists(Datasource); }
        }

        public bool IsSQL
        {
            // Based only on the provider or driver name read by the constructor; a SqlClient
            // string is given the name SQL Server.
            get { return Provider.Contains("SQL Server") || Provider.Contains("SQLNCLI") || Provider.Contains("SQL Native Client") || Provider.Contains("SQL Server Native Client"); }
        }

        public bool IsOracle
        {
            get { return Provider.Contains("Oracle") || Provider == "msdaora"; }
        }

        public string OleDbConnectionString
        {
            get
            {
                // Always uses the SQLOLEDB provider and quotes the data source. With integrated
                // security on, data source srv and database db, this gives Provider=SQLOLEDB;Data
                // Source='srv';Initial Catalog=db;Integrated Security=SSPI;
                return $"Provider=SQLOLEDB;Data Source='{Datasource}';Initial Catalog={Database};{GetIntegratedSecurityString(ConnectionTypes.OleDb, IsIntegratedSecurity)}{GetAuthString(ConnectionTypes.OleDb, UserId, Password, IsIntegratedSecurity)}";
            }
        }

        public string SQLConnectionString
        {
            get
            {
                return $"Server={Datasource};Database={Database};{GetIntegratedSecurityString(ConnectionTypes.SQLClient, IsIntegratedSecurity)}{GetAuthString(ConnectionTypes.SQLClient, UserId, Password, IsIntegratedSecurity)}";
            }
        }

        public string OdbcConnectionString
        {
            get
            {
                // An Access source is returned as its bare file path, and a SQL Server source gets
                // an ODBC string for the SQL Server driver; anything else throws
                // NotImplementedException.
                if (IsAccess)
                {
                    return Datasource;
                }
                else if (IsSQL)
                {
                    return $"ODBC;DRIVER=SQL Server;SERVER={Datasource};DATABASE={Database};APP=LanriNor;{GetIntegratedSecurityString(ConnectionTypes.ODBC, IsIntegratedSecurity)}{GetAuthString(ConnectionTypes.ODBC, UserId, Password, IsIntegratedSecurity)}";

                }
                else
                {
                    throw new NotImplementedException("ODBC connection string is supported for Access and MS SQL only");
                }
            }
        }

        public string OracleConnectionString
        {
            get
            {
                return $"Data Source={Datasource};{ GetIntegratedSecurityString(ConnectionTypes.Oracle, IsIntegratedSecurity) }{GetAuthString(ConnectionTypes.Oracle, UserId, Password, IsIntegratedSecurity)}";
            }
        }

        public ADODB.Connection GetConnection()
        {
            return null;
        }

        public bool Equals(GenericDataSource other)
        {
            // Two sources are equal when both have a non-empty data source and their data sources
            // and databases match ignoring case; credentials and connection type are not compared.
            return (Datasource.Length > 0 && other.Datasource.Length > 0 && Database.Equals(other.Database, StringComparison.InvariantCultureIgnoreCase) && Datasource.Equals(other.Datasource, StringComparison.InvariantCultureIgnoreCase));
        }
        
        public override string ToString()
        {
            return string.Format("GenericDataSource: {0} {1}", Datasource, Database);
        }
    }
}
