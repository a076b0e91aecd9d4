// Stand-in for ADOX.Keys and ADOX.Key (ADOX is COM; Mono has no COM): the primary key, unique
// constraints and foreign keys of a table.
using System;
using System.Collections;
using System.Collections.Generic;

namespace ADOX
{
	public class Keys : IEnumerable
	{
		private readonly List<Key> _items;

		internal Keys(List<Key> items)
		{
			_items = items;
		}

		public int Count
		{
			get { return _items.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return _items.GetEnumerator();
		}
	}

	public class Key
	{
		internal Key(string name, KeyTypeEnum type, string relatedTable, RuleEnum updateRule, RuleEnum deleteRule, List<Column> columns)
		{
			Name = name;
			Type = type;
			RelatedTable = relatedTable;
			UpdateRule = updateRule;
			DeleteRule = deleteRule;
			Columns = new Columns(columns);
		}

		public string Name { get; private set; }

		public KeyTypeEnum Type { get; private set; }

		/// <summary>The table a foreign key refers to, "" for other keys.</summary>
		public string RelatedTable { get; private set; }

		public RuleEnum UpdateRule { get; private set; }

		public RuleEnum DeleteRule { get; private set; }

		public Columns Columns { get; private set; }

		/// <summary>A SQLite ON UPDATE/ON DELETE action as an ADOX rule.</summary>
		internal static RuleEnum Rule(object action)
		{
			switch (Convert.ToString(action).ToUpperInvariant())
			{
				case "CASCADE": return RuleEnum.adRICascade;
				case "SET NULL": return RuleEnum.adRISetNull;
				case "SET DEFAULT": return RuleEnum.adRISetDefault;
				default: return RuleEnum.adRINone;
			}
		}
	}
}
