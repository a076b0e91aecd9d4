// Stand-in for ADOX.Tables (ADOX is COM; Mono has no COM): the tables, views and linked tables of the
// catalog's file. Append and Delete keep the linked tables in the file's JetLinks table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Runtime.InteropServices;

namespace ADOX
{
	public class Tables : IEnumerable
	{
		private readonly Catalog _catalog;
		private readonly List<Table> _items;

		internal Tables(Catalog catalog)
		{
			_catalog = catalog;
			_items = JetSchema.ListTables(catalog.OleDb).Select(t => (Table)new TableClass(catalog, t)).ToList();
		}

		public int Count
		{
			get { return _items.Count; }
		}

		public Table this[object Item]
		{
			get
			{
				Table table = Item is string
					? _items.Find(t => t.Name.Equals((string)Item, StringComparison.OrdinalIgnoreCase))
					: Convert.ToInt32(Item) >= 0 && Convert.ToInt32(Item) < _items.Count ? _items[Convert.ToInt32(Item)] : null;
				if (table == null)
				{
					throw new COMException("Item cannot be found in the collection corresponding to the requested name or ordinal.", Catalog.adErrItemNotFound);
				}
				return table;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		/// <summary>Appends a linked table (one whose "Jet OLEDB:Create Link" is true): the only kind the code appends.</summary>
		public void Append(object Item)
		{
			var table = (Table)Item;
			if (!Convert.ToBoolean(table.Properties[Table.CreateLink].Value))
			{
				throw new COMException("The Jet stand-in appends linked tables only.", Catalog.adErrFeatureNotAvailable);
			}
			string remote = Convert.ToString(table.Properties[Table.RemoteTableName].Value);
			JetLinks.Add(_catalog.OleDb, table.Name, Convert.ToString(table.Properties[Table.LinkDatasource].Value),
				Convert.ToString(table.Properties[Table.LinkProviderString].Value), remote.Length > 0 ? remote : table.Name);
		}

		public void Delete(object Item)
		{
			Table table = this[Item];
			OleDbConnection conn = _catalog.OleDb;
			switch (table.Type)
			{
				case "LINK":
				case "PASS-THROUGH":
					JetLinks.Remove(conn, table.Name);
					break;
				case "VIEW":
					JetSchema.Query(conn, "DROP VIEW " + table.Entry.Schema + "." + JetLinks.Quote(table.Name));
					break;
				default:
					JetSchema.Query(conn, "DROP TABLE main." + JetLinks.Quote(table.Name));
					break;
			}
		}
	}
}
