using System.Data.Common;

namespace GalviDex.Base
{
    /// <summary>
    /// Builds the SELECT that reads a table's rows for a data migration; subclasses read them in chunks.
    /// </summary>
    public class WTDataMigrationSQLCommandBuilder
    {
        public WTDataProvider WTDP { get; set; }
        public string TableName { get; set; }
        public string CsvFieldNames { get; set; }
        public string PrimaryKeyName { get; set; }
        public string WhereClause { get; set; } = "";
        public string OrderByClause { get; set; } = "";

        public WTDataMigrationSQLCommandBuilder(WTDataProvider wtdp, string tableName = "", string csvFieldNames = "", string primaryKeyName = "")
        {
            WTDP = wtdp;
            TableName = tableName;
            CsvFieldNames = string.IsNullOrEmpty(csvFieldNames) ? "*" : csvFieldNames;
            PrimaryKeyName = primaryKeyName ?? "";
        }

        /// <summary>All rows (i1/i2 are the chunk bounds of the subclasses).</summary>
        public virtual DbCommand GetSelectCommand(string where = null, string orderBy = null, int i1 = 0, int i2 = 0)
        {
            where = where ?? WhereClause;
            orderBy = orderBy ?? (string.IsNullOrEmpty(OrderByClause) ? PrimaryKeyName : OrderByClause);
            return WTDP.GetCommand($"SELECT {CsvFieldNames} FROM {TableName}{(where.Length > 0 ? " WHERE " + where : "")}{(orderBy.Length > 0 ? " ORDER BY " + orderBy : "")};");
        }
    }
}
