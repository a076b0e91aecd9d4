/*
 * Base for readers that describe a table's fields: subclasses supply field definitions and field
 * lists, and may report an Oracle back end. Static helpers wrap or unwrap field names in square
 * brackets and dump a DataTable to the console.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace GalviDex.Base
{
    public abstract class DBMetaConfigReader
    {
        protected const int MAX_LONGVARCHAR_LENGTH = 4096;
        
        public abstract DBFieldMetaDefinitionBase GetFieldDefinition(string tableName, string fieldName);

        public virtual bool IsOracle
        {
            get { return false; }
        }

        public static string WrapFName(string fieldName)
        {
            return fieldName.WrapSquareBrackets();
        }

        public static string UnwrapFName(string fieldName)
        {
            // Null in gives null out through the null-conditional call.
            return fieldName?.UnwrapSquareBrackets();
        }

        public virtual List<string> GetFields(string tableName)
        {
            // Subclasses that can list columns override this; the base always throws.
            throw new NotImplementedException("Error! DBMetaConfigReader.GetFields must be overriden");
        }

        public static void DisplayData(DataTable table)
        {
            Console.WriteLine("== Table: {0}=============================================", table.TableName);
            foreach (DataRow row in table.Rows)
            {
                foreach (DataColumn col in table.Columns)
                {
                    Console.WriteLine("{0} = {1}", col.ColumnName, row[col]);
                }
                Console.WriteLine("============================");
            }
        }
    }
}
