// Stand-in for ADODB.Recordset (ADO is COM; Mono has no COM): the rows a Connection.Execute returned,
// read at once; it stays on the first row, since the code reads only EOF and Fields (and closes it).
using System.Data;
using System.Data.Common;

namespace ADODB
{
	public class Recordset
	{
		internal Recordset(DbDataReader reader)
		{
			Table = new DataTable();
			for (int i = 0; i < reader.FieldCount; i++)
			{
				string name = reader.GetName(i);
				Table.Columns.Add(Table.Columns.Contains(name) ? name + i : name, reader.GetFieldType(i));
			}
			var values = new object[reader.FieldCount];
			while (reader.Read())
			{
				reader.GetValues(values);
				Table.Rows.Add(values);
			}
		}

		internal DataTable Table { get; private set; }

		/// <summary>True when the result has no row.</summary>
		public bool EOF
		{
			get { return Table.Rows.Count == 0; }
		}

		public Fields Fields
		{
			get { return new Fields(this); }
		}

		public void Close()
		{
			Table.Dispose();
		}
	}
}
