/*
 * Helpers over ADO.NET commands and tables: they render a command with its parameters as text for
 * logs, pull table names out of SQL text, list columns by type, add rows by column name and read
 * typed fields. HumanReadableToString inlines each parameter through GetDbValue, which uses
 * IsOneOf from the list extensions to pick a SQL literal form.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace GalviDex.Base
{
    public static class DataExtensions
    {
        public static string HumanReadableToString(this DbCommand cmd)
        {
            // The name=value list keeps the parameter collection's order and shows raw values, not
            // SQL literals.
            var paramDefs = new List<string>(cmd.Parameters.Count);
            foreach (DbParameter p in cmd.Parameters)
            {
                paramDefs.Add($"{p.ParameterName}={p.Value}");
            }
            if (cmd.Parameters.Count > 0)
            {
                // A trailing space is appended so that a parameter at the very end of the text
                // still matches the 'name + space' pattern. The return statement drops that extra
                // character again.
                var executedSQL = new StringBuilder(cmd.CommandText + " ");
                // Sometimes parameters are listed without ugly whitespaces:
                //         Set LastQueryCompleted = @LastQueryCompleted,ModifiedTimestamp = @T,ModifiedBy=@M Where itemKey = @K";
                // and sometimes, they are... :  (difference is "[,]" vs "[ ]" after '@par')
                //         Where compartmentKey=@compartmentKey  AND locationFileName = @locationFileName
                foreach(DbParameter p in cmd.Parameters)
                {
                    // A name is replaced only where a space, comma, closing parenthesis or line
                    // break follows it. So @T is not substituted inside a longer name such as
                    // @Type.
                    executedSQL.Replace(p.ParameterName + " ", GetDbValue(p) + " ");
                    executedSQL.Replace(p.ParameterName + ",", GetDbValue(p) + ",");
                    executedSQL.Replace(p.ParameterName + ")", GetDbValue(p) + ")");
                    executedSQL.Replace(p.ParameterName + "\r", GetDbValue(p) + "\r");
                    executedSQL.Replace(p.ParameterName + "\n", GetDbValue(p) + "\n");
                }
                // The result has three parts: the raw text, the name=value list and the inlined
                // SQL. ToString(0, Length-1) strips the space added above.
                return $"'{cmd.CommandText}' with ({string.Join(", ", paramDefs.ToArray())}). SQL exec: {executedSQL.ToString(0, executedSQL.Length - 1)}";
            }
            else
            {
                return $"'{cmd.CommandText}'";
            }
            
        }

        private static string GetDbValue(DbParameter p)
        {
            // Null and DBNull both render as NULL. Booleans render as 1 or 0, strings and dates
            // are wrapped in single quotes, and other values use ToString.
            if (p.Value.IsOneOf<object>(null, System.DBNull.Value))
            {
                return "NULL";
            }
            else if (p.DbType == DbType.Boolean)
            {
                return (bool)p.Value ? "1" : "0";
            }
            else if (p.DbType.IsOneOf<DbType>(DbType.String, DbType.AnsiString, DbType.Date, DbType.DateTime))
            {
                return $"'{p.Value.ToString()}'";
            }
            else
            {
                return p.Value.ToString();
            }
        }

        /// <summary>
        /// Sensitive to spaces after FROM...
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string AffectedTables(this DbCommand cmd)
        {
            // Splits at every FROM and JOIN, drops pieces starting with SELECT, and keeps each
            // remaining piece's first word after skipping UPDATE or DELETE. For 'SELECT a FROM T1
            // JOIN T2 ON x' the pieces are 'SELECT a ', ' T1 ' and ' T2 ON x', giving 'T1,T2'.
            // Matching is case-sensitive.
            var tbls = cmd.CommandText.Split(new string[] { "FROM", "JOIN" }, System.StringSplitOptions.RemoveEmptyEntries)
                 .Where(s => !s.StartsWith("SELECT"))
                 .Select(s => s.Split(new string[] { " " }, System.StringSplitOptions.RemoveEmptyEntries)
                     .SkipWhile(w => w == "UPDATE" || w == "DELETE").FirstOrDefault())
                 .Where(s => s != null).ToArray();
            return string.Join(",", tbls);
        }

        /// <summary>
        /// Only columns whose DataType equals typeof(T) exactly are yielded, and the query runs
        /// lazily when enumerated.
        /// </summary>
        public static IEnumerable<string> GetColumns<T>(this DataTable tbl)
        {
            return tbl.Columns.Cast<DataColumn>()
                .Where(col => col.DataType == typeof(T))
                .Select(col => col.ColumnName);
        }

        /// <summary>
        /// Names and values are paired by index, so columnValues needs at least as many entries as
        /// columnNames. insertAtTop puts the row at index 0 instead of appending it.
        /// </summary>
        public static void AddRow(this System.Data.DataTable dt, string[] columnNames, object[] columnValues, bool insertAtTop = false)
        {
            DataRow dRow = dt.NewRow();
            for (int i = 0; i < columnNames.Length; i++)
            {
                dRow[columnNames[i]] = columnValues[i];
            }
            if (insertAtTop)
            {
                dt.Rows.InsertAt(dRow, 0);
            }
            else
            {
                dt.Rows.Add(dRow);
            }
        }

        public static T FValue<T>(this DataRow dr, string fieldName)
        {
            return WTDataProvider.GetFieldValue<T>(dr, fieldName);
        }
    }
}
