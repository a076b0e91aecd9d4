// Part of the stand-in for the Jet OLE DB provider (System.Data.OleDb over SQLite): the schema.
// OleDbConnection.GetSchema("Tables" | "Columns" | "Indexes") with the columns and restrictions of the
// Jet provider, read from the SQLite catalog; also the table and column lists that ADOX shows.
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	/// <summary>A table, view or linked table as Jet lists it.</summary>
	internal sealed class JetTable
	{
		public string Name;
		/// <summary>TABLE, VIEW, SYSTEM TABLE, LINK (to a Jet file) or PASS-THROUGH (ODBC).</summary>
		public string Type;
		/// <summary>The SQLite schema holding it (main, temp or the attached back-end), null for an unreachable link.</summary>
		public string Schema;
		/// <summary>Its name in that schema.</summary>
		public string Source;
		public JetLink Link;
	}

	internal sealed class JetColumn
	{
		public int Ordinal;
		public string Name;
		public string Declared;
		public bool NotNull;
		public object Default;
		/// <summary>Position in the primary key (1-based), 0 if not part of it.</summary>
		public int PrimaryKey;

		public OleDbType Type
		{
			get { int length; return JetTypes.FromDeclared(Declared, out length); }
		}

		public int Length
		{
			get { int length; JetTypes.FromDeclared(Declared, out length); return length; }
		}
	}

	internal static class JetSchema
	{
		internal static DataTable GetSchema(OleDbConnection conn, string collectionName, string[] restrictions)
		{
			switch ((collectionName ?? "").ToUpperInvariant())
			{
				case "TABLES":
					return Tables(conn, restrictions);
				case "COLUMNS":
					return Columns(conn, restrictions);
				case "INDEXES":
					return Indexes(conn, restrictions);
				default:
					throw new ArgumentException(string.Format("The requested collection ({0}) is not defined.", collectionName));
			}
		}

		private static bool Matches(string[] restrictions, int index, string value)
		{
			return restrictions == null || restrictions.Length <= index || restrictions[index] == null
				|| string.Equals(restrictions[index], value, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>Restrictions: TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE.</summary>
		private static DataTable Tables(OleDbConnection conn, string[] restrictions)
		{
			var dt = new DataTable("Tables");
			dt.Columns.Add("TABLE_CATALOG", typeof(string));
			dt.Columns.Add("TABLE_SCHEMA", typeof(string));
			dt.Columns.Add("TABLE_NAME", typeof(string));
			dt.Columns.Add("TABLE_TYPE", typeof(string));
			foreach (JetTable t in ListTables(conn))
			{
				if (Matches(restrictions, 2, t.Name) && Matches(restrictions, 3, t.Type))
				{
					dt.Rows.Add(DBNull.Value, DBNull.Value, t.Name, t.Type);
				}
			}
			return dt;
		}

		/// <summary>Restrictions: TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME.</summary>
		private static DataTable Columns(OleDbConnection conn, string[] restrictions)
		{
			var dt = new DataTable("Columns");
			dt.Columns.Add("TABLE_CATALOG", typeof(string));
			dt.Columns.Add("TABLE_SCHEMA", typeof(string));
			dt.Columns.Add("TABLE_NAME", typeof(string));
			dt.Columns.Add("COLUMN_NAME", typeof(string));
			dt.Columns.Add("ORDINAL_POSITION", typeof(long));
			dt.Columns.Add("COLUMN_HASDEFAULT", typeof(bool));
			dt.Columns.Add("COLUMN_DEFAULT", typeof(string));
			dt.Columns.Add("IS_NULLABLE", typeof(bool));
			dt.Columns.Add("DATA_TYPE", typeof(int));
			dt.Columns.Add("CHARACTER_MAXIMUM_LENGTH", typeof(long));
			foreach (JetTable t in ListTables(conn).Where(t => Matches(restrictions, 2, t.Name)))
			{
				foreach (JetColumn c in ReadColumns(conn, t).Where(c => Matches(restrictions, 3, c.Name)))
				{
					OleDbType type = c.Type;
					bool character = type == OleDbType.WChar || type == OleDbType.Binary;
					dt.Rows.Add(DBNull.Value, DBNull.Value, t.Name, c.Name, (long)c.Ordinal, c.Default != null,
						c.Default == null ? (object)DBNull.Value : Convert.ToString(c.Default), !c.NotNull && c.PrimaryKey == 0,
						(int)type, character ? (object)(long)c.Length : DBNull.Value);
				}
			}
			return dt;
		}

		/// <summary>Restrictions: TABLE_CATALOG, TABLE_SCHEMA, INDEX_NAME, TYPE, TABLE_NAME. The primary key is named PrimaryKey, as in Jet.</summary>
		private static DataTable Indexes(OleDbConnection conn, string[] restrictions)
		{
			var dt = new DataTable("Indexes");
			dt.Columns.Add("TABLE_CATALOG", typeof(string));
			dt.Columns.Add("TABLE_SCHEMA", typeof(string));
			dt.Columns.Add("TABLE_NAME", typeof(string));
			dt.Columns.Add("INDEX_NAME", typeof(string));
			dt.Columns.Add("PRIMARY_KEY", typeof(bool));
			dt.Columns.Add("UNIQUE", typeof(bool));
			dt.Columns.Add("ORDINAL_POSITION", typeof(long));
			dt.Columns.Add("COLUMN_NAME", typeof(string));
			foreach (JetTable t in ListTables(conn).Where(t => t.Schema != null && t.Type != "VIEW" && Matches(restrictions, 4, t.Name)))
			{
				List<object[]> indexes = Pragma(conn, t.Schema, "index_list", t.Source);
				if (!indexes.Any(ix => Convert.ToString(ix[3]) == "pk"))
				{
					// an INTEGER PRIMARY KEY has no index of its own in SQLite
					foreach (JetColumn c in ReadColumns(conn, t).Where(c => c.PrimaryKey > 0).OrderBy(c => c.PrimaryKey))
					{
						if (Matches(restrictions, 2, "PrimaryKey"))
						{
							dt.Rows.Add(DBNull.Value, DBNull.Value, t.Name, "PrimaryKey", true, true, (long)c.PrimaryKey, c.Name);
						}
					}
				}
				foreach (object[] ix in indexes)
				{
					bool primary = Convert.ToString(ix[3]) == "pk";
					string name = primary ? "PrimaryKey" : Convert.ToString(ix[1]);
					if (!Matches(restrictions, 2, name))
					{
						continue;
					}
					foreach (object[] col in Pragma(conn, t.Schema, "index_info", Convert.ToString(ix[1])))
					{
						dt.Rows.Add(DBNull.Value, DBNull.Value, t.Name, name, primary, Convert.ToInt64(ix[2]) != 0, Convert.ToInt64(col[0]) + 1, Convert.ToString(col[2]));
					}
				}
			}
			return dt;
		}

		/// <summary>The tables, views and linked tables of the connection's file, by name.</summary>
		internal static List<JetTable> ListTables(OleDbConnection conn)
		{
			var tables = new List<JetTable>();
			foreach (object[] row in Query(conn, "SELECT name, type FROM main.sqlite_master WHERE type IN ('table','view')"))
			{
				string name = Convert.ToString(row[0]);
				string type = Convert.ToString(row[1]) == "view" ? "VIEW"
					: name.StartsWith("sqlite_", StringComparison.OrdinalIgnoreCase) || name.Equals(JetLinks.TableName, StringComparison.OrdinalIgnoreCase) ? "SYSTEM TABLE" : "TABLE";
				tables.Add(new JetTable { Name = name, Type = type, Schema = "main", Source = name });
			}
			foreach (object[] row in Query(conn, "SELECT name FROM temp.sqlite_master WHERE type='view'"))
			{
				string name = Convert.ToString(row[0]);
				if (!conn.Links.Any(l => l.Name.Equals(name, StringComparison.OrdinalIgnoreCase)))
				{
					tables.Add(new JetTable { Name = name, Type = "VIEW", Schema = "temp", Source = name });
				}
			}
			foreach (JetLink link in conn.Links)
			{
				tables.Add(new JetTable { Name = link.Name, Type = link.IsPassThrough ? "PASS-THROUGH" : "LINK", Schema = link.Schema, Source = link.RemoteTableName, Link = link });
			}
			return tables.OrderBy(t => t.Name, StringComparer.OrdinalIgnoreCase).ToList();
		}

		/// <summary>The columns of a table in ordinal order; none for a link that cannot be reached.</summary>
		internal static List<JetColumn> ReadColumns(OleDbConnection conn, JetTable table)
		{
			var columns = new List<JetColumn>();
			if (table.Schema == null)
			{
				return columns;
			}
			foreach (object[] row in Pragma(conn, table.Schema, "table_info", table.Source))
			{
				columns.Add(new JetColumn
				{
					Ordinal = Convert.ToInt32(row[0]) + 1,
					Name = Convert.ToString(row[1]),
					Declared = Convert.ToString(row[2]),
					NotNull = Convert.ToInt64(row[3]) != 0,
					Default = row[4] is DBNull ? null : row[4],
					PrimaryKey = Convert.ToInt32(row[5])
				});
			}
			return columns;
		}

		/// <summary>PRAGMA schema.name("argument") as rows of values.</summary>
		internal static List<object[]> Pragma(OleDbConnection conn, string schema, string name, string argument)
		{
			return Query(conn, string.Format("PRAGMA {0}.{1}({2})", schema, name, JetLinks.Quote(argument)));
		}

		internal static List<object[]> Query(OleDbConnection conn, string sql)
		{
			var rows = new List<object[]>();
			using (var cmd = new SqliteCommand(sql, conn.Sqlite))
			using (SqliteDataReader reader = cmd.ExecuteReader())
			{
				while (reader.Read())
				{
					var values = new object[reader.FieldCount];
					reader.GetValues(values);
					rows.Add(values);
				}
			}
			return rows;
		}
	}
}
