// Stand-in for System.Data.OleDb.OleDbConnectionStringBuilder (Mono's throws NotImplementedException).
// Like the real one with the Jet provider installed, it spells the known keywords as the provider does.
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace System.Data.OleDb
{
	public sealed class OleDbConnectionStringBuilder : DbConnectionStringBuilder
	{
		private static readonly string[] Keywords =
		{
			"Provider", "Data Source", "File Name", "OLE DB Services", "Persist Security Info", "User ID", "Password", "Mode",
			"Jet OLEDB:System Database", "Jet OLEDB:Database Password"
		};

		public OleDbConnectionStringBuilder()
		{
		}

		public OleDbConnectionStringBuilder(string connectionString)
		{
			// the parser gives the keywords in lower case
			ConnectionString = connectionString;
			List<KeyValuePair<string, object>> pairs = Keys.Cast<string>().Select(k => new KeyValuePair<string, object>(k, this[k])).ToList();
			Clear();
			foreach (KeyValuePair<string, object> pair in pairs)
			{
				string keyword = Keywords.FirstOrDefault(k => k.Equals(pair.Key, StringComparison.OrdinalIgnoreCase));
				this[keyword ?? pair.Key] = pair.Value;
			}
		}

		public string Provider
		{
			get { return Get("Provider"); }
			set { this["Provider"] = value; }
		}

		public string DataSource
		{
			get { return Get("Data Source"); }
			set { this["Data Source"] = value; }
		}

		private string Get(string keyword)
		{
			object value;
			return TryGetValue(keyword, out value) ? Convert.ToString(value) : "";
		}
	}
}
