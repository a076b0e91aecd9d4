/*
 * Maps an entity type, through its DBTable, ChildRelation and DBField attributes, to a table, a
 * key and a set of fields, and from these builds parameterized SELECT, INSERT, UPDATE and DELETE
 * commands. Initialize must run first, because every query and parameter list is derived from the
 * DBFields and ORMProperties dictionaries it fills. Each command is built through the provider on
 * first access and then cached. WTDataBoundMetaCache keeps one descriptor per entity type.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace GalviDex.Base
{
    public class WTDataBoundMetaDescriptor
    {
        public WTDataProvider WTDP;
        public virtual string TableName { get; set; }
        public virtual string KeyName { get; set; }

        protected Type EntityType { get; set; }
        public List<ChildRelation> ChildRelations { get; set; }

        private DbCommand _SelectCommand,
                          _InsertCommand,
                          _UpdateCommand,
                          _DeleteCommand;

        public DbCommand SelectCommand
        {
            get
            {
                // The command is built on first read and kept afterwards, so later changes to
                // TableName, KeyName or the fields do not reach a cached command. Assigning null
                // makes the next read rebuild it. The other three commands follow the same
                // pattern.
                if (_SelectCommand == null)
                {
                    _SelectCommand = InitializeCommand(
                        GetSelectQuery(),
                        TableName,
                        GetSelectParamNames());
                }
                return _SelectCommand;
            }
            set { _SelectCommand = value; }
        }

        public DbCommand InsertCommand
        {
            get
            {
                if (_InsertCommand == null)
                {
                    _InsertCommand = InitializeCommand(
                        GetInsertQuery(),
                        TableName,
                        GetInsertParamNames());
                }
                return _InsertCommand;
            }
            set { _InsertCommand = value; }
        }

        public DbCommand UpdateCommand
        {
            get
            {
                if (_UpdateCommand == null)
                {
                    _UpdateCommand = InitializeCommand(
                        GetUpdateQuery(),
                        TableName,
                        GetUpdateParamNames());
                }
                return _UpdateCommand;
            }
            set { _UpdateCommand = value; }
        }

        public DbCommand DeleteCommand
        {
            get
            {
                if (_DeleteCommand == null)
                {
                    _DeleteCommand = InitializeCommand(
                        GetDeleteQuery(),
                        TableName,
                        GetDeleteParamNames());
                }
                return _DeleteCommand;
            }
            set { _DeleteCommand = value; }
        }

        /// <summary>
        /// Both dictionaries are keyed by property name, not by database field name.
        /// </summary>
        protected internal Dictionary<string, DBField> DBFields { get; } = new Dictionary<string, DBField>();
        protected internal Dictionary<string, PropertyInfo> ORMProperties { get; } = new Dictionary<string, PropertyInfo>();

        private readonly Func<string, string> NoChange = str => str;

        protected const string ParamPrefix = "@";

        public WTDataBoundMetaDescriptor(WTDataProvider wtdp = null)
        {
            // Without an explicit provider, the shared WTDataProvider.WTDP instance is used.
            WTDP = wtdp ?? WTDataProvider.WTDP;
            ChildRelations = new List<ChildRelation>();
        }

        protected internal WTDataBoundMetaDescriptor Initialize(Type entityType)
        {
            // Gets the user-defined attributes.
            object[] attributes1 = entityType.GetCustomAttributes(typeof(DBTable), true);

            // Extracts DBTable attributed data.
            if ((attributes1.Length == 1) && (attributes1[0] is DBTable))
            {
                // Exactly one DBTable attribute, inherited ones included, is required; none or
                // several throws WTDataBoundException.
                SetDBTable(((DBTable)attributes1[0]).TableName, ((DBTable)attributes1[0]).KeyName);
            }
            else
            {
                throw new WTDataBoundException(string.Format("TableName/KeyName pair is missing for {0}", GetType().Name));
            }

            // Extracts ChildRelation attributes
            ChildRelations.AddRange(
                    from ChildRelation chr in entityType.GetCustomAttributes(typeof(ChildRelation), true)
                    select chr);

            // Gets the type's properties.
            foreach (PropertyInfo property in entityType.GetProperties())
            {
                // Gets the user-defined attributes for property
                object[] attributes2 = property.GetCustomAttributes(typeof(DBField), false);

                // Extracts DBField attribute data
                if (attributes2.Length == 1)
                {
                    // Only properties with exactly one DBField attribute declared on them take
                    // part; an empty DBFieldName defaults to the property name.
                    DBField dbField = attributes2[0] as DBField;
                    if (String.IsNullOrEmpty(dbField.DBFieldName))
                    {
                        dbField.DBFieldName = property.Name;
                    }
                    try
                    {
                        // A property name seen twice, for example when Initialize runs again on
                        // the same descriptor, makes Add throw. The rethrown ArgumentException
                        // carries the property name as its parameter name.
                        ORMProperties.Add(property.Name, property);
                    }
                    catch (ArgumentException exc)
                    {
                        throw new ArgumentException("Error when adding ORM property", property.Name, exc);
                    }
                    DBFields[property.Name] = dbField;
                }
            }
            EntityType = entityType;
            return this;
        }

        public PropertyInfo GetPropertyInfo(string propertyName)
        {
            // Throws KeyNotFoundException for a property without a DBField attribute.
            return ORMProperties[propertyName];
        }
        

        private WTDataBoundMetaDescriptor SetDBTable(string tableName, string keyName)
        {
            TableName = tableName;
            KeyName = keyName;
            return this;
        }

        protected DbCommand InitializeCommand(string query, string tableName, string[] fieldNamesOfParams)
        {
            // The provider creates the command and adds parameters for the listed field names of
            // the table.
            DbCommand cmd = WTDP.GetCommand(query);
            WTDP.AddCommandParameters(cmd, tableName, fieldNamesOfParams);
            return cmd;
        }

        public static string FieldNameToParamName(string fieldName)
        {
            // Strips every character outside a-z, A-Z and 0-9 before adding the prefix, so [Order
            // Date] and Order_Date both become @OrderDate.
            return ParamPrefix + Regex.Replace(fieldName, "[^a-zA-Z0-9]+", "");
        }

        protected virtual bool IsKeyName(string propName)
        {
            // Compares a property name with KeyName exactly, so skipKeyField drops only a field
            // whose property is named like the key.
            return propName == KeyName;
        }

        public virtual string GetFieldsAsString(string theOnlyFieldToBeProcessed = "", bool skipAutonumbered = false, bool skipKeyField = false, 
            bool skipReadOnly = false, bool prefixWithTableName = false)
        {
            try
            {
                IEnumerable<string> fNames = GetFields(theOnlyFieldToBeProcessed, skipAutonumbered, skipKeyField, skipReadOnly);
                // Field names are joined with ", ", which GetFieldsAsArray splits on again.
                return string.Join(", ", prefixWithTableName
                    ? fNames.Select(fName => $"{TableName}.{fName}") : fNames);
            }
            catch (Exception exc)
            {
                Console.WriteLine("An error has happened when processing property");
                WTDebug.Exception2Console(exc);
                // The error is logged to the console and rethrown unchanged.
                throw;
            }
        }

        public IEnumerable<string> GetUserVisibleFields()
        {
            // Leaves out autonumbered, key and read-only fields.
            return GetFields("", true, true, true);
        }

        protected IEnumerable<string> GetFields(string theOnlyFieldToBeProcessed = "", bool skipAutonumbered = false, bool skipKeyField = false, bool skipReadOnly = false)
        {
            // Naming a single property returns its field name alone, ignoring Selectable and every
            // skip flag; otherwise only Selectable fields pass the filters. Fields with an empty
            // name are always left out. Each call enumerates the same dictionary, so field and
            // parameter lists built by separate calls come out in the same order.
            bool isTheOnlyField = !string.IsNullOrEmpty(theOnlyFieldToBeProcessed);
            foreach (PropertyInfo orm in ORMProperties.Values)
            {
                DBField mf = DBFields[orm.Name];
                string fName = mf.DBFieldName;
                if (!string.IsNullOrEmpty(fName))
                {
                    if (isTheOnlyField)
                    {
                        if (theOnlyFieldToBeProcessed == orm.Name)
                        {
                            yield return fName;
                        }
                    }
                    else if (mf.Selectable)
                    {
                        if (skipAutonumbered && mf.Autonumber)
                        {
                            continue;
                        }
                        if (skipKeyField && IsKeyName(orm.Name))
                        {
                            continue;
                        }
                        if (skipReadOnly && mf.ReadOnly)
                        {
                            continue;
                        }
                        yield return fName;
                    }
                }
            }
        }

        protected virtual string[] GetFieldsAsArray(string fieldsAsString)
        {
            return fieldsAsString.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
        }

        protected virtual string KeysWhereClause
        {
            get
            {
                // With KeyName [ID], this gives (([ID]=@ID)).
                return $"(({KeyName}={FieldNameToParamName(KeyName)}))";
            }
        }

        protected virtual string GetSelectQuery()
        {
            // For key [ID] and fields [ID], [Name] in table Users, this gives SELECT [ID], [Name]
            // FROM Users WHERE (([ID]=@ID));
            return $"SELECT {GetFieldsAsString(prefixWithTableName:false)} " +
                     $"FROM {TableName} " +
                     $"WHERE {KeysWhereClause};";
        }

        public virtual string GetSelectAllQuery()
        {
            return $"SELECT {GetFieldsAsString(prefixWithTableName:false)} " +
                   $"FROM { TableName };";
        }

        protected virtual string[] GetSelectParamNames()
        {
            // The key name without brackets is the only parameter, matching KeysWhereClause.
            return GetFieldsAsArray(KeyName.UnwrapSquareBrackets());
        }

        protected string GetInsertQuery()
        {
            // Autonumbered and read-only fields are left out; fields [Name], [Age] give INSERT
            // INTO T ([Name], [Age]) VALUES (@Name,@Age);
            return $"INSERT INTO {TableName} ({GetInsertFieldsAsString()}) VALUES ({GetInsertParamWildString()});";
        }

        protected string[] GetInsertParamNames()
        {
            // The bracket-free names go to the provider when parameters are added, and
            // GetInsertParamWildString turns the same list into placeholders.
            return GetFieldsAsArray(GetInsertFieldsAsString())
                .Select(fName => fName.UnwrapSquareBrackets())
                .ToArray();
        }

        protected virtual string GetInsertFieldsAsString()
        {
            return GetFieldsAsString(skipAutonumbered:true, skipReadOnly: true);
        }
        /// <summary>
        /// Query parameters need to be provided by WTDataProvider.AddCommandParameters
        /// </summary>
        protected string GetInsertParamWildString()
        {
            return string.Join(",", GetInsertParamNames()
                .Select(p => FieldNameToParamName(p))
                .ToArray());
        }

        protected virtual string GetDeleteQuery()
        {
            return $"DELETE FROM { TableName } WHERE {KeysWhereClause};";
        }
        protected virtual string[] GetDeleteParamNames()
        {
            // Delete uses the same WHERE clause as select, and so the same single key parameter.
            return GetSelectParamNames();
        }

        protected virtual string GetUpdateQuery()
        {
            // For fields [Name], [Age] and key [ID], this gives UPDATE T SET [Name]=@Name,
            // [Age]=@Age WHERE (([ID]=@ID));
            return $"UPDATE {TableName} SET {GetUpdateFieldsAsString()} WHERE {KeysWhereClause};";
        }

        protected string GetUpdateFieldsAsString()
        {
            string[] fArr = GetFieldsAsArray(GetUpdateFieldsList());
            return string.Join(", ", fArr
                .Select(f => f + '=' + FieldNameToParamName(f.UnwrapSquareBrackets())).ToArray());
        }

        protected virtual string GetUpdateFieldsList()
        {
            // Unlike insert, autonumbered fields stay in the SET list; key and read-only fields
            // are left out.
            return GetFieldsAsString(skipAutonumbered: false, skipKeyField: true, skipReadOnly: true);
        }

        protected virtual string[] GetUpdateParamNames()
        {
            // The key is appended after the SET fields, the same order in which their parameters
            // appear in the query; for the example above, the names are Name, Age, ID.
            return GetFieldsAsArray(GetUpdateFieldsList() + ", " + KeyName)
                .Select(fName => fName.UnwrapSquareBrackets())
                .ToArray();
        }
    }

    /// <summary>
    /// Maps each entity type to its descriptor. Register replaces an existing entry, and
    /// GetDescriptor returns null for an unregistered type.
    /// </summary>
    public class WTDataBoundMetaCache : Dictionary<Type, WTDataBoundMetaDescriptor>
    {
        public WTDataBoundMetaCache() : base() { }

        public void Register(Type type, WTDataBoundMetaDescriptor descriptor)
        {
            this[type] = descriptor;
        }

        public WTDataBoundMetaDescriptor GetDescriptor(Type type)
        {
            try
            {
                return this[type];
            }
            catch (KeyNotFoundException)
            {
                return null;
            }

        }

        public override string ToString()
        {
            string types = "";
            foreach (Type type in Keys)
            {
                types += type.Name + ", ";
            }
            // Lists the registered type names, for example WTDataBoundMetaCache: [User, Order].
            return string.Format("{0}: [{1}]", this.GetType().Name, types.TrimEnd(' ', ','));
        }
    }
}
