/*
 * Builds the migration SELECT so that a table with a primary key is read in key-ordered chunks,
 * using nested TOP queries; a table without a key is read in one plain SELECT.
 */
using System.Data.Common;
using GalviDex.Base;

namespace GalviDex.Base
{
    public class WTDataMigrationChunksSQLCommandBuilder : WTDataMigrationSQLCommandBuilder
    {
        private const string SELECT_CMD_CHUNKS_TEMPLATE =
            "SELECT {0} FROM {1} WHERE {2}{3} IN ( SELECT TOP {4} A.{3} FROM (SELECT TOP {5} {3} FROM {1} ORDER BY {3}) AS A ORDER BY A.{3} DESC) ORDER BY {3};";

        private const string SELECT_CMD_CHUNKS_TEMPLATE_NO_PK = "SELECT {0} FROM {1}{2}{3};";

        public WTDataMigrationChunksSQLCommandBuilder
        (
            WTDataProvider wtdp,
            string tableName = "",
            string csvFieldNames = "",
            string primaryKeyName = ""
        ) : base(wtdp, tableName, csvFieldNames, primaryKeyName)
        {
        }

        public override DbCommand GetSelectCommand
        (
            string where = null,
            string orderBy = null,
            int i1 = 0,
            int i2 = 0
        )
        {
            where = where ?? WhereClause;
            orderBy = orderBy ?? OrderByClause;
            // With a key, i1 is the chunk size and i2 the number of rows skipped. For i1 = 100 and
            // i2 = 200, the query takes the first 300 keys, keeps the top 100 of those in
            // descending order (keys ranked 201 to 300), and returns them in key order. The WHERE
            // filter joins only the outer query, and orderBy is used only without a key.
            return WTDP.GetCommand
            (
                PrimaryKeyName.Length > 0
                    ? string.Format(SELECT_CMD_CHUNKS_TEMPLATE, CsvFieldNames, TableName,
                        where.Length > 0 ? where + " AND " : "", PrimaryKeyName, i1, i2 + i1)
                    : string.Format(SELECT_CMD_CHUNKS_TEMPLATE_NO_PK, CsvFieldNames, TableName,
                        where.Length > 0 ? " WHERE " + where : "",
                        !string.IsNullOrEmpty(orderBy)
                            ? " ORDER BY " + orderBy
                            : "")
            );
        }
    }
}
