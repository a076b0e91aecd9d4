/*
 * Copies table rows from a source data provider into a target one. ImportTable works out the key,
 * the columns both tables share and the update and insert field lists. It then reads the source
 * either in one pass or, for a single-column key, in chunks of rows. For each read, the ImportRows
 * overloads fill a target DataTable with the target rows that could match and decide for each
 * source row between update and insert through the MatchDataRows selectors, or hand everything to
 * an UpdateTable delegate. The changes are saved with one adapter Update using generated INSERT
 * and UPDATE commands.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using GalviDex.Base;

namespace GalviDex.Platform.Catalog
{
    /// <summary>
    /// Copies the rows of a table from one database into the same table of another: a source row whose key
    /// is in the target updates that row (if toBeUpdated says so), the others are inserted (if toBeInserted
    /// says so). Only the columns both tables have are copied.
    /// </summary>
    public class DataMigration
    {
        /// <summary>Selects the rows to work on; dstDataRow is null when the target has no row with the key.</summary>
        public delegate bool MatchDataRows(DataRow srcDataRow, DataRow dstDataRow);

        /// <summary>
        /// Writes the source rows into dst itself (instead of the row by row match); the rows left changed
        /// in dst are saved through da afterwards. Returns the number of rows affected.
        /// </summary>
        public delegate ulong UpdateTable(DbDataAdapter da, DataTable src, DataTable dst, List<string> uFields, List<string> iFields,
            MatchDataRows tobeUpdated, MatchDataRows tobeInserted);

        /// <summary>Read the whole table at once.</summary>
        public const int ALL_ROWS = -1;

        /// <summary>Read the table in chunks sized by its largest pictures (a table without pictures at once).</summary>
        public const int CHUNKS_BY_RECORD_SIZE = -2;

        /// <summary>
        /// Byte budget per chunk for CHUNKS_BY_RECORD_SIZE: with at most 2 MiB of pictures per
        /// record, a chunk is 16 MiB / 2 MiB = 8 rows.
        /// </summary>
        private const ulong CHUNK_DATA_SIZE = 16 * 1024 * 1024;

        /// <summary>
        /// Percent done; with chunked reads it keeps rising across chunks, and it is set to 100
        /// once the table is finished.
        /// </summary>
        public event EventHandler<ValueEventArgs<int>> ProgressChanged;
        /// <summary>
        /// TableUpdating is raised before any work, TableUpdated only after a successful import; a
        /// failure rethrows before reaching it.
        /// </summary>
        public event EventHandler<TableUpdateEventArgs> TableUpdating;
        public event EventHandler<TableUpdateEventArgs> TableUpdated;

        private readonly WTDataProvider srcDP;
        private readonly WTDataProvider dstDP;
        private readonly WTLanguage WTL;

        /// <summary>
        /// The source is only read; every write goes through the target provider's connection.
        /// </summary>
        public DataMigration(WTDataProvider src, WTDataProvider dst, WTLanguage wtl)
        {
            srcDP = src;
            dstDP = dst;
            WTL = wtl;
        }

        #region Row selectors

        /// <summary>
        /// True only when the target row exists and both tables have primary keys of the same
        /// length whose values, compared pairwise as strings, are all equal. ImportRows sets those
        /// keys before calling it. Example: source key 5 (int) and target key 5 (long) match as
        /// "5".
        /// </summary>
        public static bool MatchPrimaryKey(DataRow srcDataRow, DataRow dstDataRow)
        {
            if (dstDataRow == null)
            {
                return false;
            }
            DataColumn[] srcKeys = srcDataRow.Table.PrimaryKey;
            DataColumn[] dstKeys = dstDataRow.Table.PrimaryKey;
            return srcKeys.Length > 0 && srcKeys.Length == dstKeys.Length
                && srcKeys.Zip(dstKeys, (s, d) => Convert.ToString(srcDataRow[s]) == Convert.ToString(dstDataRow[d])).All(eq => eq);
        }

        /// <summary>
        /// Default insert selector: true for every row without a target row, since MatchPrimaryKey
        /// is false then.
        /// </summary>
        public static bool NotMatchPrimaryKey(DataRow srcDataRow, DataRow dstDataRow)
        {
            return !MatchPrimaryKey(srcDataRow, dstDataRow);
        }

        /// <summary>
        /// Selector that accepts every row.
        /// </summary>
        public static bool NoCheck(DataRow srcDataRow, DataRow dstDataRow)
        {
            return true;
        }

        /// <summary>
        /// Selector that turns an operation off, e.g. passed as toBeUpdated to import inserts only.
        /// </summary>
        public static bool DisableOperation(DataRow srcDataRow, DataRow dstDataRow)
        {
            return false;
        }

        #endregion

        #region Row copies

        /// <summary>Copies the fields that differ; true if any did.</summary>
        public static bool UpdateRow(DataRow src, DataRow dst, List<string> fields)
        {
            // Only differing values are written, so an unchanged row stays Unchanged and the
            // adapter sends no UPDATE for it. Fields missing from either table are skipped.
            bool changed = false;
            foreach (string field in fields)
            {
                if (!src.Table.Columns.Contains(field) || !dst.Table.Columns.Contains(field) || SameValue(src[field], dst[field]))
                {
                    continue;
                }
                dst[field] = src[field];
                changed = true;
            }
            return changed;
        }

        /// <summary>Adds a row holding the source's fields (and the given values) to dst.</summary>
        public static void InsertRow(DataRow src, List<string> fields, DataTable dst, IDictionary<string, object> values)
        {
            // Extra values are set after the copied fields and so override them; a null value is
            // stored as DBNull. Each key in values must be a target column.
            DataRow dr = dst.NewRow();
            foreach (string field in fields.Where(f => src.Table.Columns.Contains(f) && dst.Columns.Contains(f)))
            {
                dr[field] = src[field];
            }
            if (values != null)
            {
                foreach (var value in values)
                {
                    dr[value.Key] = value.Value ?? DBNull.Value;
                }
            }
            dst.Rows.Add(dr);
        }

        /// <summary>
        /// Byte arrays compare by content. Other values count as equal when Equals holds or,
        /// neither being DBNull, their string forms match: 5 (int) and 5L both give "5", while
        /// DBNull and an empty string differ.
        /// </summary>
        private static bool SameValue(object a, object b)
        {
            if (a is byte[] ba && b is byte[] bb)
            {
                return ba.SequenceEqual(bb);
            }
            return Equals(a, b) || (!(a is DBNull) && !(b is DBNull) && Convert.ToString(a) == Convert.ToString(b));
        }

        #endregion

        /// <summary>All rows and common columns of the table, matched by the target's primary key.</summary>
        public ulong ImportTable(string tableName)
        {
            // Uses the target's primary key and all common columns, with no filter. Matched rows
            // are updated and unmatched rows inserted, with the whole table read at once.
            return ImportTable(tableName, "", "", "", "", MatchPrimaryKey, NotMatchPrimaryKey, "", "");
        }

        /// <summary>
        /// Imports the table.
        /// </summary>
        /// <param name="updateFields">fields to update (comma-separated); empty: all common fields</param>
        /// <param name="insertFields">fields to insert; empty: all common fields</param>
        /// <param name="updateExcludeFields">fields never updated</param>
        /// <param name="insertExcludeFields">fields never inserted</param>
        /// <param name="toBeUpdated">which matched rows get updated</param>
        /// <param name="toBeInserted">which unmatched rows get inserted; null: all</param>
        /// <param name="keyField">the key field(s); empty: the target table's primary key</param>
        /// <param name="filter">WHERE condition on the source rows</param>
        /// <param name="customInsertQuery">the SELECT of the source rows instead; {0} takes the field list</param>
        /// <param name="updateTable">writes the rows instead of the row by row match</param>
        /// <param name="chunkSize">rows per read, or ALL_ROWS, or CHUNKS_BY_RECORD_SIZE</param>
        /// <param name="parameters">the values of the parameters that filter or customInsertQuery name</param>
        /// <returns>the number of rows updated or inserted</returns>
        public ulong ImportTable(string tableName, string updateFields, string insertFields, string updateExcludeFields, string insertExcludeFields,
            MatchDataRows toBeUpdated, MatchDataRows toBeInserted, string keyField, string filter,
            string customInsertQuery = "", UpdateTable updateTable = null, int chunkSize = ALL_ROWS, IDictionary<string, object> parameters = null)
        {
            TableUpdating?.Invoke(this, new TableUpdateEventArgs());
            ulong recsAffected = 0;
            try
            {
                // An explicit keyField overrides the target's primary key; several key fields are
                // separated by commas.
                List<string> keys = string.IsNullOrEmpty(keyField) ? dstDP.GetPrimaryKeys(tableName).ToList() : SplitFields(keyField);
                List<string> columns = WTDataProvider.GetSameColumns(srcDP.GetColumns(tableName), dstDP.GetColumns(tableName));
                // Key fields are never updated, since they form the WHERE of the UPDATE command,
                // not its SET list. The insert fields keep them.
                List<string> uFields = SelectFields(updateFields, updateExcludeFields, columns).Except(keys, StringComparer.OrdinalIgnoreCase).ToList();
                List<string> iFields = SelectFields(insertFields, insertExcludeFields, columns);
                // Every read selects all common columns, including those neither updated nor
                // inserted.
                string csvColumns = string.Join(", ", columns.Select(DBMetaConfigReader.WrapFName));
                // Only a single-column key allows chunked reads; a compound key or no key leaves
                // this empty and forces the single pass below.
                string key = keys.Count == 1 ? DBMetaConfigReader.WrapFName(keys[0]) : "";
                filter = filter ?? "";

                if (chunkSize == CHUNKS_BY_RECORD_SIZE)
                {
                    // A table with no byte[] column is read at once. Otherwise the chunk is 16 MiB
                    // divided by the largest per-record picture total, at least 1 row: 3 MiB per
                    // record gives 5 rows by integer division.
                    chunkSize = srcDP.GetColumnsByType(tableName, dc => dc.DataType == typeof(byte[])).Count == 0
                        ? ALL_ROWS
                        : (int)Math.Max(1, Math.Min(int.MaxValue, CHUNK_DATA_SIZE / Math.Max(1, srcDP.GetMaxSumBLOBSizePerRecord(tableName))));
                }
                // Single pass when a custom query is given, when there is no single key, or when
                // the size is ALL_ROWS or any other value not above zero.
                if (!string.IsNullOrEmpty(customInsertQuery) || key.Length == 0 || chunkSize <= 0)
                {
                    // The custom query gets the column list in place of {0}; the filter is not
                    // applied to it.
                    DbCommand srcCmd = !string.IsNullOrEmpty(customInsertQuery)
                        ? srcDP.GetCommand(string.Format(customInsertQuery, csvColumns))
                        : new WTDataMigrationSQLCommandBuilder(srcDP, tableName, csvColumns, key).GetSelectCommand(filter);
                    // The target is read without a filter, so the whole target table is loaded for
                    // matching.
                    DbCommand dstCmd = new WTDataMigrationSQLCommandBuilder(dstDP, tableName, csvColumns, key).GetSelectCommand("");
                    // Parameters go on the source command only, as only filter and
                    // customInsertQuery can name them.
                    AddParameters(srcCmd, parameters);
                    // A total of 1 is raised to the source row count by the next overload before
                    // progress is computed.
                    recsAffected = ImportRows(tableName, srcCmd, dstCmd, keys, uFields, iFields, toBeUpdated, toBeInserted, updateTable, 0, 1);
                }
                else
                {
                    // Offsets step by chunkSize below the count from GetAllRecordsCount: 25 rows
                    // in chunks of 10 read offsets 0, 10 and 20.
                    int total = srcDP.GetAllRecordsCount(tableName);
                    var srcBuilder = new WTDataMigrationChunksSQLCommandBuilder(srcDP, tableName, csvColumns, key);
                    var dstBuilder = new WTDataMigrationSQLCommandBuilder(dstDP, tableName, csvColumns, key);
                    for (int offset = 0; offset < total; offset += chunkSize)
                    {
                        DbCommand srcCmd = srcBuilder.GetSelectCommand(filter, null, chunkSize, offset);
                        AddParameters(srcCmd, parameters);
                        // Each chunk's count adds to the result; the target rows for a chunk are
                        // chosen by that chunk's key range.
                        recsAffected += ImportRows(tableName, srcCmd, dstBuilder, key, keys, uFields, iFields, toBeUpdated, toBeInserted, updateTable,
                            offset, total);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new WTDataMigrationException(string.Format(WTL.GetMsgSafe(999, "Importing table {0} failed"), tableName), ex);
            }
            ProgressChanged?.Invoke(this, new ValueEventArgs<int>(100));
            TableUpdated?.Invoke(this, new TableUpdateEventArgs());
            return recsAffected;
        }

        /// <summary>One chunk: the target rows read are those with a key in the chunk's range.</summary>
        private ulong ImportRows(string tableName, DbCommand srcCmd, WTDataMigrationSQLCommandBuilder dstBuilder, string key, List<string> keys,
            List<string> uFields, List<string> iFields, MatchDataRows toBeUpdated, MatchDataRows toBeInserted, UpdateTable updateTable,
            int offset, int total)
        {
            // An empty chunk returns 0 without touching the target.
            using (WTDataSet srcDs = srcDP.OpenDataset(srcCmd))
            {
                DataTable src = srcDs.DefaultTable;
                if (src == null || src.Rows.Count == 0)
                {
                    return 0;
                }
                // The lowest and highest key of the chunk bound the target rows read, so only
                // target rows that could match this chunk are loaded. keys[0] is the single key
                // column on this path.
                object[] keyValues = src.Rows.Cast<DataRow>().Select(dr => dr[keys[0]]).ToArray();
                DbCommand dstCmd = dstBuilder.GetSelectCommand(string.Format("{0} >= @KeyMin AND {0} <= @KeyMax", key));
                dstCmd.Parameters.Add(dstDP.GetDbParameter("@KeyMin", keyValues.Min()));
                dstCmd.Parameters.Add(dstDP.GetDbParameter("@KeyMax", keyValues.Max()));
                return ImportRows(tableName, src, dstCmd, keys, uFields, iFields, toBeUpdated, toBeInserted, updateTable, offset, total);
            }
        }

        private ulong ImportRows(string tableName, DbCommand srcCmd, DbCommand dstCmd, List<string> keys,
            List<string> uFields, List<string> iFields, MatchDataRows toBeUpdated, MatchDataRows toBeInserted, UpdateTable updateTable,
            int offset, int total)
        {
            using (WTDataSet srcDs = srcDP.OpenDataset(srcCmd))
            {
                if (srcDs.DefaultTable == null)
                {
                    return 0;
                }
                // Progress is computed from at least the rows actually read, so a single pass
                // reaches 100.
                total = Math.Max(total, srcDs.DefaultTable.Rows.Count);
                return ImportRows(tableName, srcDs.DefaultTable, dstCmd, keys, uFields, iFields, toBeUpdated, toBeInserted, updateTable, offset, total);
            }
        }

        private ulong ImportRows(string tableName, DataTable src, DbCommand dstCmd, List<string> keys,
            List<string> uFields, List<string> iFields, MatchDataRows toBeUpdated, MatchDataRows toBeInserted, UpdateTable updateTable,
            int offset, int total)
        {
            ulong recsAffected = 0;
            // The connection is released in finally, also when filling or saving fails.
            DbConnection conn = dstDP.GetConnection(true);
            try
            {
                dstCmd.Connection = conn;
                DbDataAdapter da = dstDP.GetDbDataAdapter(dstCmd);
                DataTable dst = new DataTable(tableName);
                da.Fill(dst);

                if (keys.Count > 0)
                {
                    // Primary keys on both tables let Rows.Find and MatchPrimaryKey work. Without
                    // keys, every source row is treated as having no target row.
                    src.PrimaryKey = keys.Select(k => src.Columns[k]).ToArray();
                    dst.PrimaryKey = keys.Select(k => dst.Columns[k]).ToArray();
                }
                if (iFields.Count > 0)
                {
                    // Commands are set only when there is something to write; the UPDATE command
                    // also needs keys for its WHERE.
                    da.InsertCommand = GetInsertCommand(tableName, iFields, dst, conn);
                }
                if (uFields.Count > 0 && keys.Count > 0)
                {
                    da.UpdateCommand = GetUpdateCommand(tableName, uFields, keys, dst, conn);
                }

                if (updateTable != null)
                {
                    // The delegate replaces the row loop and its progress events; whatever it
                    // leaves changed in dst is saved below.
                    recsAffected = updateTable(da, src, dst, uFields, iFields, toBeUpdated, toBeInserted);
                }
                else
                {
                    // The counter starts at the chunk's offset so progress carries on across
                    // chunks: offset 20 with total 25 gives 84% after the chunk's first row.
                    int percent = -1, i = offset;
                    foreach (DataRow srcDr in src.Rows)
                    {
                        DataRow dstDr = keys.Count > 0 ? dst.Rows.Find(keys.Select(k => srcDr[k]).ToArray()) : null;
                        if (dstDr != null)
                        {
                            // A matched row counts only if the selector allows it and at least one
                            // field changed; a null toBeUpdated updates nothing.
                            if (toBeUpdated != null && toBeUpdated(srcDr, dstDr) && UpdateRow(srcDr, dstDr, uFields))
                            {
                                recsAffected++;
                            }
                        }
                        else if ((toBeInserted ?? NotMatchPrimaryKey)(srcDr, null))
                        {
                            // A null toBeInserted falls back to NotMatchPrimaryKey, which accepts
                            // every unmatched row. The new row gets the insert fields only.
                            InsertRow(srcDr, iFields, dst, null);
                            recsAffected++;
                        }
                        // The event fires only when the whole-number percent changes, capped at
                        // 100.
                        int p = (int)Math.Min(100, 100L * ++i / Math.Max(1, total));
                        if (p != percent)
                        {
                            percent = p;
                            ProgressChanged?.Invoke(this, new ValueEventArgs<int>(p));
                        }
                    }
                }
                // One adapter call sends INSERTs for added rows and UPDATEs for modified rows.
                da.Update(dst);
            }
            finally
            {
                dstDP.ReleaseConnection(conn);
            }
            return recsAffected;
        }

        private void AddParameters(DbCommand cmd, IDictionary<string, object> parameters)
        {
            // A null dictionary adds nothing.
            foreach (var parameter in parameters ?? new Dictionary<string, object>())
            {
                cmd.Parameters.Add(srcDP.GetDbParameter(parameter.Key, parameter.Value));
            }
        }

        private DbCommand GetInsertCommand(string tableName, List<string> fields, DataTable dst, DbConnection conn)
        {
            // Field names are wrapped for SQL and parameter names are derived from them; each
            // parameter reads the saved row's current value.
            DbCommand cmd = dstDP.GetCommand(string.Format("INSERT INTO {0} ({1}) VALUES ({2});", tableName,
                string.Join(", ", fields.Select(DBMetaConfigReader.WrapFName)),
                string.Join(", ", fields.Select(f => WTDataBoundMetaDescriptor.FieldNameToParamName(f)))), conn);
            foreach (string field in fields)
            {
                cmd.Parameters.Add(GetSourceParameter(cmd, WTDataBoundMetaDescriptor.FieldNameToParamName(field), dst.Columns[field], DataRowVersion.Current));
            }
            return cmd;
        }

        private DbCommand GetUpdateCommand(string tableName, List<string> fields, List<string> keys, DataTable dst, DbConnection conn)
        {
            // The WHERE compares each key with its Original_ parameter, which reads the row
            // version loaded from the target.
            DbCommand cmd = dstDP.GetCommand(string.Format("UPDATE {0} SET {1} WHERE {2};", tableName,
                string.Join(", ", fields.Select(f => DBMetaConfigReader.WrapFName(f) + " = " + WTDataBoundMetaDescriptor.FieldNameToParamName(f))),
                string.Join(" AND ", keys.Select(k => DBMetaConfigReader.WrapFName(k) + " = " + WTDataBoundMetaDescriptor.FieldNameToParamName("Original_" + k)))), conn);
            foreach (string field in fields)
            {
                cmd.Parameters.Add(GetSourceParameter(cmd, WTDataBoundMetaDescriptor.FieldNameToParamName(field), dst.Columns[field], DataRowVersion.Current));
            }
            foreach (string k in keys)
            {
                cmd.Parameters.Add(GetSourceParameter(cmd, WTDataBoundMetaDescriptor.FieldNameToParamName("Original_" + k), dst.Columns[k], DataRowVersion.Original));
            }
            return cmd;
        }

        /// <summary>
        /// Binding the parameter to a column lets the adapter set its value from each row it saves.
        /// </summary>
        private static DbParameter GetSourceParameter(DbCommand cmd, string name, DataColumn column, DataRowVersion version)
        {
            DbParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            param.SourceColumn = column.ColumnName;
            param.SourceVersion = version;
            param.DbType = ToDbType(column.DataType);
            return param;
        }

        /// <summary>
        /// Types without a case, apart from byte[] and Guid, become DbType.Object.
        /// </summary>
        private static DbType ToDbType(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: return DbType.Boolean;
                case TypeCode.Byte: return DbType.Byte;
                case TypeCode.Int16: return DbType.Int16;
                case TypeCode.Int32: return DbType.Int32;
                case TypeCode.Int64: return DbType.Int64;
                case TypeCode.Single: return DbType.Single;
                case TypeCode.Double: return DbType.Double;
                case TypeCode.Decimal: return DbType.Decimal;
                case TypeCode.DateTime: return DbType.DateTime;
                case TypeCode.String: return DbType.String;
            }
            if (type == typeof(byte[])) return DbType.Binary;
            if (type == typeof(Guid)) return DbType.Guid;
            return DbType.Object;
        }

        private static List<string> SplitFields(string csvFields)
        {
            // Null or empty input gives an empty list, and blank entries are dropped: "A, ,B"
            // gives A and B.
            return (csvFields ?? "").Split(',').Select(f => DBMetaConfigReader.UnwrapFName(f.Trim())).Where(f => f.Length > 0).ToList();
        }

        /// <summary>The given fields (all columns if none), without the excluded ones, as far as both tables have them.</summary>
        private static List<string> SelectFields(string csvFields, string csvExcludeFields, List<string> columns)
        {
            // An empty field list means all common columns. Exclusions win over the list, and
            // names compare case-insensitively.
            List<string> fields = SplitFields(csvFields);
            List<string> exclude = SplitFields(csvExcludeFields);
            return columns
                .Where(c => fields.Count == 0 || fields.Contains(c, StringComparer.OrdinalIgnoreCase))
                .Where(c => !exclude.Contains(c, StringComparer.OrdinalIgnoreCase))
                .ToList();
        }
    }
}
