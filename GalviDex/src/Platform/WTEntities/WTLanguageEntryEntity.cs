/*
 * Maps rows of the Translations table, each naming an application, object and name with a caption,
 * tooltip and help context id. ImportEntriesFromStream reads text lines, and ProcessLine takes a
 * fresh instance from WTLanguageEntryFactory. GetInstanceFromLine then parses the line into that
 * instance and inserts it. The nested meta descriptor makes selects find rows by the three name
 * columns, and GetFormattedLine writes an entry out through a placeholder template.
 * WTLanguageEntryFactory must be initialized with a data provider before any instance is
 * requested.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// The nested descriptor supplies this table's select SQL; KeyName points at the computed Key
    /// property.
    /// </summary>
    [DBMetaDescriptor(typeof(WTLanguageEntryEntity.WTLangEntryEntityMetaDescriptor))]
    [DBTable("Translations", "ID", KeyName = "Key")]
    public class WTLanguageEntryEntity : WTDataBoundWithNoAutoKey, IComparable
    {
        #region members

        readonly private static Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Chooses how CompareTo orders entries: by Key alone, or by every field.
        /// </summary>
        public CompareLanguageEntriesBy CompareBy;

        /// <summary>
        /// Key is always Application, Object and Name joined with no separator, e.g. App, Form1 and
        /// btnOk give AppForm1btnOk; the setter stores nothing.
        /// </summary>
        public string Key
        {
            get
            {
                return Application + Object + Name;
            }
            set
            {
            }
        }

        [DBFieldString]
        public string Application
        {
            get;
            set;
        }

        /// <summary>
        /// The column name is written bracketed, as the raw query in GetFirstKeyByCaption also
        /// writes [Object]; an absent value defaults to an empty string.
        /// </summary>
        [DBFieldString(@"[Object]", DefaultValue = "")]
        public string Object
        {
            get;
            set;
        }

        [DBFieldString]
        public string Name
        {
            get;
            set;
        }

        [DBFieldString]
        public string Caption
        {
            get;
            set;
        }

        [DBFieldString]
        public string ToolTip
        {
            get;
            set;
        }

        [DBFieldInt]
        public int HelpContextId
        {
            get;
            set;
        }

        #endregion

        public WTLanguageEntryEntity() : base(null)
        { }

        public WTLanguageEntryEntity(WTDataProvider wtdp) : base(wtdp)
        { }


        /// <summary>
        /// Copies each column of an already-read row by name into a provider-less instance.
        /// </summary>
        public WTLanguageEntryEntity(DataRow dr)
            : base(null)
        {
            Application = WTDataProvider.GetFieldValue<string>(dr, "Application");
            Object = WTDataProvider.GetFieldValue<string>(dr, "Object");
            Name = WTDataProvider.GetFieldValue<string>(dr, "Name");
            Caption = WTDataProvider.GetFieldValue<string>(dr, "Caption");
            ToolTip = WTDataProvider.GetFieldValue<string>(dr, "ToolTip");
            HelpContextId = WTDataProvider.GetFieldValue<int>(dr, "HelpContextId");
        }


        public override string TableName
        {
            get { return "Translations"; }
        }

        /// <summary>
        /// Fills the select command's parameters, which the descriptor names Application, Object
        /// and Name, from this entity's values.
        /// </summary>
        protected override void AssignValuesToSelectParameters()
        {
            AssignValuesToCommandParameters(SelectCommand);
        }

        public void Initialize(string _app, string _obj, string _name, string _caption, string _tooltip, int _helpcontextid)
        { 
            Application = _app;
            Object = _obj;
            Name = _name;
            Caption = _caption;
            ToolTip = _tooltip;
            HelpContextId = _helpcontextid;
        }

        public override string ToString()
        {
            return string.Format("{0} instance: Key, Application, Object, Name, Caption, ToolTip, HelpContextId:\n" +
                           "                           {1}, {2}, {3}, {4}, {5}, {6}, {7}", GetType().Name,
                       Key, Application, Object, Name, Caption, ToolTip, HelpContextId);
        }

        private string PreprocessField(string fld, bool ACM)
        {
            if (!ACM)
            {
                return fld;
            }

            // In Access compatibility mode double quotes are doubled, e.g. say "hi" becomes say
            // ""hi"", so the value can sit inside a double-quoted field.
            return fld.Replace("\"", "\"\"");
        }

        public virtual string GetFormattedLine(string format, bool AccessCompatibilityMode)
        {
            // Placeholders are matched case-sensitively, e.g. the format "%Key=%Caption" gives
            // AppForm1btnOk=OK; HelpContextID is written without escaping.
            format = format.Replace("%Caption", PreprocessField(Caption, AccessCompatibilityMode));
            format = format.Replace("%ToolTip", PreprocessField(ToolTip, AccessCompatibilityMode));
            format = format.Replace("%Key", PreprocessField(Key, AccessCompatibilityMode));
            format = format.Replace("%Application", PreprocessField(Application, AccessCompatibilityMode));
            format = format.Replace("%Object", PreprocessField(Object, AccessCompatibilityMode));
            format = format.Replace("%Name", PreprocessField(Name, AccessCompatibilityMode));
            format = format.Replace("%HelpContextID", HelpContextId.ToString());

            return format;
        }

        public static void ImportEntriesFromStream(TextReader tr)
        {
            string line;
            int i = 0;
            try
            {
                // Blank lines are skipped without counting, so i is the number of lines processed
                // and i + 1 numbers the current line in the log.
                while ((line = tr.ReadLine()) != null)
                {
                    if (line.Trim() == "")
                    {
                        log.Debug("Skipping an empty line");
                        continue;
                    }

                    log.Debug(string.Format("Processing({1}): {0}", line, i + 1));
                    ProcessLine(line);
                    i++;
                }

                log.Info(string.Format("Parsing of the file has been succesfully finished. {0} lines succesfully processed", i));
            }
            catch (Exception e)
            {
                // The first failing line ends the import: its error is logged, lines before it
                // stay inserted, and no exception leaves the method.
                log.Error(string.Format("An error has occured. Stopping on processing of {0} line. Root cause:", i + 1), e);
            }
            finally
            {
                // The reader is closed in every case, so the caller must not use it afterwards.
                tr.Close();
            }
        }

        private static WTLanguageEntryEntity ProcessLine(string line)
        {
            return GetInstanceFromLine(WTLanguageEntryFactory.GetWTLanguageEntryInstance(), line, true);
        }

        public static WTLanguageEntryEntity GetInstanceFromLine(WTLanguageEntryEntity wtle, string line, bool insertNewEntry)
        {
            // Commas and equals signs both separate fields, and empty pieces are dropped, e.g.
            // "App,Form1,btnOk=OK" gives four fields; fewer than three fields throws
            // IndexOutOfRangeException.
            string[] fldsArray = line.Trim().Split(new[] { ',', '=' }, StringSplitOptions.RemoveEmptyEntries);

            wtle.Initialize(fldsArray[0].Trim(), fldsArray[1].Trim(), fldsArray[2].Trim(), fldsArray.Length > 3 ? fldsArray[3].Trim() : "", "", 0);
            // checking if the complete key is given ("app,obj,name=caption" or only ("app,obj,name"))
            // then it is an update only. So, we must do select first to retrieve existing caption, tooltip and helpcontextid
            try
            {
                // With six fields, the existing row's caption, tooltip and help context id replace
                // the parsed values. A missing row raises WTRecordNotFoundException, which is
                // logged and skips the insert.
                if (fldsArray.Length == 6)
                {
                    wtle.Key = fldsArray[5];
                    wtle.FillData(false);
                    wtle.Initialize(fldsArray[0].Trim(), fldsArray[1].Trim(), fldsArray[2].Trim(), wtle.Caption, wtle.ToolTip, wtle.HelpContextId);
                }                

                if (insertNewEntry)
                {
                    // Only ProcessLine passes true; other callers can pass false to parse a line
                    // into the given instance without writing it.
                    wtle.DBInsert();
                }                                
            }
            catch (WTRecordNotFoundException e)
            {
                log.Error(string.Format("Error! Source\n{0}\n          is not found!", line));            
            }

            return wtle;
        }

        public static string GetFirstKeyByCaption(WTDataProvider wtdp, string caption)
        {
            string key = "";
            // The caption goes into a LIKE pattern with single quotes doubled, so % and _ in it
            // act as wildcards; a null caption searches for an empty string, and rows are ordered
            // by Key.
            using (var ds = wtdp.OpenDataset(string.Format("SELECT DISTINCT Application+[Object]+Name AS Key, Application, [Object], Name, Caption, ToolTip, HelpContextId FROM Translations WHERE Caption LIKE '{0}' ORDER BY Key;", (caption ?? "").Replace("'", "''"))))
            {
                key = ds.GetFieldValue<string>("Key");
            }

            return key;
        }

        private class WTLangEntryEntityMetaDescriptor : WTDataBoundMetaDescriptor
        {
            /// <summary>
            /// The three name columns form the key that selects match on, in place of the ID
            /// column.
            /// </summary>
            private string[] Keys = { "Application", "Object", "Name" };

            public WTLangEntryEntityMetaDescriptor(WTDataProvider wtdp)
                : base(wtdp)
            { }

            public override string GetFieldsAsString(string theOnlyFieldToBeProcessed = "", bool skipAutonumbered = false, bool skipKeyField = false, bool skipReadOnly = false, bool prefixWithTableName = false)
            {
                return string.Join(", ", GetFields(theOnlyFieldToBeProcessed, skipAutonumbered, skipKeyField, skipReadOnly).Select(fName => fName.WrapSquareBrackets()));

            }

            protected override string GetSelectQuery()
            {
                // Builds [Application]=@Application AND [Object]=@Object AND [Name]=@Name, whose
                // parameter names match GetSelectParamNames; read-only fields are left out of the
                // column list.
                string selCond = string.Join(" AND ",
                    Keys
                        .Select(k => string.Format("[{0}]={1}{0}", k, "@"))
                        .ToArray());

                return string.Format("SELECT {0} FROM {1} WHERE {2};", GetFieldsAsString("", false, false, true), TableName, selCond);
            }

            protected override string[] GetSelectParamNames()
            {
                return Keys;
            }
        }

        public int CompareTo(object obj)
        {
            WTLanguageEntryEntity that = (WTLanguageEntryEntity)obj;
            // return 0 if either Key or the whole object is the same
            if (CompareBy == CompareLanguageEntriesBy.ByKey)
            {
                return Key.CompareTo(that.Key);
            }

            // Otherwise each field's comparison is shifted by a descending weight and summed, so
            // equal entries give 0 and a difference only in HelpContextId gives that comparison's
            // result unchanged.
            return (Key.CompareTo(that.Key) << 6) +
                (Application.CompareTo(that.Application) << 5) +
                (Object.CompareTo(that.Object) << 4) +
                (Name.CompareTo(that.Name) << 3) +
                (Caption.CompareTo(that.Caption) << 2) +
                (ToolTip.CompareTo(that.ToolTip) << 1) +
                HelpContextId.CompareTo(that.HelpContextId);
        }
    }//of class

    public static class WTLanguageEntryFactory
    {
        static private WTDataProvider WTDP;
        static private DBMetaConfigReader DBMetaCfg;

        /// <summary>
        /// Must run before GetWTLanguageEntryInstance, whose instances otherwise get a null
        /// provider.
        /// </summary>
        static public void Initialize(WTDataProvider wtdp, DBMetaConfigReader mcr)
        {
            WTDP = wtdp;
            DBMetaCfg = mcr;
        }

        static public WTLanguageEntryEntity GetWTLanguageEntryInstance()
        {
            return new WTLanguageEntryEntity(WTDP);
        }
    }

}
