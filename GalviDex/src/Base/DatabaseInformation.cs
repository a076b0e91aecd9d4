/*
 * Plain in-memory models of database metadata. ADOTable, ADOColumn, ADOColumnProperty and ADOKey
 * hold table, column, property and key data, built either field by field or by copying live ADOX
 * objects. RelatedTables records which tables one table references, plus a processed flag used
 * while ordering tables. Columns report autoincrement status and seed from their copied property
 * list, and a table finds its autoincrement column among its columns. DataDbSpecificInfo and its
 * two subclasses supply fixed catalog and version-table names per database kind. New<T> offers a
 * compiled, cached factory for parameterless construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ADOX;

namespace GalviDex.Base
{
    /// <summary>
    /// Collects the names of tables referenced by one table's keys. The processed flag is internal
    /// so the ordering walk in WTADOExtensions can mark a table as visited before it recurses into
    /// that table's relations.
    /// </summary>
    public class RelatedTables
    {
        public List<string> TableNames {get; private set;}
        internal bool processed = false;

        public RelatedTables()
        {
            TableNames = new List<string>();
            this.processed = false;
        }


        public bool HasRelatedTables
        {
            get { return TableNames.Count > 0; }
        }

        /// <summary>
        /// Duplicates are not filtered, so a table referenced by two keys appears twice. The
        /// ordering walk tolerates this because the second visit finds the table already processed.
        /// </summary>
        public void AddRelation(string relatedTableName)
        {
            TableNames.Add(relatedTableName);
        }

        /// <summary>
        /// Example: names A and B, not yet visited, give "related tables = { A B }, not processed".
        /// </summary>
        public override string ToString()
        {
            string output = "related tables = { ";
            foreach (string rel in TableNames)
            {
                output += rel + " ";
            }
            output += "}, " + (this.processed ? "" : "not ") + "processed";
            return output;
        }
    }

    /// <summary>
    /// Base for per-database naming: the catalog defaults to an empty string, and the version table
    /// name is empty unless a subclass overrides it.
    /// </summary>
    public class DataDbSpecificInfo
    {
        private string _Catalog;

        public DataDbSpecificInfo()
        {
            this.Catalog="";
        }

        public virtual string Catalog
        {
            get { return _Catalog; }
            set { _Catalog = value; }
        }

        public virtual string WTVersionTableName
        {
            get
            {
                return "";
            }
        }
    }

    public class WNCDataDbSpecificInfo : DataDbSpecificInfo
    {
        public WNCDataDbSpecificInfo()
        {
            this.Catalog="WNCData";
        }

        public override string WTVersionTableName {
            get { return "WinNC"; }
        }
    }

    public class WTDataDbSpecificInfo : DataDbSpecificInfo
    {
        public WTDataDbSpecificInfo()
        {
            this.Catalog="WTData";
        }

        public override string WTVersionTableName
        {
            get { return "WTData"; }
        }
    }

    /// <summary>
    /// Ordering compares Name with string.CompareTo, which is culture-sensitive, so sorted lists of
    /// tables follow current-culture name order.
    /// </summary>
    public class ADOTable : IComparable<ADOTable>, IComparable
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string LinkDS { get; set; }

        public List<ADOColumn> Columns { get; set; }
        public List<ADOKey> Keys { get; set; }

        public ADOTable(string name, string type, string linkDS, List<ADOColumn> columns, List<ADOKey> keys)
        {
            Name = name;
            Type = type;
            LinkDS = linkDS;
            Columns = columns;
            Keys = keys;
        }

        public int CompareTo(ADOTable other)
        {
            return Name.CompareTo(other.Name);
        }

        public int CompareTo(object obj)
        {
            return CompareTo(obj as ADOTable);
        }

        public bool HasAutoincrementColumn
        {
            get
            {
                return Columns.Exists(col => col.IsAutoincrementColumn);
            }
        }

        /// <summary>
        /// Uses First, so it throws InvalidOperationException when no column is autoincrement.
        /// Check HasAutoincrementColumn beforehand, as FixSequence does.
        /// </summary>
        public ADOColumn AutoincrementColumn
        {
            get
            {
                return Columns.First(col => col.IsAutoincrementColumn);
            }
        }

        /// <summary>
        /// Placeholder {5} is Type. Example: table Orders of type TABLE with 3 columns, 1 key and
        /// an empty LinkDS renders as "ADOTable(Orders) is TABLE:Cols[3]/Keys[1]"; a non-empty
        /// LinkDS appends "=&gt;" followed by its value.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}({1}) is {5}:Cols[{2}]/Keys[{3}]{4}",
                this.GetType().Name,
                Name,
                Columns.Count,
                Keys.Count,
                !string.IsNullOrEmpty(LinkDS) ? "=>" + LinkDS  :"",
                Type);
        }
    }

    public class ADOColumn
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string RelatedColumn { get; set; }

        public List<ADOColumnProperty> Properties { get; set; }

        public ADOColumn(string name, string type, string relatedColumn, List<ADOColumnProperty> properties)
        {
            Name = name;
            Type = type;
            RelatedColumn = relatedColumn;
            Properties = properties;
        }

        /// <summary>
        /// Copies an ADOX column. Properties are copied only when requested; otherwise the list is
        /// empty, so IsAutoincrementColumn reports false. Type is set only when requested;
        /// otherwise it stays null.
        /// </summary>
        public ADOColumn(ADOX.Column col, bool retrieveColumnProperties = true, bool retrieveColumnType = true)
        {
            if (retrieveColumnProperties)
            {
                Properties = new List<ADOColumnProperty>(col.Properties.Count);
                foreach (ADOX.Property prop in col.Properties)
                {
                    Properties.Add(new ADOColumnProperty(prop.Name, prop.Type.ToString(), prop.Value));
                }
            }
            else
            {
                Properties = new List<ADOColumnProperty>(0);
            }

            this.Name = col.Name;

            if (retrieveColumnType)
            {
                this.Type = col.Type.ToString();
            }

            // Reading RelatedColumn can throw from the provider. Any exception is swallowed, and
            // RelatedColumn stays null.
            try
            {
                this.RelatedColumn = col.RelatedColumn;
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// True only when a property named exactly "Autoincrement" exists and its value unboxes to
        /// true. The cast throws if that value is not a bool.
        /// </summary>
        public bool IsAutoincrementColumn
        {
            get
            {
                return Properties.Exists(prop => prop.Name == "Autoincrement" && (bool) prop.Value);
            }
        }

        /// <summary>
        /// Throws InvalidOperationException when no "Seed" property was copied. The cast throws
        /// unless the value is a boxed int.
        /// </summary>
        public int Seed
        {
            get
            {
                return (int)Properties.First(prop => prop.Name == "Seed").Value;
            }
        }

        /// <summary>
        /// A null Properties list is reported as 0 rather than throwing, since this constructor
        /// path sets Properties directly from its argument.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}({1}) is {2}:Props[{3}]",
                this.GetType().Name,
                this.Name,
                this.Type,
                this.Properties == null ? 0 :this.Properties.Count);
        }
    }

    public class ADOColumnProperty
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public object Value { get; set; }

        public ADOColumnProperty(string name, string type, object value)
        {
            Name = name;
            Type = type;
            Value = value;
        }

        public override string ToString()
        {
            // Example: a property built with type "adBoolean", name "Autoincrement" and value true
            // renders as "(adBoolean Autoincrement)=True".
            return string.Format( "({0} {1})={2}", Type, Name, Value);
        }
    }

    public class ADOKey
    {
        public string Name { get; set; }
        public string RelatedTable { get; set; }
        public KeyTypeEnum Type { get; set; }
        public RuleEnum UpdateRule { get; set; }
        public RuleEnum DeleteRule { get; set; }
        public List<ADOColumn> Columns { get; set; }

        public ADOKey(string name, string relatedTable, KeyTypeEnum type, List<ADOColumn> columns, RuleEnum updateRule = RuleEnum.adRINone, RuleEnum deleteRule = RuleEnum.adRINone)
        {
            Name = name;
            RelatedTable = relatedTable;
            Type = type;

            Columns = columns;

            UpdateRule = updateRule;
            DeleteRule = deleteRule;
        }

        /// <summary>
        /// Key columns are copied without properties or types, so each has an empty property list
        /// and a null Type; only names and related columns are kept.
        /// </summary>
        public ADOKey(ADOX.Key key)
        {
            Name = key.Name;
            RelatedTable = key.RelatedTable;
            Type = key.Type;
            UpdateRule = key.UpdateRule;
            DeleteRule = key.DeleteRule;
            Columns = new List<ADOColumn>(key.Columns.Count);
            foreach (ADOX.Column col in key.Columns)
            {
                Columns.Add(new ADOColumn(col, false, false));
            }
        }

        public override string ToString()
        {
            return string.Format("{0}({1}) is {2}: RelatedTable='{3}', Cols[{4}]",
                this.GetType().Name,
                this.Name,
                this.Type,
                this.RelatedTable,
                this.Columns.Count);
        }
    }

    /// <summary>
    /// Helper class to create new objects in C#
    /// </summary>
    public static class New<T> where T : new()
    {
        /// <summary>
        /// The constructor call is compiled once per T into a delegate held in this static field,
        /// so each Instance() call creates a new T without reflection at call time.
        /// </summary>
        public static readonly Func<T> Instance = System.Linq.Expressions.Expression.Lambda<Func<T>>(
            System.Linq.Expressions.Expression.New(typeof(T))).Compile();
    }
}
