/*
 * Reads field definitions from an XML definition file loaded once at construction. A field is
 * looked up under each version in FIELD_DEFS_VERSIONS in turn, and the first version that defines
 * it supplies the name, a type mapped from its type-name string, an optional length and a not-null
 * flag.
 */
using System;
using System.Collections;
using System.Data;
using System.Xml;
using System.Xml.XPath;

namespace GalviDex.Base
{
    public class DBMetaXMLConfigReader : DBMetaConfigReader
    {
        private const string TABLE_ELEMENT_XPATH =
@"db-management-data/app/tables/table[@name=""%TABLE_NAME%""]/def[@version=""%VERSION%""]/field[@name=""%FIELD_NAME%""]";

        private XPathDocument document;
        private XPathNavigator navigator;

        /// <summary>
        /// Order matters: higher version numbers are tried first.
        /// </summary>
        private string[] FIELD_DEFS_VERSIONS = new string[] { "5.0", "4.5", "3.2" };

        public DBMetaXMLConfigReader()
        {
            try
            {
                document = new XPathDocument("DBManager\\LanriNor_dbdef.xml");
                navigator = document.CreateNavigator();
            }
            catch (XmlException xmlExc)
            {
                throw xmlExc;
            }
            
        }

        public DbType GetFieldTypeByName(string typeName)
        {
            // The two arrays are parallel, so a name's position picks its DbType: VARCHAR at index
            // 6 gives String. Matching is exact and case-sensitive; an unknown name yields -1, and
            // the array access throws IndexOutOfRangeException.
            ArrayList dbTypeNames = new ArrayList(new string[] { "INTEGER", "TINYINT", "SMALLINT", "BIT", "REAL", "FLOAT", "VARCHAR", "TEXT", "DATETIME", "IMAGE" });
            DbType[] theTypes = new DbType[] { DbType.Int32, DbType.SByte, DbType.Int16, DbType.Boolean, DbType.Single, DbType.Double, DbType.String, DbType.String, DbType.DateTime, DbType.Binary };
            return theTypes[dbTypeNames.IndexOf(typeName)];
        }

        public override DBFieldMetaDefinitionBase GetFieldDefinition(string tableName, string fieldName)
        {
            try
            {
                string xpathExpression;
                for (int i = 0; i < FIELD_DEFS_VERSIONS.Length; i++)
                {
                    xpathExpression = TABLE_ELEMENT_XPATH.Replace("%TABLE_NAME%", tableName)
                        .Replace("%VERSION%", FIELD_DEFS_VERSIONS[i])
                        .Replace("%FIELD_NAME%", fieldName);
                    XPathNodeIterator iterator = navigator.Select(XPathExpression.Compile(xpathExpression));
                    if (iterator.Count > 0 && iterator.MoveNext())
                    {
                        QueryParametersDefinition fd = new QueryParametersDefinition(
                            iterator.Current.GetAttribute("name", navigator.NamespaceURI),
                            null,
                            GetFieldTypeByName(iterator.Current.GetAttribute("type", navigator.NamespaceURI)));
                        if (iterator.Current.MoveToAttribute("length", navigator.NamespaceURI))
                        {
                            fd.Length = iterator.Current.ValueAsInt;
                            if (fd.Type == DbType.Binary)
                            {
                                // A Binary field declared with length 0 gets
                                // MAX_LONGVARCHAR_LENGTH, which is 4096.
                                fd.Length = fd.Length == 0 ? MAX_LONGVARCHAR_LENGTH : fd.Length;
                            }
                            // Returns from the length attribute to the field element, so the
                            // not-null attribute can be found next.
                            iterator.Current.MoveToParent();
                        }
                        if (iterator.Current.MoveToAttribute("not-null", navigator.NamespaceURI))
                        {
                            fd.Required = iterator.Current.ValueAsBoolean;
                        }
                        return fd;
                    }
                }
                // Reached only when no version defines the field.
                throw new WTRecordNotFoundException("The requested field '" + tableName + "." + fieldName + "' is not found.");
            }
            catch (WTRecordNotFoundException notFoundExc)
            {
                throw notFoundExc;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
    }
}
