// Stand-in for System.Data.OleDb.OleDbException (Mono has no working System.Data.OleDb).
// Carries the HRESULT that the Jet OLE DB provider reports, in ErrorCode, which the callers test.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	[Serializable]
	public sealed class OleDbException : DbException
	{
		/// <summary>E_FAIL: the generic Jet error, such as "Could not find file".</summary>
		internal const int E_FAIL = -2147467259;
		/// <summary>DB_E_ERRORSINCOMMAND: the statement could not be run (syntax, unknown table or field).</summary>
		internal const int DB_E_ERRORSINCOMMAND = -2147217900;
		/// <summary>DB_E_PARAMNOTOPTIONAL: "No value given for one or more required parameters."</summary>
		internal const int DB_E_PARAMNOTOPTIONAL = -2147217904;

		internal OleDbException(string message, int errorCode, Exception innerException = null) : base(message, innerException)
		{
			HResult = errorCode;
		}

		/// <summary>The OleDbException the Jet provider would have thrown for a SQLite error.</summary>
		internal static OleDbException From(SqliteException ex)
		{
			int code = (int)ex.ErrorCode == 1 ? DB_E_ERRORSINCOMMAND : E_FAIL;
			return new OleDbException(ex.Message, code, ex);
		}
	}
}
