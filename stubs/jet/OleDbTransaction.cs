// Stand-in for System.Data.OleDb.OleDbTransaction (Mono has no working System.Data.OleDb).
// A SQLite transaction on the connection; once committed or rolled back it is no longer usable.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbTransaction : DbTransaction
	{
		private OleDbConnection _connection;
		private readonly IsolationLevel _isolationLevel;

		internal OleDbTransaction(OleDbConnection connection, IsolationLevel isolationLevel)
		{
			// The isolation level is only stored and reported, never passed to SQLite; the real
			// class asks the provider to start the transaction at that level.
			Sqlite = connection.Sqlite.BeginTransaction();
			_connection = connection;
			_isolationLevel = isolationLevel;
		}

		internal SqliteTransaction Sqlite { get; private set; }

		/// <summary>Null once the transaction has completed.</summary>
		public new OleDbConnection Connection
		{
			get { return _connection; }
		}

		protected override DbConnection DbConnection
		{
			get { return _connection; }
		}

		public override IsolationLevel IsolationLevel
		{
			get { return _isolationLevel; }
		}

		public override void Commit()
		{
			CheckUsable();
			Sqlite.Commit();
			Complete();
		}

		public override void Rollback()
		{
			CheckUsable();
			Sqlite.Rollback();
			Complete();
		}

		private void CheckUsable()
		{
			if (Sqlite == null)
			{
				throw new InvalidOperationException("This OleDbTransaction has completed; it is no longer usable.");
			}
		}

		private void Complete()
		{
			Sqlite.Dispose();
			Sqlite = null;
			if (_connection.ActiveTransaction == this)
			{
				_connection.ActiveTransaction = null;
			}
			_connection = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && Sqlite != null && _connection.State == ConnectionState.Open)
			{
				Rollback();
			}
			base.Dispose(disposing);
		}
	}
}
