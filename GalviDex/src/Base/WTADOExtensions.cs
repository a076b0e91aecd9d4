/*
 * Static helpers that drive ADOX catalogs and ADODB connections held by WTADOConnectionWrapper
 * instances. Link helpers bind a catalog to a connection, drop any same-named entry, and append
 * Jet linked tables pointing at an Access file or a provider connection string. Metadata readers
 * turn catalog tables into ADOTable, ADOColumn and ADOKey objects and signal "nothing found" with
 * InvalidOperationException, which callers here translate into false, null, an ArgumentException
 * or an early return. Other helpers order tables by key relations, reset autoincrement seeds, copy
 * rows, and run SQL.
 */
using ADOX;
using ADODB;
using GalviDex;
using GalviDex.Exceptions;
using GalviDex.Exceptions.Database;
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace GalviDex.Base
{
	/// <summary>
	/// All members are static; the only mutable shared state is TotalDeleteWaitTime.
	/// </summary>
	public static class WTADOExtensions
	{
	    /// <summary>
	    /// The max allowed time in wait for connection from other connections with same data source
	    /// </summary>
		public const int MdbSyncTimeout = 6000;

        /// <summary>
        /// Indicates to OLEDB provider when a Jet table link should be created when
        /// adding a new row to the ADOX collection.
        /// </summary>
		public const string JetOleDb_CreateLink_PropKey = "Jet OLEDB:Create Link";

        /// <summary>
        /// Sets the source file path for the new linked table on the fly
        /// </summary>
        public const string JetOleDb_LinkDataSource_PropKey = "Jet OLEDB:Link Datasource";

        /// <summary>
        /// Sets the remote datasource connection string for non-Jet so-called pass-through tables
        /// </summary>
        public const string JetOleDb_LinkProviderString_PropKey = "Jet OLEDB:Link Provider String";

        /// <summary>
        /// Sets the actual table name in the target datasource
        /// </summary>
        public const string JetOleDb_RemoteTableName_PropKey = "Jet OLEDB:Remote Table Name";

        /// <summary>
        /// Indicates whether to cache database credentials
        /// </summary>
        public const string JetOleDb_CacheLinkUserData = "Jet OLEDB:Cache Link Name/Password";
        /// <summary>
        /// Prepended to the remote table name only for non-Jet links, so origTableName "Orders"
        /// becomes remote name "dbo.Orders".
        /// </summary>
        public const string SQL_TableNamePrefix = "dbo.";

	    private static readonly Logger log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType, LogDestination.None, "%date %exacttime [%pid-%thread] %level %class - %message", null);

	    /// <summary>
	    /// Milliseconds already spent sleeping in the current chain of delete retries. It is
	    /// compared with MdbSyncTimeout (6000) and reset to 0 when the chain ends in success or
	    /// failure. It is one static value shared by every call.
	    /// </summary>
	    private static int TotalDeleteWaitTime = 0;

        /// <summary>
        /// Binds a fresh ADOX catalog to the wrapper's current ADODB connection and deletes one
        /// entry by name, with the retry behaviour of the private overload.
        /// </summary>
        public static void RemoveLinkedTable(WTADOConnectionWrapper connW, string linkName)
	    {
	        ADOX.CatalogClass targetADOXCatalog = new ADOX.CatalogClass();
	        targetADOXCatalog.let_ActiveConnection(connW.Connection);


	        RemoveLinkedTable(targetADOXCatalog, linkName);
	    }

        /// <summary>
        /// Removes links in array order on one shared catalog. The first failure that is not
        /// retried stops the loop, leaving later names in place.
        /// </summary>
        public static void RemoveLinkedTables(WTADOConnectionWrapper connW, string[] linkNames)
        {
            ADOX.CatalogClass targetADOXCatalog = new ADOX.CatalogClass();
            targetADOXCatalog.let_ActiveConnection(connW.Connection);

            foreach (string linkName in linkNames)
            {
                RemoveLinkedTable(targetADOXCatalog, linkName);
            }
        }

        public static void RemoveLinkedTables(WTADOConnectionWrapper connW, string linkPrefix, string[] origTableNames)
        {
            // Builds the link names with StringExtensions.PrefixNames from the prefix and the
            // original names, then removes them like the array overload.
            RemoveLinkedTables(connW, StringExtensions.PrefixNames(linkPrefix, origTableNames));
        }

        /// <summary>
        /// Deletes one catalog entry. When Jet fails with a message starting "Record is deleted",
        /// it sleeps 500 ms and calls itself again until the shared wait total reaches
        /// MdbSyncTimeout. Trace: 12 retries accumulate 500, 1000 … 6000 ms; a 13th such failure
        /// sees 6000, which is not below 6000, so the exception is rethrown.
        /// </summary>
        private static void RemoveLinkedTable(ADOX.CatalogClass targetADOXCatalog, string linkName)
	    {
            try
            {
                targetADOXCatalog.Tables.Delete(linkName);
            }
            catch (Exception ex)
            {
                // The match is on message text, ignoring case. Any other failure, such as a
                // missing table, goes straight to the rethrow branch.
                if (ex.Message.StartsWith("Record is deleted", StringComparison.InvariantCultureIgnoreCase) &&
                    TotalDeleteWaitTime < MdbSyncTimeout)
                {
                    TotalDeleteWaitTime += 500;
                    System.Threading.Thread.Sleep(500);
                    RemoveLinkedTable(targetADOXCatalog, linkName);
                    // Reached only when the nested retry succeeded. A nested failure resets the
                    // counter and throws out of its own catch, skipping this line.
                    TotalDeleteWaitTime = 0;
                }
                else
                {
                    // Resetting before rethrowing gives the next, unrelated removal a full wait
                    // budget.
                    TotalDeleteWaitTime = 0;
                    throw ex;
                }
            }
	    }

        /// <summary>
        /// Adds Jet table links
        /// </summary>
        /// <remarks>
        /// Based on http://msdn.microsoft.com/en-us/library/windows/desktop/ee358527(v=vs.85).aspx
        /// </remarks>
        /// <param name="targetADOXCatalog"></param>
        /// <param name="linkName"></param>
        /// <param name="dataDBDatasourceString"></param>
        /// <param name="origTableName"></param>
        /// <param name="secureDbDataSource"></param>
        private static void AddLinkedTable(ADOX.CatalogClass targetADOXCatalog, string linkName, string dataDBDatasourceString, string origTableName, bool deleteOldIfExists = true, bool secureDbDataSource=false)
        {
            // An existing entry with the same name, matched case-insensitively, is removed first
            // so the Append below does not collide with it.
            if (deleteOldIfExists && TableMetaExists(targetADOXCatalog, linkName))
            {
                RemoveLinkedTable(targetADOXCatalog, linkName);
            }

            // ParentCatalog is set before touching Properties because ADOX exposes the provider's
            // link properties on a new table only once it belongs to a catalog.
            ADOX.Table tblLink = new TableClass {Name = linkName, ParentCatalog = targetADOXCatalog};

            // Set the link properties.
            tblLink.Properties[JetOleDb_CreateLink_PropKey].Value = true;
            // Jet sources are linked by file through Link Datasource, using the plain remote table
            // name. Any other source is linked through Link Provider String.
            if (WTADOConnectionWrapper.IsJetDataSource(dataDBDatasourceString))
            {
                tblLink.Properties[JetOleDb_LinkDataSource_PropKey].Value = dataDBDatasourceString;
                tblLink.Properties[JetOleDb_RemoteTableName_PropKey].Value = origTableName;
            }
            else
            {
                tblLink.Properties[JetOleDb_LinkProviderString_PropKey].Value = dataDBDatasourceString;
                // For non-Jet sources the remote name gets the dbo. prefix, e.g. "Orders" is
                // linked as "dbo.Orders".
                tblLink.Properties[JetOleDb_RemoteTableName_PropKey].Value = SQL_TableNamePrefix + origTableName;
                // Credential caching is set only on this non-Jet branch, and only when
                // secureDbDataSource is true.
                if (secureDbDataSource)
                {
                    tblLink.Properties[JetOleDb_CacheLinkUserData].Value = true;
                }
            }

            // Append the table to the collection.
            targetADOXCatalog.Tables.Append(tblLink);
        }

        /// <summary>
        /// Each link name is prefix + original name. For example, prefix "lnk_" and table "Orders"
        /// give link "lnk_Orders" pointing at remote "Orders", replacing any existing entry of that
        /// name.
        /// </summary>
        private static void AddLinkedTables(ADOX.CatalogClass catDB, string linkPrefix, string dataDBDatasourceString, string[] origTableNames, bool secureDBDataSource = false)
        {
            foreach (string tableName in origTableNames)
            {
                AddLinkedTable(catDB, linkPrefix + tableName, dataDBDatasourceString, tableName, true, secureDBDataSource);
            }
        }

        /// <summary>
        /// Binds the catalog to a Jet connection string built from an Access file path instead of
        /// an existing wrapper.
        /// </summary>
        private static void AddLinkedTables(string targetAccessDB, string linkPrefix, string dataDBDatasourceString, string[] origTableNames, bool secureDBDataSource = false)
        {
            ADOX.CatalogClass catDB = new ADOX.CatalogClass();
            catDB.let_ActiveConnection(MSJetADOConnectionWrapper.GetConnectionString(targetAccessDB));

            AddLinkedTables(catDB, linkPrefix, dataDBDatasourceString, origTableNames, secureDBDataSource);
        }

        /// <summary>
        /// Opens the wrapper before binding the catalog so the catalog works on a live connection.
        /// The connection is left open here.
        /// </summary>
        public static void AddLinkedTables(WTADOConnectionWrapper connW, string linkPrefix, string dataDBDatasourceString, string[] origTableNames, bool secureDBDataSource = false)
        {
            ADOX.CatalogClass catDB = new ADOX.CatalogClass();
            connW.Open();
            catDB.let_ActiveConnection(connW.Connection);

            AddLinkedTables(catDB, linkPrefix, dataDBDatasourceString, origTableNames, secureDBDataSource);
        }

        /// <summary>
        /// Pairs names by index: linkNames[i] links to origTableNames[i]. origTableNames needs at
        /// least as many entries as linkNames, or the loop throws IndexOutOfRangeException.
        /// Existing entries with the same link names are replaced.
        /// </summary>
        public static void AddLinkedTables(WTADOConnectionWrapper connW, string[] linkNames, string dataDBDatasourceString, string[] origTableNames, bool secureDBDataSource = false)
        {
            ADOX.CatalogClass catDB = new ADOX.CatalogClass();
            connW.Open();
            catDB.let_ActiveConnection(connW.Connection);

            for (int i = 0; i < linkNames.Length; i++)
                AddLinkedTable(catDB, linkNames[i], dataDBDatasourceString, origTableNames[i], true, secureDBDataSource);
        }

        /// <summary>
        /// Single-table form routed through the file-path overload, so it builds its own catalog
        /// connection to targetAccessDB.
        /// </summary>
        public static void AddLinkedTable(string targetAccessDB, string linkPrefix, string dataDBDatasourceString, string origTableName, bool secureDBDataSource = false)
        {
            AddLinkedTables(targetAccessDB, linkPrefix, dataDBDatasourceString, new[]{origTableName}, secureDBDataSource);
        }

        /// <summary>
        /// Creates a new, empty database file at mdbPath through ADOX Catalog.Create with a Jet
        /// connection string for that path.
        /// </summary>
        public static void CreateMdb(string mdbPath)
        {
            ADOX.CatalogClass cat = new ADOX.CatalogClass();

            cat.Create(MSJetADOConnectionWrapper.GetConnectionString(mdbPath));
        }


        /// <summary>
        /// Returns the list of Access tables names sorted by relations in 
        /// right order, so most related tables are at the end of list.
        /// </summary>
        /// <param name="wtadp">Database connection object.</param>
        /// <returns>Array of Access table names.</returns>
        public static List<string> GetTablesSortedByRelations(WTADOConnectionWrapper wtadp)
        {
            // A null filter keeps every catalog table of type TABLE in the result.
            return GetTablesSortedByRelations(wtadp, null);
        }

        /// <summary>
        /// Returns the list of Access tables names sorted by relations in 
        /// order when the most inner relations sensitive to the end of the list.
        /// If requestedTableNames not equals null then result will contain
        /// all table names from requestedTableNames in proper order.
        /// </summary>
        /// <param name="wtadp">Database connection object.</param>
        /// <param name="requestedTableNames">Requested tables set.</param>
        /// <returns>Ordered list of table names.</returns>
        public static List<string> GetTablesSortedByRelations(WTADOConnectionWrapper wtadp, List<string> requestedTableNames)
        {
            List<string> dest = new List<string>();
            // Only catalog entries whose Type is exactly "TABLE" take part, so links and views are
            // excluded from the ordering.
            Dictionary<string, RelatedTables> src = GetRelationships(
                wtadp.Connection, new List<string> { "TABLE" });
            
            // Sort table names.
            foreach (var key in src.Keys)
            {
                try
                {
                    // Depth-first walk: each table is appended after every table its keys
                    // reference. Example: if Orders has a key referencing Customers, Customers
                    // lands in dest before Orders regardless of visit order. A referenced table
                    // missing from src raises KeyNotFoundException, which is reported as
                    // WTDataException with the table and its relations.
                    ProcessTableRelations(src, dest, key);
                }
                catch (Exception ex)
                {
                    throw new WTDataException(String.Format(
                        "An error has occured when processing relations for table {0}, {1}", key, src[key]), ex);
                }
            }
            // Remove tables which are not included in requestedTableNames.
            if (requestedTableNames != null)
            {
                // Filtering runs after the full sort and walks backwards so RemoveAt does not
                // shift unvisited items. Kept names keep their relative order, and List.Contains
                // here is case-sensitive.
                for (int i = dest.Count - 1; i >= 0; i--)
                {
                    if (!requestedTableNames.Contains(dest[i]))
                    {
                        dest.RemoveAt(i);
                    }
                }
            }
            return dest;
        }

        /// <summary>
        /// Process one record relations.
        /// </summary>
        private static void ProcessTableRelations(
            Dictionary<string, RelatedTables> from, List<string> to, string tbl)
        {
            // Marking a table before recursing stops the walk on cycles. In A→B→A, the second
            // visit to A returns at once, so B is added before A.
            if (!from[tbl].processed)
            {
                from[tbl].processed = true;
                foreach (string item in from[tbl].TableNames)
                {
                    // Just in case that current table is in subtables as well.
                    if (item == tbl)
                        continue;
                    // Process relation.
                    ProcessTableRelations(from, to, item);
                }
                // Adding a table after its children is what places referenced tables ahead of the
                // tables that point to them.
                to.Add(tbl);
            }
        }

        /// <summary>
        /// Maps each catalog table whose Type is in requestedTableTypes to the tables named by its
        /// keys' RelatedTable. Keys with an empty related table, such as primary keys, add nothing.
        /// </summary>
        public static Dictionary<String, RelatedTables> GetRelationships(ADODB.Connection connection, List<string> requestedTableTypes)
        {
            Dictionary<String, RelatedTables> relatedTables =
                new Dictionary<string, RelatedTables>();

            Catalog catalog = new Catalog();
            catalog.let_ActiveConnection(connection);

            foreach (ADOX.Table table in catalog.Tables)
            {
                if (requestedTableTypes.Contains(table.Type))
                {
                    // Enumerate keys in the Keys collection.
                    ADOX.Keys keysCol = table.Keys;

                    // The entry is added before keys are read, so a table whose keys fail to load
                    // still appears, with any relations collected before the failure.
                    relatedTables.Add(table.Name, new RelatedTables());

                    try
                    {
                        if (keysCol.Count > 0)
                        {
                            // loop all keys
                            foreach (ADOX.Key key in keysCol)
                            {
                                if (!String.IsNullOrEmpty(key.RelatedTable))
                                {
                                    relatedTables[table.Name].AddRelation(key.RelatedTable);
                                }
                            }
                        }
                    }
                    catch (COMException)
                    {
                        // COM failures while reading keys are only written to the console, and the
                        // loop continues with the next table.
                        Console.WriteLine("\t\t\t COM specific error happend!!!");
                    }
                }
            }

            return relatedTables;
        }

        /// <summary>
        /// Looks the name up with MetaInfo.Tables, which skips columns and keys, and treats the
        /// "not found" InvalidOperationException as false.
        /// </summary>
        internal static bool TableMetaExists(WTADOConnectionWrapper wtadp, string tableName)
        {
            try
            {
                return WTADOExtensions.GetTables(wtadp, new[] { tableName }, MetaInfo.Tables).Count == 1;
            }
            catch (InvalidOperationException )
            {
            	return false;
            }
        }

        /// <summary>
        /// Scans every catalog entry, comparing names case-insensitively under the current culture.
        /// </summary>
        private static bool TableMetaExists(ADOX.Catalog cat, string tableName)
	    {
		    foreach(ADOX.Table tbl in cat.Tables)
		    {
		        if (tbl.Name.Equals(tableName,StringComparison.CurrentCultureIgnoreCase))
		            return true;
		    }
		    return false;
	    }

        /// <summary>
        /// Returns LinkDS string, when table meta exists (no error is thrown)
        /// and null otherwise
        /// </summary>
        public static string GetTableLink(string targetAccessDB, string tableName)
        {
            try
            {
                WTADOConnectionWrapper connW = new MSJetADOConnectionWrapper(targetAccessDB, "");
                // ADOConnectionAction opens the wrapper if it is closed, and closes it again on
                // dispose, even when the lookup throws.
                using (ADOConnectionAction.GetInstance(connW))
                {
                    // Returns the first match's LinkDS. A missing name surfaces from GetTables as
                    // InvalidOperationException and becomes null below.
                    return WTADOExtensions.GetTables(connW, new[] { tableName }, MetaInfo.Tables)[0].LinkDS;
                }
            }
            catch (InvalidOperationException )
            {
                return null;
            }
        }

        /// <summary>
        /// A table that is not found becomes an ArgumentException naming the table and datasource.
        /// Any other error is printed and wrapped in a WTException.
        /// </summary>
        public static GenericDataSource GetLinkDataSource(MSJetADOConnectionWrapper connWrapper, string tableName)
        {
            try
            {
                return new GenericDataSource(WTADOExtensions.GetTables(connWrapper, new[] {tableName}, MetaInfo.Tables)[0].LinkDS);
            }
            catch (System.InvalidOperationException )
            {
                throw new ArgumentException(string.Format("The requested link name is not found: {0} for {1}",
                    tableName,
                    connWrapper.Datasource));
            }
            catch (Exception e)
            {
                WTDebug.Exception2Console(e);
                throw new WTException(string.Format("An exception happened when retrieving link data source: {0} for {1}",
                    tableName,
                    connWrapper.Datasource), e);
            }
        }

        /// <summary>
        /// Equality is whatever GenericDataSource.Equals decides for the two parsed connection
        /// strings.
        /// </summary>
        public static bool IsSameDataSourceLocation(string connString1, string connString2)
        {
            return new GenericDataSource(connString1).Equals(new GenericDataSource(connString2));
        }

        /// <summary>
        /// Bit flags: Tables is 0, meaning neither columns nor keys. ColumnProperties is 3, so it
        /// includes the Columns bit. ColumnProperties | Keys gives 7, which loads everything.
        /// </summary>
        [Flags]
        public enum MetaInfo
        {
            Tables = 0,
            Columns = 1,
            ColumnProperties = 1 | 2,
            Keys = 4
        }
        /// <summary>
        /// Walks the catalog once, keeping entries whose names match tableNames ignoring case, or
        /// all entries when tableNames is null. It builds one ADOTable per match with the requested
        /// metadata; by default that is columns with properties and keys. Throws
        /// InvalidOperationException when nothing matched.
        /// </summary>
        public static List<ADOTable> GetTables(WTADOConnectionWrapper connW, string[] tableNames = null, MetaInfo retrieveOnly = MetaInfo.ColumnProperties  | MetaInfo.Keys )
        {
            ADOX.CatalogClass targetADOXCatalog = new ADOX.CatalogClass();
            targetADOXCatalog.let_ActiveConnection(connW.Connection);

            List<ADOTable> table = new List<ADOTable>();

            foreach (ADOX.Table tbl in targetADOXCatalog.Tables)
            {
                if (tableNames == null || (tableNames.Contains(tbl.Name, StringComparison.CurrentCultureIgnoreCase)))
                {
                    List<ADOColumn> cols = new List<ADOColumn>();
                    List<ADOKey> keys = new List<ADOKey>();
                    try
                    {
                        // Columns load when bit 1 is set, and their properties only when both
                        // ColumnProperties bits are set. A failure part-way keeps the columns read
                        // so far and is only logged.
                        if ((retrieveOnly & MetaInfo.Columns) == MetaInfo.Columns)
                        {
                            try
                            {
                                cols = new List<ADOColumn>(tbl.Columns.Count);
                                foreach (ADOX.Column col in tbl.Columns)
                                {
                                    cols.Add(new ADOColumn(col,
                                        (retrieveOnly & MetaInfo.ColumnProperties) == MetaInfo.ColumnProperties, true));
                                }
                            }
                            catch
                            {
                                log.Error("Error happens when retrieving columns for " + tbl.Name);
                            }
                        }
                        // Keys are copied the same way, and partial results are kept on failure.
                        if ((retrieveOnly & MetaInfo.Keys) == MetaInfo.Keys)
                        {
                            try
                            {
                                keys = new List<ADOKey>(tbl.Keys.Count);
                                foreach (ADOX.Key tblKey in tbl.Keys)
                                {
                                    keys.Add(new ADOKey(tblKey));
                                }
                            }
                            catch
                            {
                                log.Error("Error happens when retrieving keys for " +  tbl.Name);
                            }
                        }
                    }
                    catch (COMException ce)
                    {
                        log.Error("COM error for table {0}, skipping, see details below", tbl.Name);
                        WTDebug.Exception2Console(ce);
                    }

                    string linkDataSource = "";
                    try
                    {
                        // Jet file links carry their source in Link Datasource. If reading it
                        // throws, the value is treated as empty.
                        linkDataSource = tbl.Properties[JetOleDb_LinkDataSource_PropKey].Value.ToString();
                    }
                    catch (Exception ex)
                    {
                        linkDataSource = "";

                        log.Error("COM error for table {0}, skipping, see details below", tbl.Name);
                        WTDebug.Exception2Console(ex);
                    }
                    // An empty Jet link source falls back to the provider string, and whatever
                    // that holds becomes LinkDS.
                    if (linkDataSource == "")
                    {
                        linkDataSource = tbl.Properties[JetOleDb_LinkProviderString_PropKey].Value.ToString();
                    }


                    table.Add( new ADOTable(tbl.Name, 
                            tbl.Type, 
                            linkDataSource,
                            cols, 
                            keys ));

                    // Stops as soon as the match count equals the number of requested names. For
                    // example, asking for Orders and Customers ends the scan once both are found.
                    if (tableNames != null && tableNames.Length == table.Count)
                        break;
                }
            }

            // Callers in this class rely on this exception as the "not found" signal.
            if (table.Count == 0)
            {
                throw new InvalidOperationException("The requested table names are not found");
            }

            return table;
        }
       
        /// <summary>
        /// Delegates to the wrapper's SetSequenceSeed for one table and column. A true result is
        /// logged; any exception is logged, printed and rethrown.
        /// </summary>
        private static void FixSequence(WTADOConnectionWrapper connw, string tableName, string colName, bool throwOnMissingTable)
        {
            try
            {
                if (connw.SetSequenceSeed(tableName, colName))
                {
                    log.Info("Sequence seed for {0}.{1} successfully updated", tableName, colName);
                }
            }
            catch (Exception ex)
            {
                log.Error("FixSequence: Error happened when fixing the seed number for {0}.{1}", tableName, colName);
                WTDebug.Exception2Console(ex);

                
                throw ex;
            }
        }

        /// <summary>
        /// Resets the seeds of autoincrement columns for the named tables, only for tables that
        /// have such a column.
        /// </summary>
        public static void FixSequence(WTADOConnectionWrapper connw, string[] tableNames, bool throwOnMissingTable=false)
        {
            WTADOConnectionWrapper connwTable = connw;
            List<ADOTable> tables = null;
            try
            {
                // When no table matches, the method logs and returns quietly; other errors
                // propagate.
                tables = WTADOExtensions.GetTables(connw
                                            , tableNames
                                            , MetaInfo.ColumnProperties | MetaInfo.Keys);
            }
            catch (InvalidOperationException)
            {
                log.Error("FixSequence: No tables with the provided names were found");
                return;
            }

            // The seed is changed where the data lives. When the first returned table is LINK or
            // PASS-THROUGH, a new connection to its LinkDS is opened, Jet or SQL Server by
            // connection type, and used for every table in the list.
            if (tables[0].Type == "LINK" || tables[0].Type == "PASS-THROUGH")
            {
                GenericDataSource targetDbGds = new GenericDataSource(tables[0].LinkDS);
                if (targetDbGds.ConnectionType == ConnectionTypes.MSJet)
                {
                    connwTable = new MSJetADOConnectionWrapper(targetDbGds.Datasource, "");
                }
                else
                {
                    connwTable = new MSSQLADOConnectionWrapper(targetDbGds);
                }
                connwTable.Open();
            }

            try
            {
                foreach (ADOTable tbl in tables)
                {
                    if (tbl.HasAutoincrementColumn)
                    {
                        log.Info("Fixing sequence for {0}", tbl.Name);
                        WTADOExtensions.FixSequence(connwTable, tbl.Name, tbl.AutoincrementColumn.Name, throwOnMissingTable);
                    }
                }
            }
            finally
            {
                // Only a connection opened here is closed; the caller's connection stays as it
                // was.
                if (!ReferenceEquals(connwTable, connw))
                    connwTable.Close();
            }
        }

        /// <summary>
        /// Builds INSERT … SELECT with placeholders {0}=tableFrom, {1}=tableTo and {2}=fields,
        /// formatted once after the optional WHERE is appended. Example: A to B, fields "ID,Name",
        /// primaryField "ID" gives INSERT INTO B (ID,Name) SELECT ID,Name FROM A WHERE ID NOT IN
        /// (SELECT ID FROM B);
        /// </summary>
        public static void TransferTableData(WTADOConnectionWrapper connw, string tableFrom, string tableTo, string customSQL = "",
            string fields = "", string primaryField = "") // values at end of statement
        {
            // Empty fields selects all columns and omits the column list, so rows are inserted by
            // column position.
            if (fields.Length == 0) fields = "*";

            string transferSQL;
            if (customSQL.Length == 0) {
                if (fields == "*") {
                    transferSQL = "INSERT INTO {1} SELECT {2} FROM {0}";
                } else {
                    transferSQL = "INSERT INTO {1} ({2}) SELECT {2} FROM {0}";
                }
                

            } else {
                // customSQL is formatted with the same placeholders, so it may use {0}, {1} and
                // {2}. The whole text goes through string.Format, so it must contain no other
                // braces.
                transferSQL = customSQL;
            }

            if (primaryField.Length > 0)
            {
                // The WHERE clause skips rows whose key already exists in the target, so repeating
                // a transfer adds no duplicates by that field. With customSQL, the clause is
                // appended to it as is.
                transferSQL += string.Format(" WHERE {0} NOT IN (SELECT {0} FROM {1})", primaryField, tableTo);
            }
            connw.ExecuteNonQuery(string.Format(transferSQL + ";", tableFrom, tableTo, fields));
        }

        /// <summary>
        /// Returns the recordset returned by executing a SQL statement.
        /// </summary>
        internal static object GetDataSet(WTADOConnectionWrapper connw, string sql) {
            object recordsAffected;
            // Runs the statement with adAsyncFetchNonBlocking and returns the ADODB Recordset as
            // object; the affected count is discarded.
            ADODB.Recordset r = connw.Connection.Execute(sql, out recordsAffected, (int)ExecuteOptionEnum.adAsyncFetchNonBlocking);
            return r;
        }

        /// <summary>
        /// Returns first cell of results of data returned by executing a SQL statement.
        /// </summary>
        internal static object ExecuteScalar(WTADOConnectionWrapper connw, string sql) {
            object recordsAffected;
            ADODB.Recordset r = connw.Connection.Execute(sql, out recordsAffected, (int)ExecuteOptionEnum.adAsyncFetchNonBlocking);
            // An empty result, seen as EOF before any read, raises WTRecordNotFoundException.
            // Otherwise the first field of the first row is returned.
            if (r.EOF) throw new WTRecordNotFoundException("Error! No records found");
            return r.Fields[0].Value;
        }

        /// <summary>
        /// Executes a SQL statement that will not return any rows (INSERT INTO, UPDATE, DELETE)
        /// </summary>
        /// <param name="connw">WTADOConnection wrapper</param>
        /// <param name="sql">SQL statement</param>
        /// <param name="useTransaction">Perform query in a transaction</param>
        /// <returns>Number of affected rows</returns>
        internal static Int32 ExecuteNonQuery(WTADOConnectionWrapper connw, string sql, bool useTransaction = false) {
            log.Debug("Executing command '{0}'\n", sql);
            object recordsAffected;

            // MS Access has some issue with INSERT queries when they include the ID column with IDENTITY_INSERT: 
            // the Command reports a general error and does not even insert anything.
            // Solution is to retry it once after re-opening the connection
            try
            {
                if (useTransaction) connw.Connection.BeginTrans();
                connw.Connection.Execute(sql, out recordsAffected, (int)ExecuteOptionEnum.adExecuteNoRecords);
                if (useTransaction) connw.Connection.CommitTrans();

            }
            catch (Exception exc)
            {
                // When a transaction was started, the failed statement is rolled back; an
                // InvalidOperationException from the rollback is ignored.
                if (useTransaction)
                {
                    try
                    {
                        connw.Connection.RollbackTrans();
                    }
                    catch (InvalidOperationException)
                    {
                        
                    }
                }

                log.Debug("An error while executing non-query has occured: {0}", exc.Message);
                log.Debug("Looks like Access' IDENTITY_INSERT bug, re-opening the connection and performing one more attempt");

                // The retry reopens the connection and runs the statement once more without a
                // transaction. If that attempt also fails, its exception reaches the caller.
                connw.Close();
                connw.Open();

                connw.Connection.Execute(sql, out recordsAffected, (int)ExecuteOptionEnum.adExecuteNoRecords);
            }
            log.Debug("Query affected {0} records", recordsAffected, 0);
            // recordsAffected comes from whichever attempt succeeded and is converted to Int32.
            return Convert.ToInt32(recordsAffected);
        }
    }
}
