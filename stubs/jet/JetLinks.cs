// Part of the stand-in for the Jet OLE DB provider (System.Data.OleDb over SQLite): Jet's linked tables.
// Jet keeps the links of a front-end file in the file itself. Here they are the rows of its table
//   JetLinks(Name TEXT PRIMARY KEY, LinkDatasource TEXT, LinkProviderString TEXT, RemoteTableName TEXT)
// Name: the linked table's name in the front-end; LinkDatasource: the back-end file (a path relative to
// the front-end's folder, or full), '' for an ODBC link; LinkProviderString: the ODBC string of an ODBC
// (pass-through) link, else ''; RemoteTableName: the table's name in the back-end.
// On opening, each back-end file is attached, so its tables answer to their own names through the
// front-end (reading and writing); a link whose name differs from the remote one is a TEMP view (reading).
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal sealed class JetLink
	{
		public string Name;
		public string Datasource;
		public string ProviderString;
		public string RemoteTableName;
		/// <summary>The back-end file as a full path, "" for an ODBC link.</summary>
		public string FullPath;
		/// <summary>The schema name the back-end is attached under, null while it is not attached.</summary>
		public string Schema;

		public bool IsPassThrough
		{
			get { return string.IsNullOrEmpty(Datasource); }
		}
	}

	internal static class JetLinks
	{
		internal const string TableName = "JetLinks";

		private static bool Exists(SqliteConnection sqlite)
		{
			using (var cmd = new SqliteCommand("SELECT COUNT(*) FROM main.sqlite_master WHERE type='table' AND name='" + TableName + "'", sqlite))
			{
				return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
			}
		}

		/// <summary>Reads the links of the connection's file and attaches their back-end files (those that exist).</summary>
		internal static void Attach(OleDbConnection conn)
		{
			SqliteConnection sqlite = conn.Sqlite;
			conn.Links.Clear();
			if (!Exists(sqlite))
			{
				return;
			}
			string folder = Path.GetDirectoryName(conn.DataSource);
			using (var cmd = new SqliteCommand("SELECT Name, LinkDatasource, LinkProviderString, RemoteTableName FROM main." + TableName, sqlite))
			using (var reader = cmd.ExecuteReader())
			{
				while (reader.Read())
				{
					var link = new JetLink
					{
						Name = Convert.ToString(reader.GetValue(0)),
						Datasource = Convert.ToString(reader.GetValue(1)),
						ProviderString = Convert.ToString(reader.GetValue(2)),
						RemoteTableName = Convert.ToString(reader.GetValue(3))
					};
					link.FullPath = OleDbConnection.ToLocalPath(link.Datasource, folder);
					conn.Links.Add(link);
				}
			}
			foreach (JetLink link in conn.Links)
			{
				if (link.IsPassThrough || !File.Exists(link.FullPath))
				{
					continue;
				}
				string schema;
				if (!conn.Attached.TryGetValue(link.FullPath, out schema))
				{
					schema = "jetlink" + conn.Attached.Count;
					using (var cmd = new SqliteCommand("ATTACH DATABASE @file AS " + schema, sqlite))
					{
						cmd.Parameters.AddWithValue("@file", link.FullPath);
						cmd.ExecuteNonQuery();
					}
					conn.Attached[link.FullPath] = schema;
				}
				link.Schema = schema;
				if (!string.Equals(link.Name, link.RemoteTableName, StringComparison.OrdinalIgnoreCase))
				{
					Execute(sqlite, string.Format("CREATE TEMP VIEW IF NOT EXISTS {0} AS SELECT * FROM {1}.{2}", Quote(link.Name), schema, Quote(link.RemoteTableName)));
				}
			}
		}

		/// <summary>Stores a new link in the connection's file (as ADOX Tables.Append does) and attaches it.</summary>
		internal static void Add(OleDbConnection conn, string name, string datasource, string providerString, string remoteTableName)
		{
			SqliteConnection sqlite = conn.Sqlite;
			Execute(sqlite, "CREATE TABLE IF NOT EXISTS main." + TableName + "(Name TEXT PRIMARY KEY, LinkDatasource TEXT, LinkProviderString TEXT, RemoteTableName TEXT)");
			using (var cmd = new SqliteCommand("INSERT INTO main." + TableName + "(Name, LinkDatasource, LinkProviderString, RemoteTableName) VALUES(@name, @ds, @ps, @remote)", sqlite))
			{
				cmd.Parameters.AddWithValue("@name", name);
				cmd.Parameters.AddWithValue("@ds", datasource ?? "");
				cmd.Parameters.AddWithValue("@ps", providerString ?? "");
				cmd.Parameters.AddWithValue("@remote", remoteTableName ?? name);
				cmd.ExecuteNonQuery();
			}
			Attach(conn);
		}

		/// <summary>Removes a link from the connection's file (as ADOX Tables.Delete does).</summary>
		internal static void Remove(OleDbConnection conn, string name)
		{
			SqliteConnection sqlite = conn.Sqlite;
			using (var cmd = new SqliteCommand("DELETE FROM main." + TableName + " WHERE Name=@name", sqlite))
			{
				cmd.Parameters.AddWithValue("@name", name);
				cmd.ExecuteNonQuery();
			}
			Execute(sqlite, "DROP VIEW IF EXISTS temp." + Quote(name));
			conn.Links.RemoveAll(link => string.Equals(link.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		internal static string Quote(string name)
		{
			return "\"" + name.Replace("\"", "\"\"") + "\"";
		}

		private static void Execute(SqliteConnection sqlite, string sql)
		{
			using (var cmd = new SqliteCommand(sql, sqlite))
			{
				cmd.ExecuteNonQuery();
			}
		}
	}
}
