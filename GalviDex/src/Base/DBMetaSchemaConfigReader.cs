/*
 * Answers field-definition and field-list queries from the column schema that the data provider
 * returns for a table. Setting the private CurrentTableName fetches that schema into
 * CurrentTableColumnsMeta, so every public member first assigns the table name and then reads the
 * cached rows. Consecutive calls for the same table reuse one fetch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace GalviDex.Base
{
    public class DBMetaSchemaConfigReader : DBMetaConfigReader
    {
        private DataTable CurrentTableColumnsMeta;
        private string _CurrentTableName;

        private string CurrentTableName
        {
            get { return _CurrentTableName; }
            set
            {
                // Only a non-empty name that differs case-sensitively from the current one
                // triggers a fetch. An empty name keeps the last fetched columns but clears the
                // remembered name, so the next call for that table fetches again.
                if (!(string.IsNullOrEmpty(value) || value == _CurrentTableName))
                {
                    CurrentTableColumnsMeta = WTDP.GetSchema(WTDataProvider.DbSchemaTarget.Columns, value);
                }
                _CurrentTableName = value;
            }
        }

        private WTDataProvider WTDP;

        public DBMetaSchemaConfigReader(WTDataProvider wtdp)
        {
            WTDP = wtdp;
            // An empty name fetches nothing, so the metadata stays null until the first table is
            // named.
            CurrentTableName = "";
        }

        private DataRow GetRowByFieldName(DataTable dtMeta, string metaColumnName, string fieldName)
        {
            try
            {
                // Field names match case-insensitively; First throws when nothing matches, and
                // that is turned into a null result.
                return dtMeta.AsEnumerable().First(r => String.Equals((string)r[metaColumnName], fieldName, StringComparison.InvariantCultureIgnoreCase));
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        public override DBFieldMetaDefinitionBase GetFieldDefinition(string tableName, string fieldName)
        {
            CurrentTableName = tableName;
            DataRow rowMeta = GetRowByFieldName(
                CurrentTableColumnsMeta,
                "COLUMN_NAME",
                fieldName);
            if (rowMeta == null)
            {
                throw new WTDataException($"Field '{fieldName}' is not found in table '{tableName}'");
            }
            try
            {
                DBFieldMetaDefinition fd = new DBFieldMetaDefinition(
                    fieldName,
                    null,
                    WTDP.GetFieldTypeByProviderDbType(rowMeta["DATA_TYPE"]));
                // Length is set only for a positive maximum; DBNull, zero or negative values leave
                // it at the definition's default.
                if (!(rowMeta["CHARACTER_MAXIMUM_LENGTH"] is DBNull) && Convert.ToInt32(rowMeta["CHARACTER_MAXIMUM_LENGTH"]) > 0)
                {
                    fd.Length = Convert.ToInt32(rowMeta["CHARACTER_MAXIMUM_LENGTH"]);
                }
                fd.Required = !WTDP.IsNullableField(rowMeta["IS_NULLABLE"]);
                object defaultValue = rowMeta["COLUMN_DEFAULT"];
                fd.DefaultValue = defaultValue is DBNull ? null : defaultValue;
                return fd;
            }
            catch (IndexOutOfRangeException exc)
            {
                throw new WTDataProviderException($"Error when getting QueryParametersDefinition for '{tableName}.{fieldName}'", exc);
            }
        }

        public override List<string> GetFields(string tableName)
        {
            CurrentTableName = tableName;
            List<string> fieldsLst = new List<string>(CurrentTableColumnsMeta.Rows.Count);
            foreach (DataRow rowMeta in CurrentTableColumnsMeta.Rows)
            {
                fieldsLst.Add((string)rowMeta["COLUMN_NAME"]);
            }
            return fieldsLst;
        }
        public override bool IsOracle
        {
            get
            {
                try
                {
                    // Probes the MainVersion field of WTData: a Decimal type means Oracle, and any
                    // failure, including a missing table or field, means false. The probe also
                    // switches the cached table to WTData.
                    return (GetFieldDefinition("WTData", "MainVersion")).Type == DbType.Decimal;
                }
                catch
                {
                    return false;
                }
            }
        }
    }
}
