// Stand-in for ADOX.Table and ADOX.TableClass (ADOX is COM; Mono has no COM): a table, view or linked
// table of a catalog, with its columns, keys and the Jet link properties.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace ADOX
{
	public class Table
	{
		internal const string CreateLink = "Jet OLEDB:Create Link", LinkDatasource = "Jet OLEDB:Link Datasource",
			LinkProviderString = "Jet OLEDB:Link Provider String", RemoteTableName = "Jet OLEDB:Remote Table Name",
			CacheLinkNamePassword = "Jet OLEDB:Cache Link Name/Password";

		private Properties _properties;

		/// <summary>A new table, to be appended to a catalog's Tables.</summary>
		internal Table()
		{
		}

		internal Table(Catalog catalog, JetTable entry)
		{
			ParentCatalog = catalog;
			Entry = entry;
			Name = entry.Name;
		}

		/// <summary>What the table is in the file; null for a new table.</summary>
		internal JetTable Entry { get; private set; }

		public string Name { get; set; }

		public Catalog ParentCatalog { get; set; }

		/// <summary>TABLE, VIEW, SYSTEM TABLE, LINK or PASS-THROUGH.</summary>
		public string Type
		{
			get { return Entry == null ? "TABLE" : Entry.Type; }
		}

		/// <summary>
		/// The Jet link properties. A linked table shows its back-end file as a full path; an ordinary
		/// table has empty ones. Those of a new table are writable, to describe the link to append.
		/// </summary>
		public Properties Properties
		{
			get
			{
				if (_properties == null)
				{
					JetLink link = Entry == null ? null : Entry.Link;
					var values = new List<Property>();
					Action<string, object> add = (name, value) => values.Add(Entry == null ? new Property(name, value, v => { }) : new Property(name, value));
					add(CreateLink, link != null);
					add(LinkDatasource, link != null && !link.IsPassThrough ? link.FullPath : "");
					add(LinkProviderString, link != null ? link.ProviderString : "");
					add(RemoteTableName, link != null ? link.RemoteTableName : "");
					add(CacheLinkNamePassword, false);
					_properties = new Properties(values);
				}
				return _properties;
			}
		}

		public Columns Columns
		{
			get
			{
				if (Entry == null)
				{
					return new Columns(new List<Column>());
				}
				List<JetColumn> columns = JetSchema.ReadColumns(ParentCatalog.OleDb, Entry);
				bool rowid = columns.Count(c => c.PrimaryKey > 0) == 1;
				return new Columns(columns.Select(c => new Column(this, c, rowid && c.PrimaryKey > 0 && c.Declared.Equals("INTEGER", StringComparison.OrdinalIgnoreCase))).ToList());
			}
		}

		/// <summary>The primary key (named PrimaryKey), the unique constraints and the foreign keys.</summary>
		public Keys Keys
		{
			get
			{
				var keys = new List<Key>();
				if (Entry == null || Entry.Schema == null || Entry.Type == "VIEW")
				{
					return new Keys(keys);
				}
				OleDbConnection conn = ParentCatalog.OleDb;
				List<JetColumn> columns = JetSchema.ReadColumns(conn, Entry);
				if (columns.Any(c => c.PrimaryKey > 0))
				{
					keys.Add(new Key("PrimaryKey", KeyTypeEnum.adKeyPrimary, "", RuleEnum.adRINone, RuleEnum.adRINone,
						columns.Where(c => c.PrimaryKey > 0).OrderBy(c => c.PrimaryKey).Select(c => new Column(c.Name, "")).ToList()));
				}
				foreach (object[] index in JetSchema.Pragma(conn, Entry.Schema, "index_list", Entry.Source).Where(ix => Convert.ToString(ix[3]) == "u"))
				{
					keys.Add(new Key(Convert.ToString(index[1]), KeyTypeEnum.adKeyUnique, "", RuleEnum.adRINone, RuleEnum.adRINone,
						JetSchema.Pragma(conn, Entry.Schema, "index_info", Convert.ToString(index[1])).Select(col => new Column(Convert.ToString(col[2]), "")).ToList()));
				}
				// foreign_key_list: id, seq, table, from, to, on_update, on_delete, match
				foreach (var fk in JetSchema.Pragma(conn, Entry.Schema, "foreign_key_list", Entry.Source).GroupBy(row => Convert.ToInt64(row[0])))
				{
					object[] first = fk.First();
					string related = Convert.ToString(first[2]);
					keys.Add(new Key(related + Name, KeyTypeEnum.adKeyForeign, related, Key.Rule(first[5]), Key.Rule(first[6]),
						fk.OrderBy(row => Convert.ToInt64(row[1])).Select(row => new Column(Convert.ToString(row[3]), Convert.ToString(row[4]))).ToList()));
				}
				return new Keys(keys);
			}
		}
	}

	public class TableClass : Table
	{
		public TableClass()
		{
		}

		internal TableClass(Catalog catalog, JetTable entry) : base(catalog, entry)
		{
		}
	}
}
