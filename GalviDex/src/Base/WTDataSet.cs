/*
 * Wraps a DataSet and its data adapter, with all data held in one table named "WTTable".
 * FillDataset loads that table through the adapter's select command, Update writes changes back
 * through the same adapter, and the field accessors read the first row. A static helper builds a
 * set of rows whose BLOB column is larger than a limit.
 */
using System;
using System.Data.Common;
using System.Reflection;
using System.Collections.Generic;
using System.Data;

namespace GalviDex.Base
{
	/// <summary>
	/// Classe che incapsula il DataSet di un WTData DBMS
	/// </summary>
	public class WTDataSet : IDisposable
	{
		private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, LogDestination.None, "%date %exacttime [%pid-%thread] %level %class - %message", null);

		public System.Data.DataSet DataSet;

		public DbDataAdapter DataAdapter { get { return _DataAdapter; } protected set { _DataAdapter = value; } } DbDataAdapter _DataAdapter;

		public WTDataSet(DbDataAdapter dataAdapter)
		{
			DataAdapter = dataAdapter;
			DataSet = new DataSet();
		}

		/// <summary>
		/// With no connection given, borrows one from the default provider and always hands it back
		/// through ReleaseConnection, even when Fill throws.
		/// </summary>
		public void FillDataset(DbConnection conn=null)
		{
			try
			{
				// Clears old rows first, so a second fill does not add the same rows again.
				if (!IsEmpty()) //if already filled, reset contents
					DefaultTable.Clear();

				if (conn == null)
				{
					conn = WTDataProvider.GetDefaultInstance().GetConnection(openConnection: true, enforceNewConnection: false);
					try
					{
						DataAdapter.SelectCommand.Connection = conn;
						// The "WTTable" name must match DefaultTable, which looks up the table by
						// this name.
						DataAdapter.Fill(DataSet, "WTTable");
					}
					finally
					{
						WTDataProvider.GetDefaultInstance().ReleaseConnection(conn); 
					}
				}
				else
				{
					DataAdapter.SelectCommand.Connection = conn;
					DataAdapter.Fill(DataSet, "WTTable");
				}
			}
			catch (SystemException ex)
			{
				// Only SystemException is wrapped; other exception types pass through unchanged.
				throw new WTDataBoundException("Filling DataTable: an error has occured, root cause:\n\t" + ex.Message, ex);
			}
		}

		public void Update()
		{
			DataAdapter.Update(DataSet, "WTTable");
		}

		public bool IsEmpty()
		{
			// Also true before the first fill, because the "WTTable" table does not exist yet.
			return (DefaultTable == null || DefaultTable.Rows.Count == 0);
		}

		public void Dispose()
		{
			DataSet.Dispose();

			if (DataAdapter != null)
				DataAdapter.Dispose();
		}

		public object GetFieldValue(string fieldName)
		{
			// Reads from the first row only; it returns null when there are no rows.
			if (!IsEmpty())
				return WTDataProvider.GetFieldValue(GetRows()[0], fieldName);

			return null;
		}

		public T GetFieldValue<T>(string fieldName)
		{
			if (!IsEmpty())
				return WTDataProvider.GetFieldValue<T>(GetRows()[0], fieldName);

			return default(T);
		}

		public DataRowCollection GetRows()
		{
			return DefaultTable.Rows;
		}

		public DataTable DefaultTable
		{ get { return DataSet.Tables["WTTable"]; } }

		public DataTable GetDefaultTable()
		{
			return DefaultTable;
		}

		/// <summary>
		/// Returns the BLOB column and two description columns, plus a computed "BLOBLen" column.
		/// Rows are kept only when their BLOB is longer than BLOBSizeLimit. An empty wherePart
		/// leaves out the WHERE clause.
		/// </summary>
		public static WTDataSet BLOBLenDataSet(WTDataProvider wtdp, string tableName, string _BLOBFieldName, string descriptionFieldName1, string descriptionFieldName2, int BLOBSizeLimit, string wherePart)
		{
			string selQuery = String.Format("SELECT {0}, {1}, {2} FROM {3} {4};", _BLOBFieldName, descriptionFieldName1, descriptionFieldName2, tableName, (wherePart == "" ? "" : "WHERE " + wherePart));

			WTDataSet wtds = wtdp.OpenDataset(selQuery);
			wtds.DefaultTable.Columns.Add("BLOBLen", typeof(int));

			DataRowCollection drc = wtds.GetRows();
			// Goes from the last row to the first, so removing a row does not shift rows that have
			// not been checked yet.
			for (int i = drc.Count - 1; i > -1; i--)
			{
				DataRow dr = drc[i];
				// A null BLOB counts as length 0. With a limit of 1000, lengths 0 and 1000 are
				// removed, and 1500 is kept.
				dr["BLOBLen"] = (WTDataProvider.GetFieldValue<Byte[]>(dr, _BLOBFieldName)?.Length??0);
				if (WTDataProvider.GetFieldValue<int>(dr, "BLOBLen") <= BLOBSizeLimit)
					drc.Remove(dr);
			}
			return wtds;
		}

		public void MergeRecords(DataTable dtFrom)
		{
			// preserveChanges false lets incoming values overwrite current ones, and columns not
			// in the table are ignored. Update then writes the merged rows to the database.
			DefaultTable.Merge(dtFrom, false, MissingSchemaAction.Ignore);
			Update();
		}
	}
}
