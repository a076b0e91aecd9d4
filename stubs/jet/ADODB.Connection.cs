// Stand-in for ADODB.Connection (ADO is COM; Mono has no COM), over the Jet stand-in's OleDbConnection:
// Open, Close, State, Execute and the transaction calls, as WTADOConnectionWrapper and WTADOExtensions use them.
using System.Data;
using System.Data.OleDb;
using System.Runtime.InteropServices;

namespace ADODB
{
	public class Connection
	{
		/// <summary>adErrObjectOpen / adErrObjectClosed: "Operation is not allowed when the object is open/closed."</summary>
		private const int adErrObjectOpen = -2146824583, adErrObjectClosed = -2146824584;

		private OleDbTransaction _transaction;

		public string ConnectionString { get; set; } = "";

		public int State
		{
			get { return OleDb != null && OleDb.State == ConnectionState.Open ? (int)ObjectStateEnum.adStateOpen : (int)ObjectStateEnum.adStateClosed; }
		}

		internal OleDbConnection OleDb { get; private set; }

		/// <summary>UserID and Password are Jet user-level security, which the stand-in does not have.</summary>
		public void Open(string ConnectionString = "", string UserID = "", string Password = "", int Options = -1)
		{
			if (State == (int)ObjectStateEnum.adStateOpen)
			{
				throw new COMException("Operation is not allowed when the object is open.", adErrObjectOpen);
			}
			if (!string.IsNullOrEmpty(ConnectionString))
			{
				this.ConnectionString = ConnectionString;
			}
			var conn = new OleDbConnection(this.ConnectionString);
			conn.Open();
			OleDb = conn;
		}

		public void Close()
		{
			if (State != (int)ObjectStateEnum.adStateOpen)
			{
				throw new COMException("Operation is not allowed when the object is closed.", adErrObjectClosed);
			}
			_transaction = null;
			OleDb.Close();
			OleDb = null;
		}

		/// <summary>
		/// Runs a statement. With adExecuteNoRecords no recordset is returned; otherwise the rows are read
		/// into one. RecordsAffected is the number of rows changed.
		/// </summary>
		public Recordset Execute(string CommandText, out object RecordsAffected, int Options = -1)
		{
			if (State != (int)ObjectStateEnum.adStateOpen)
			{
				throw new COMException("Operation is not allowed when the object is closed.", adErrObjectClosed);
			}
			var cmd = new OleDbCommand(CommandText, OleDb, _transaction);
			if (Options != -1 && (Options & (int)ExecuteOptionEnum.adExecuteNoRecords) != 0)
			{
				RecordsAffected = cmd.ExecuteNonQuery();
				return null;
			}
			using (var reader = cmd.ExecuteReader())
			{
				var recordset = new Recordset(reader);
				RecordsAffected = reader.RecordsAffected;
				return recordset;
			}
		}

		/// <summary>Returns the nesting level, always 1: Jet through OLE DB does not nest transactions.</summary>
		public int BeginTrans()
		{
			_transaction = OleDb.BeginTransaction();
			return 1;
		}

		public void CommitTrans()
		{
			ActiveTransaction().Commit();
			_transaction = null;
		}

		public void RollbackTrans()
		{
			ActiveTransaction().Rollback();
			_transaction = null;
		}

		private OleDbTransaction ActiveTransaction()
		{
			if (_transaction == null)
			{
				throw new COMException("No transaction is active.", -2147168242);
			}
			return _transaction;
		}

		public override string ToString()
		{
			return ConnectionString;
		}
	}
}
