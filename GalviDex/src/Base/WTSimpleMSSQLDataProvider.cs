using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;


namespace GalviDex.Base
{
	// Generic provider for Microsoft SQL Server
	public class WTSimpleMSSQLDataProvider
	{
		private WTDataProvider wtdp;
		private string ConnectionString;

		SqlConnection SQLConnection;


		public WTSimpleMSSQLDataProvider(WTDataProvider wtdp)
		{
			this.wtdp = wtdp;

			// Create a connection to the database
			SQLConnection = new SqlConnection();
		}


		private string BuildConnectionString()
		{
			Dictionary<string, string> conn = new Dictionary<string, string>();

			SqlConnectionStringBuilder scnsb = new SqlConnectionStringBuilder();

			string wtTableLink = WTADOExtensions.GetTableLink(wtdp.Datasource, "WTData");

			// Split link to get parameters
			string[] linkParameters = wtTableLink.Split(';');

			// Only parse lines with '='
			foreach (var linkParameter in linkParameters)
			{
				if (linkParameter.Contains("="))
				{
					int index = linkParameter.IndexOf('=');
					conn.Add(linkParameter.Substring(0, index).ToLowerInvariant(), linkParameter.Substring(index + 1));
				}
			}

			// MSSQlConnectionStringBuilder
			scnsb.DataSource = conn["server"];
			scnsb.InitialCatalog = conn["database"];

			if (conn.ContainsKey("trusted_connection") && conn["trusted_connection"].Equals("yes", StringComparison.InvariantCultureIgnoreCase))
			{
				scnsb.IntegratedSecurity = true;
			}
			else
			{
				scnsb.UserID = conn["uid"];
				scnsb.Password = conn["pwd"];
			}

			scnsb.ApplicationName = conn["app"];
			scnsb.WorkstationID = conn["wsid"];


			return scnsb.ConnectionString;
		}



		public void OpenConnection()
		{
			// Open SQL connection, with params from environment settings
			try
			{
				if (string.IsNullOrEmpty(ConnectionString))
				{
					ConnectionString = BuildConnectionString();
				}

				if (SQLConnection.State == ConnectionState.Closed)
				{
					SQLConnection.ConnectionString = ConnectionString;
					SQLConnection.Open();
				}
			}
			catch (Exception ex1)
			{
				throw new WTDataProviderException("Opening connection to SQL-Server failed.", ex1);
			}

		}


		public void CloseConnection()
		{
			SQLConnection.Close();
		}


		public DataTable OpenDatatable(string SQL)
		{
			try
			{
				using (SqlCommand SQLCommand = new SqlCommand(SQL, SQLConnection))
				{
					// Run the query and get the data
					SqlDataReader SQLDataReader = SQLCommand.ExecuteReader();

					DataTable Table = new DataTable();

					// Copy the data from the reader to the table
					Table.Load(SQLDataReader);

					// Close the data reader, the data is stored in Table now
					SQLDataReader.Close();

					return Table;
				}
			}
			catch (Exception Ex)
			{
				throw new WTDataProviderException(String.Format("Opening Datatable with query '{0}' failed.",SQL), Ex);
			}
		}


	}
}
