// Stand-in for ADODB.Fields and ADODB.Field (ADO is COM; Mono has no COM): the values of a Recordset's
// current row, by position or by name.
using System.Data;
using System.Runtime.InteropServices;

namespace ADODB
{
	/// <summary>
	/// Field here has only a read-only Value; ADO's Field also has Name, Type and a writable Value.
	/// </summary>
	public class Fields
	{
		private readonly Recordset _recordset;

		internal Fields(Recordset recordset)
		{
			_recordset = recordset;
		}

		public Field this[object Index]
		{
			get
			{
				DataColumnCollection columns = _recordset.Table.Columns;
				DataColumn column = Index is string ? columns[(string)Index] : null;
				if (!(Index is string))
				{
					int i = System.Convert.ToInt32(Index);
					column = i >= 0 && i < columns.Count ? columns[i] : null;
				}
				if (column == null)
				{
					// adErrItemNotFound
					throw new COMException("Item cannot be found in the collection corresponding to the requested name or ordinal.", -2146825023);
				}
				return new Field(_recordset, column);
			}
		}
	}

	public class Field
	{
		private readonly Recordset _recordset;
		private readonly DataColumn _column;

		internal Field(Recordset recordset, DataColumn column)
		{
			_recordset = recordset;
			_column = column;
		}

		public object Value
		{
			get
			{
				if (_recordset.EOF)
				{
					// adErrNoCurrentRecord
					throw new COMException("Either BOF or EOF is True, or the current record has been deleted. Requested operation requires a current record.", -2146825267);
				}
				return _recordset.Table.Rows[0][_column];
			}
		}
	}
}
