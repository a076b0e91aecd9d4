// Stand-in for System.Data.OleDb.OleDbCommand with the Jet provider (Mono has no working OleDb).
// The Jet SQL is translated (JetSql) and run by SQLite; parameters are bound by position, as OLE DB does.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	/// <summary>
	/// Cancel is an empty body here, unlike OleDbCommand, which asks the provider to stop the
	/// running command.
	/// </summary>
	public sealed class OleDbCommand : DbCommand
	{
		private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();

		public OleDbCommand() : this(null, null, null)
		{
		}

		public OleDbCommand(string cmdText) : this(cmdText, null, null)
		{
		}

		public OleDbCommand(string cmdText, OleDbConnection connection) : this(cmdText, connection, null)
		{
		}

		public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction)
		{
			CommandText = cmdText;
			Connection = connection;
			Transaction = transaction;
			CommandTimeout = 30;
			CommandType = CommandType.Text;
			UpdatedRowSource = UpdateRowSource.Both;
		}

		public override string CommandText { get; set; }

		public override int CommandTimeout { get; set; }

		public override CommandType CommandType { get; set; }

		public override bool DesignTimeVisible { get; set; }

		public override UpdateRowSource UpdatedRowSource { get; set; }

		public new OleDbConnection Connection { get; set; }

		protected override DbConnection DbConnection
		{
			get { return Connection; }
			set { Connection = (OleDbConnection)value; }
		}

		public new OleDbParameterCollection Parameters
		{
			get { return _parameters; }
		}

		protected override DbParameterCollection DbParameterCollection
		{
			get { return _parameters; }
		}

		public new OleDbTransaction Transaction { get; set; }

		protected override DbTransaction DbTransaction
		{
			get { return Transaction; }
			set { Transaction = (OleDbTransaction)value; }
		}

		public override void Cancel()
		{
		}

		public override void Prepare()
		{
		}

		protected override DbParameter CreateDbParameter()
		{
			return new OleDbParameter();
		}

		public override int ExecuteNonQuery()
		{
			using (SqliteCommand cmd = Build("ExecuteNonQuery"))
			{
				try
				{
					return cmd.ExecuteNonQuery();
				}
				catch (SqliteException ex)
				{
					throw OleDbException.From(ex);
				}
			}
		}

		/// <summary>The first column of the first row, null when there is no row.</summary>
		public override object ExecuteScalar()
		{
			using (DbDataReader reader = ExecuteDbDataReader(CommandBehavior.Default))
			{
				return reader.Read() ? reader.GetValue(0) : null;
			}
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			SqliteCommand cmd = Build("ExecuteReader");
			try
			{
				SqliteDataReader reader = cmd.ExecuteReader(behavior & ~CommandBehavior.CloseConnection);
				return new OleDbDataReader(reader, cmd, (behavior & CommandBehavior.CloseConnection) != 0 ? Connection : null);
			}
			catch (SqliteException ex)
			{
				cmd.Dispose();
				throw OleDbException.From(ex);
			}
		}

		/// <summary>
		/// The SQLite command: the translated text with the markers named @p0, @p1 ..., the i-th marker
		/// taking the i-th parameter of this command, whatever its name.
		/// </summary>
		private SqliteCommand Build(string method)
		{
			if (Connection == null)
			{
				throw new InvalidOperationException(method + ": Connection property has not been initialized.");
			}
			if (Connection.State != ConnectionState.Open)
			{
				throw new InvalidOperationException(method + " requires an open and available Connection. The connection's current state is closed.");
			}
			int count;
			// CommandType is never read, so every text is translated and run as SQL, unlike
			// OleDbCommand, which calls a stored procedure or opens a table by name for the other
			// command types.
			string sql = JetSql.Translate(CommandText, Connection.Links.Count > 0, out count);
			if (count > _parameters.Count)
			{
				throw new OleDbException("No value given for one or more required parameters.", OleDbException.DB_E_PARAMNOTOPTIONAL);
			}
			var cmd = new SqliteCommand(sql, Connection.Sqlite);
			cmd.CommandTimeout = CommandTimeout;
			// With no Transaction set, a pending transaction on the connection is used here,
			// unlike OleDbCommand, which throws InvalidOperationException when the connection has
			// a pending transaction that the command does not name.
			OleDbTransaction transaction = Transaction ?? Connection.ActiveTransaction;
			if (transaction != null && transaction.Sqlite != null)
			{
				cmd.Transaction = transaction.Sqlite;
			}
			for (int i = 0; i < count; i++)
			{
				OleDbParameter p = _parameters[i];
				cmd.Parameters.Add(new SqliteParameter("@p" + i, JetTypes.ToSqlite(p.Value, p.IsTypeSet ? p.OleDbType : (OleDbType?)null)));
			}
			return cmd;
		}
	}
}
