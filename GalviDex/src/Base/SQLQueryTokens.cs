using System;
using System.Data.Common;

namespace GalviDex.Base
{
    /// <summary>
    /// This class is a holder of SQL syntax structured into properties.
    /// Its properties are intended to be used by SQLCommandBuilders.
    /// </summary>
    public class SQLQueryTokens
    {
        public string TableName;

        public string[] FieldNames = new string[0];

        /// <summary>
        /// Comma-separated value (can be singular) field names
        /// </summary>
        public string CsvFieldNames
        {
            get { return String.Join(",", FieldNames); }
            set { FieldNames = CsvToArray(value); }
        }

        public string Where = "";

        public string CsvOrderBy
        {
            get { return String.Join(",", OrderBy); }
            set { OrderBy = CsvToArray(value); }
        }

        private static string[] CsvToArray(string csv_string)
        {
            var parts = Array.ConvertAll(csv_string.Split(','), s => s.Trim());
            return Array.FindAll(parts, s => s.Length > 0);
        }

        public string[] OrderBy = new string[0];
    }
}
