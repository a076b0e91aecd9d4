// Stand-in for ADOX.Columns and ADOX.Column (ADOX is COM; Mono has no COM): the columns of a table or
// key, with Type, RelatedColumn and the Jet column properties (Autoincrement, Seed ...).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Runtime.InteropServices;

namespace ADOX
{
	/// <summary>
	/// Lists the columns of a table or key by name, ignoring case, or by ordinal; unlike ADOX, this
	/// collection has no Append, Delete or Refresh, and Column's Name and Type cannot be set.
	/// </summary>
	public class Columns : IEnumerable
	{
		private readonly List<Column> _items;

		internal Columns(List<Column> items)
		{
			_items = items;
		}

		public int Count
		{
			get { return _items.Count; }
		}

		public Column this[object Item]
		{
			get
			{
				Column column = Item is string
					? _items.Find(c => c.Name.Equals((string)Item, StringComparison.OrdinalIgnoreCase))
					: Convert.ToInt32(Item) >= 0 && Convert.ToInt32(Item) < _items.Count ? _items[Convert.ToInt32(Item)] : null;
				if (column == null)
				{
					throw new COMException("Item cannot be found in the collection corresponding to the requested name or ordinal.", Catalog.adErrItemNotFound);
				}
				return column;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return _items.GetEnumerator();
		}
	}

	public class Column
	{
		private readonly Table _table;
		private readonly JetColumn _column;
		private readonly bool _autoincrement;
		private Properties _properties;

		/// <summary>A column of a table; autoincrement for SQLite's INTEGER PRIMARY KEY (Jet's AutoNumber).</summary>
		internal Column(Table table, JetColumn column, bool autoincrement)
		{
			_table = table;
			_column = column;
			_autoincrement = autoincrement;
			Name = column.Name;
			RelatedColumn = "";
		}

		/// <summary>A column of a key; relatedColumn is the column it refers to in a foreign key.</summary>
		internal Column(string name, string relatedColumn)
		{
			Name = name;
			RelatedColumn = relatedColumn;
			_properties = new Properties(new List<Property>());
		}

		public string Name { get; private set; }

		public string RelatedColumn { get; private set; }

		public DataTypeEnum Type
		{
			get
			{
				if (_column == null)
				{
					return DataTypeEnum.adEmpty;
				}
				switch (_column.Type)
				{
					case OleDbType.Integer: return DataTypeEnum.adInteger;
					case OleDbType.SmallInt: return DataTypeEnum.adSmallInt;
					case OleDbType.TinyInt: return DataTypeEnum.adUnsignedTinyInt;
					case OleDbType.Boolean: return DataTypeEnum.adBoolean;
					case OleDbType.Single: return DataTypeEnum.adSingle;
					case OleDbType.Double: return DataTypeEnum.adDouble;
					case OleDbType.Currency: return DataTypeEnum.adCurrency;
					case OleDbType.Decimal: return DataTypeEnum.adNumeric;
					case OleDbType.Date: return DataTypeEnum.adDate;
					case OleDbType.Guid: return DataTypeEnum.adGUID;
					case OleDbType.Binary: return _column.Length > 0 ? DataTypeEnum.adVarBinary : DataTypeEnum.adLongVarBinary;
					default: return _column.Length > 0 ? DataTypeEnum.adVarWChar : DataTypeEnum.adLongVarWChar;
				}
			}
		}

		/// <summary>
		/// Autoincrement, Default and Nullable; an autoincrement column also has Seed (the next number) and
		/// Increment. Seed is writable where SQLite keeps a sequence (AUTOINCREMENT tables).
		/// </summary>
		public Properties Properties
		{
			get
			{
				if (_properties == null)
				{
					var values = new List<Property>
					{
						new Property("Autoincrement", _autoincrement),
						new Property("Default", _column.Default ?? DBNull.Value),
						new Property("Nullable", !_column.NotNull && _column.PrimaryKey == 0)
					};
					if (_autoincrement)
					{
						JetTable entry = _table.Entry;
						OleDbConnection conn = _table.ParentCatalog.OleDb;
						string table = entry.Schema + "." + JetLinks.Quote(entry.Source);
						long max = Convert.ToInt64(JetSchema.Query(conn, string.Format("SELECT COALESCE(MAX({0}), 0) FROM {1}", JetLinks.Quote(Name), table))[0][0]);
						bool sequence = Convert.ToInt64(JetSchema.Query(conn, string.Format("SELECT COUNT(*) FROM {0}.sqlite_master WHERE type='table' AND name={1} AND sql LIKE '%AUTOINCREMENT%'", entry.Schema, Literal(entry.Source)))[0][0]) > 0;
						if (sequence)
						{
							List<object[]> seq = JetSchema.Query(conn, string.Format("SELECT seq FROM {0}.sqlite_sequence WHERE name={1}", entry.Schema, Literal(entry.Source)));
							max = Math.Max(max, seq.Count > 0 ? Convert.ToInt64(seq[0][0]) : 0);
						}
						Action<object> writeSeed = null;
						if (sequence)
						{
							writeSeed = value =>
							{
								long last = Convert.ToInt64(value) - 1;
								string where = " WHERE name=" + Literal(entry.Source);
								if (JetSchema.Query(conn, "SELECT 1 FROM " + entry.Schema + ".sqlite_sequence" + where).Count == 0)
								{
									JetSchema.Query(conn, string.Format("INSERT INTO {0}.sqlite_sequence(name, seq) VALUES({1}, {2})", entry.Schema, Literal(entry.Source), last));
								}
								else
								{
									JetSchema.Query(conn, string.Format("UPDATE {0}.sqlite_sequence SET seq={1}{2}", entry.Schema, last, where));
								}
							};
						}
						// Increment is fixed at 1 and read-only, and Seed can be written only for
						// AUTOINCREMENT tables, while Jet lets both be set on an AutoNumber
						// column.
						values.Add(new Property("Seed", (int)(max + 1), writeSeed));
						values.Add(new Property("Increment", 1));
					}
					_properties = new Properties(values);
				}
				return _properties;
			}
		}

		private static string Literal(string value)
		{
			return "'" + value.Replace("'", "''") + "'";
		}
	}
}
