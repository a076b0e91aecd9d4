/*
 * Builds SQL text for tools, tool duplos, parts, stock accounts, locations, jobs and NC objects.
 * Shared SQL lives in this abstract base, and the two dialect subclasses supply the
 * database-specific pieces through abstract members. GetInstance keeps one shared instance per
 * process and returns the subclass that matches the given data provider. Many builders return text
 * that still holds a literal {0} (or {0} and {1}) slot, for a later string.Format by the caller to
 * fill with a filter, an ordering or a user id. Named parameters such as @PlaceId, @LocationId and
 * @AppUserId must be bound by whoever runs the query.
 */
using System;
using System.ComponentModel.Design;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace GalviDex.Base
{
	/// <summary>
	/// Base class for the dialect query builders. Only subclasses can be created, because the
	/// constructor is protected, and callers normally get one through GetInstance.
	/// </summary>
	public abstract class WTGenericQueryProvider: IQueryProvider
	{

		/// <summary>
		/// Join fragment that adds a DuplosUsed column holding the count of ToolDuplos rows per
		/// tool. Because of the LEFT JOIN, a tool with no duplos still gets one row with a count of
		/// 0. The same text is also written out in full inside S_ToolsByMatClassAndRCState and
		/// S_ToolsByRCState.
		/// </summary>
		public const string DuplosUsedSelect = " INNER JOIN      (SELECT Tools.Nr AS Nr, COUNT(ToolDuplos.Id) AS DuplosUsed       FROM Tools LEFT JOIN ToolDuplos ON Tools.Nr=ToolDuplos.ToolNr       GROUP BY Tools.Nr) AS d  ON d.Nr=Tools.Nr";
		#region Private Fields

		/// <summary>
		/// Shared across all callers. GetInstance replaces it only when the requested dialect
		/// differs from the current one.
		/// </summary>
		private static WTGenericQueryProvider instance;

		#endregion

		#region Protected or abstract or virtual Fields
		/// <summary>
		/// Set only by the object initializer in GetInstance. S_BuildMaxSizeByTypeSQLString uses it
		/// to look up column names.
		/// </summary>
		protected WTDataProvider wtdp;
		/// <summary>
		/// Per-column size expression. It is a format string whose {0} is replaced by one column
		/// name.
		/// </summary>
		protected abstract string S_BuildBLOBSizeSQLString_token_tpl { get; }
		/// <summary>
		/// Dialect subclasses implement these members. The protected *_Query helpers further down
		/// take the database-specific expression as an argument and wrap it in the shared SQL.
		/// </summary>
		public abstract string S_PartListQuery(long toolNr);
		abstract protected string ValueIfNull(string field, object value);
		abstract protected string toolSizeQPart();
		public abstract string S_NCOFMultiUse(string fullFileName);
		public abstract string S_LocationsTreeView();
		abstract protected string S_NCObjectsFilesList(int AppUserId, int NCFolderNr, string excludeRC, string includeExcludeNCOTs, int? IntServerType = null, int? NotNCOFNr = null);

		public abstract string S_NCGetObjectType();
		public abstract string S_FindJob();
		public abstract string S_FindJobMaster();
		public abstract string S_ToolDuplosUsage();
		public abstract string S_ToolDuplosUsageForNCFolder();
		abstract protected string S_NCMachines_DBMSpecific { get; }
		abstract protected string S_NCObjectTypes_DBMSpecific { get; }
		abstract protected string S_NetCalc_CheckStock_DBMSpecific { get; }
		public abstract string S_LastGenericWSIndex(string NewGenericNamePrefix);
		abstract protected string S_Random_DBMSpecific(string keyName);
		public abstract string S_Job_Duplos { get; }
		public abstract string U_ToolDuplosMeasured();
		public abstract string U_ToolDuplosLastUsed();

		#endregion

		#region Static or constructors, factory, destructors

		/// <summary>
		/// Picks the dialect by the runtime type of the provider. An existing instance of the
		/// matching dialect is returned as is and keeps the wtdp it was first built with. Switching
		/// to the other provider type builds a new instance and overwrites the shared field. Any
		/// other provider type raises a WTException.
		/// </summary>
		public static WTGenericQueryProvider GetInstance(WTDataProvider forWTDP)
		{
			if (forWTDP is WTMSSQLDataProvider)
			{
				if (instance == null || !(instance is WTMSSQLDialectQueryProvider))
				{
					instance = new WTMSSQLDialectQueryProvider { wtdp = forWTDP };
				}
			}
			else if (forWTDP is WTOleDbDataProvider)
			{
				if (instance == null || !(instance is WTOleDbDialectQueryProvider))
				{
					instance = new WTOleDbDialectQueryProvider { wtdp = forWTDP };
				}
			}
			else
			{
				throw new WTException("Usage of WTDataProvider without existing QueryProvider detected!");
			}
			return instance;
		}

		protected WTGenericQueryProvider() { }

		#endregion

		#region Public or abstract or virtual methods

		/// <summary>
		/// Produces one row per part with UDisp greater than 0, where UDisp differs from the
		/// dialect expression iifQueryPart. The joined subquery nets each part's movements on
		/// stockAccountNr: Value of rows with AccountNrFrom counts as OutStock, Value of rows with
		/// AccountNrTo counts as InStock, and StockDiff is In minus Out. Parts without actions keep
		/// NULL in those columns because of the LEFT JOIN. insertIntoStock is UDisp minus
		/// iifQueryPart.
		/// </summary>
		protected string S_StockUpdaterTable_Query(string iifQueryPart, int stockAccountNr)
		{
			return string.Format
			(
				"SELECT ID, UDisp, StockDiff, InStock, OutStock, UDisp - ({0}) as insertIntoStock FROM Parts Left Join"
				+ " ("
				+ " SELECT DiffTable.PartID, Sum(DiffTable.toStock) - Sum(DiffTable.fromStock) AS StockDiff, Sum(DiffTable.fromStock) AS OutStock, Sum(DiffTable.toStock) AS InStock"
				+ " From"
				+ " ("
				+ "  SELECT Nr, PartID, Value as fromStock, 0 as toStock FROM Actions WHERE AccountNrFrom = {1}"
				+ "  Union"
				+ "  SELECT Nr,  PartID, 0 as fromStock, Value as toStock FROM Actions WHERE AccountNrTo = {1}"
				+ " ) AS DiffTable GROUP BY DiffTable.PartID"
				+ " ) AS SummedDiffTable"
				+ " ON Parts.ID = SummedDiffTable.PartID"
				+ " Where (UDisp > 0) AND (UDisp <> ({0}))",
				iifQueryPart, stockAccountNr
			);
		}
		/// <summary>
		/// The tool number is an int, so formatting it straight into the text can only produce
		/// digits.
		/// </summary>
		public string S_AllCutDataForTool(int toolNr)
		{
			return string.Format
			(
				"SELECT Nr FROM CutData WHERE CutData.ToolNr = {0}",
				toolNr
			);
		}

		/// <summary>
		/// Returns SQL for the largest summed size of one row across the matching columns. The
		/// first Format passes "{0}" as its own argument, so the template keeps a {0} slot for the
		/// sum. Example: columns A and B of table Tools give "SELECT MAX(a+b) AS MaxLen FROM
		/// Tools;", where a and b are A and B run through the token template. With no matching
		/// columns the joined sum is empty text.
		/// </summary>
		public string S_BuildMaxSizeByTypeSQLString(string tableName, Func<DataColumn, bool> dataColumnCriteria)
		{
			string sql_tpl = string.Format("SELECT MAX({0}) AS MaxLen FROM {1};", "{0}", tableName);
			var columnNames = wtdp.GetColumnsByType(tableName, dataColumnCriteria);
			string[] singleColSizes = new string[columnNames.Count];
			for (int i = 0; i < columnNames.Count; i++)
			{
				singleColSizes[i] = string.Format(S_BuildBLOBSizeSQLString_token_tpl, columnNames[i]);
			}
			string sumSizes = string.Join("+", singleColSizes);
			return string.Format(sql_tpl, sumSizes);
		}

		/// <summary>
		/// Table joins below leave RCState NULL for items that have no revision rows. Every RCState
		/// column in this class is built from this dialect expression on field RCState with value
		/// 1.
		/// </summary>
		public string RCStateQPart()
		{
			return ValueIfNull("RCState", 1);
		}

		/// <summary>
		/// Reads a field or property of this instance by name through reflection and converts it to
		/// a string. A WTItemNotFoundException becomes a WTDataException that names this type and
		/// the query. Other exceptions pass through unchanged.
		/// </summary>
		public string GetQueryByPropertyName(string propName)
		{
			try
			{
				return Convert.ToString(Reflection.GetFieldOrPropertyValueByName(this, propName));
			}
			catch (WTItemNotFoundException)
			{
				throw new WTDataException("{0} hasn't found the requested query '{1}'", GetType().Name, propName);
			}
		}

		/// <summary>
		/// Lists every part with its owner, site and cut data, taking RCState from the row in
		/// RCParts with the highest Revision for that part. DSum, AccountNr and State are constants
		/// (0, 1, 1), not account data. The "{0}" is appended after Format runs, so it survives as
		/// a slot after the last join.
		/// </summary>
		public string S_PartsOfGroupByRCAndAllAccounts()
		{
			return string.Format
			(
				"SELECT Parts.ID as ID, {0} as RCState, 0 as DSum, KeyWord, Descript, "
					+ "Design, Sort, Adapt, Rem1, Rem2, Parts.MID, OwnerNr, Preferred, UClass, "
					+ "GroupID, 1 as AccountNr, 1 as State, Owner.OName as OName, DMC, CLength, "
					+ "CRadius, CMainArc, Length, ZConflict, CRadius, UNr, Parts.UID FROM "
					+ "(Owner INNER JOIN (SiteParts RIGHT JOIN (Parts LEFT OUTER JOIN "
					+ "( SELECT ID, PartID, Revision, ChangeToState AS RCState FROM RCParts, "
					+ "(SELECT PartID AS pid, MAX(Revision) AS maxrevision FROM RCParts "
					+ "GROUP BY PartID) as maxrevst WHERE RCParts.PartID=pid AND Revision=maxrevision) "
					+ "AS revparts ON Parts.ID=revparts.PartID) ON SiteParts.PartID=Parts.ID) "
					+ "ON Parts.OwnerNr=Owner.Nr ) LEFT JOIN CutData ON CutData.PartID = Parts.ID",
				RCStateQPart()
			)
			+ "{0}";
		}

		/// <summary>
		/// Keeps only parts that have a positive SUM(Debit) over Actions with State 2 booked to an
		/// account whose AccountTypeNr is not 1. The result has one row per part and account. The
		/// SQL is split: the formatted head ends inside the nested joins, and the appended tail
		/// closes them. The tail is not formatted, so its {0} before ORDER BY stays a slot.
		/// </summary>
		public string S_PartsOfGroupByRCAndNotOnStock()
		{
			return string.Format
			(
				"SELECT Parts.ID as ID, {0} as RCState, KeyWord, Descript, "
					+ "Design, Sort, Adapt, Rem1, Rem2, Parts.MID, Parts.UID, OwnerNr, Preferred, "
					+ "UClass, GroupID, AccountParts.AccountNr, Owner.OName as OName, DMC, CLength, "
					+ "CRadius, CMainArc, Length, ZConflict, CRadius, UNr FROM "
					+ "(Owner "
					+ "INNER JOIN "
					+ "(SiteParts "
					+ "RIGHT JOIN "
					+ "((Parts "
					+ "LEFT OUTER JOIN  "
					+ "(" +
					"        SELECT ID, PartID, Revision, ChangeToState as RCState " +
					"		    FROM RCParts, (SELECT PartID AS pid, MAX(Revision) AS maxrevision FROM RCParts GROUP BY PartID) as maxrevst " +
					"		    WHERE RCParts.PartID=pid AND Revision=maxrevision " +
					"	    ) " +
					"AS revparts " +
					"        ON Parts.ID=revparts.PartID) " +
					"INNER JOIN " +
					"(SELECT Parts.ID AS PartID, " +
					"               AccountNrTo AS AccountNr, " +
					"               SUM(Debit) AS AmountOnAccount " +
					"        FROM   (Parts " +
					"                INNER JOIN Actions " +
					"                  ON Actions.PartID = Parts.ID) " +
					"               INNER JOIN Accounts " +
					"                 ON Accounts.Nr = Actions.AccountNrTo " +
					"        WHERE  Accounts.AccountTypeNr <> 1 " +
					"               AND Actions.State = 2 " +
					"         Group  BY Parts.ID, " +
					"                  AccountNrTo " +
					"        HAVING SUM(Debit) > 0) AS AccountParts" +
					" " +
					"      ON Parts.ID = AccountParts.PartID ) " +
					"",
				RCStateQPart()
			)
			+ "ON SiteParts.PartID=Parts.ID) ON Parts.OwnerNr=Owner.Nr) LEFT JOIN CutData ON CutData.PartID = Parts.ID{0} ORDER BY KeyWord, Descript, Design, Parts.ID";
		}

		/// <summary>
		/// Like the previous builder, but for accounts whose AccountTypeNr is 1. Each part's
		/// balance is net Value: movements into the account count positive and movements out count
		/// negative, combined with UNION ALL so equal amounts are not merged. Only part and account
		/// pairs with a balance above 0 remain. Example: 5 moved in and 2 moved out gives 3, so the
		/// row is kept.
		/// </summary>
		public string S_PartsOfGroupByRCAndOnStock()
		{
			return string.Format
			(
				"SELECT Parts.ID as ID, {0} as RCState, KeyWord, Descript, "
					+ "Design, Sort, Adapt, Rem1, Rem2, Parts.MID, Parts.UID, OwnerNr, Preferred, "
					+ "UClass, GroupID, Owner.OName as OName, AccountParts.AccountNr, DMC, CLength, "
					+ "CRadius, CMainArc, Length, ZConflict, CRadius, UNr FROM "
					+ "(Owner "
					+ "INNER JOIN "
					+ "(SiteParts "
					+ "RIGHT JOIN "
					+ "((Parts "
					+ "LEFT OUTER JOIN  "
					+ "(" +
					"        SELECT ID, PartID, Revision, ChangeToState as RCState " +
					"		    FROM RCParts, (SELECT PartID AS tnr, MAX(Revision) AS maxrevision FROM RCParts GROUP BY PartID) as maxrevst " +
					"		    WHERE RCParts.PartID=tnr AND Revision=maxrevision " +
					"	    ) " +
					"AS revparts " +
					"        ON Parts.ID=revparts.PartID) " +
					"INNER JOIN " +
					"(SELECT PartID," +
					"               AccountNr," +
					"               SUM(PosNegVal) AS AmountOnAccount " +
					"        FROM   (SELECT PartID," +
					"                       AccountNrTo AS AccountNr, " +
					"                       Value       AS PosNegVal " +
					"                FROM   Actions " +
					"                       INNER JOIN Accounts " +
					"                         ON Accounts.Nr = Actions.AccountNrTo " +
					"                WHERE  Accounts.AccountTypeNr = 1 " +
					"                UNION ALL " +
					"                SELECT PartID," +
					"                       AccountNrFrom AS AccountNr, " +
					"                       Value * -1    AS PosNegVal " +
					"                FROM   Actions " +
					"                       INNER JOIN Accounts " +
					"                         ON Accounts.Nr = Actions.AccountNrFrom " +
					"                WHERE  Accounts.AccountTypeNr = 1) AS UnionQuery " +
					"        GROUP  BY PartID, " +
					"                  AccountNr " +
					"        HAVING Sum(PosNegVal) > 0) AS AccountParts" +
					" " +
					"      ON Parts.ID = AccountParts.PartID ) " +
					"",
				RCStateQPart()
			)
			+ "ON SiteParts.PartID=Parts.ID) ON Parts.OwnerNr=Owner.Nr) LEFT JOIN CutData ON CutData.PartID = Parts.ID{0} ORDER BY KeyWord, Descript, Design, Parts.ID";
		}

		/// <summary>
		/// The INNER JOIN on CutData keeps only tools that have cut data. DISTINCT collapses the
		/// repeat rows produced by a tool with several CutData rows. RCState comes from the RCTools
		/// row with the highest Revision per tool, and DuplosUsed is the per-tool duplo count. Only
		/// the middle piece passes through Format, so the trailing {0} is a literal slot.
		/// </summary>
		public string S_ToolsByMatClassAndRCState()
		{
			return
			  "SELECT DISTINCT Tools.Nr as ID, Tools.Nr, Tools.DMC AS DMC, CLength, CRadius, CArc, CMainArc, LColl, Length, Descript, Design, OldName, Sort, ClassNr, MachineNr, "
			+ string.Format("Preferred, KeyWord, [T-Number] AS TNo, {0} AS RCState, DuplosUsed ", RCStateQPart())
			+ "FROM ((Tools LEFT JOIN"
			+ "      (SELECT RCTools.ToolsNr, RCTools.ChangeToState AS RCState"
			+ "      FROM "
			+ "           (SELECT ToolsNr, Max(RCTools.Revision) AS MaxRCTRev FROM RCTools GROUP BY ToolsNr) AS RCMaxRevTable"
			+ "           INNER JOIN RCTools ON RCTools.ToolsNr = RCMaxRevTable.ToolsNr AND RCTools.Revision = RCMaxRevTable.MaxRCTRev) AS RCToolTable"
			+ "           ON Tools.Nr = RCToolTable.ToolsNr)"
			+ "      INNER JOIN CutData ON CutData.ToolNr=Tools.Nr) "
			+ " INNER JOIN"
			+ "     (SELECT Tools.Nr AS Nr, COUNT(ToolDuplos.Id) AS DuplosUsed"
			+ "       FROM Tools LEFT JOIN ToolDuplos ON Tools.Nr=ToolDuplos.ToolNr"
			+ "       GROUP BY Tools.Nr) AS d "
			+ " ON d.Nr=Tools.Nr"
			+ " {0}";
		}

		/// <summary>
		/// Same columns and revision logic as S_ToolsByMatClassAndRCState, but without the CutData
		/// join, so tools without cut data are listed too.
		/// </summary>
		public string S_ToolsByRCState()
		{
			return string.Format("SELECT DISTINCT Tools.Nr as ID, Tools.Nr, Tools.DMC AS DMC, CLength, CRadius, CArc, CMainArc, LColl, Length, Descript, Design, OldName, Sort, ClassNr, MachineNr, Preferred, KeyWord, [T-Number] AS TNo, {0} AS RCState, DuplosUsed ", RCStateQPart())
				+ "FROM (Tools LEFT JOIN (SELECT RCTools.ToolsNr, RCTools.ChangeToState AS RCState "
				+ "FROM(SELECT ToolsNr, Max(RCTools.Revision) AS MaxRCTRev FROM RCTools GROUP BY ToolsNr)"
				+ " AS RCMaxRevTable INNER JOIN RCTools ON RCTools.ToolsNr = RCMaxRevTable.ToolsNr"
				+ " AND RCTools.Revision = RCMaxRevTable.MaxRCTRev) AS RCToolTable ON Tools.Nr = RCToolTable.ToolsNr) "
				+ " INNER JOIN"
				+ "     (SELECT Tools.Nr AS Nr, COUNT(ToolDuplos.Id) AS DuplosUsed"
				+ "       FROM Tools LEFT JOIN ToolDuplos ON Tools.Nr=ToolDuplos.ToolNr"
				+ "       GROUP BY Tools.Nr) AS d "
				+ " ON d.Nr=Tools.Nr"
				+ " {0}";
		}

		public string S_DuploOccupiesPlace()
		{
			return
				  string.Format
				  (
					  "SELECT " +
					  "LocationPlaces.ID, " +
					  "LocationPlaces.Dim1, " +
					  "LocationPlaces.Dim2, " +
					  "LocationPlaces.Dim3, " +
					  "{0} AS TSize, " +
					  "LocationPlaces.LocationId, " +
					  "LocationPlacesWhere.Dim1 AS lpwD1, " +
					  "LocationPlacesWhere.Dim2 AS lpwD2, " +
					  "LocationPlacesWhere.Dim3 AS lpwD3, " +
					  "ToolDuplos.Id AS DuploId FROM " +
					  "((LocationPlaces INNER JOIN LocationPlaces AS LocationPlacesWhere ON LocationPlaces.LocationId = LocationPlacesWhere.LocationId) " +
					  "LEFT JOIN ToolDuplos ON ToolDuplos.CurPlace = LocationPlaces.ID) " +
					  "LEFT JOIN Tools ON Tools.Nr = ToolDuplos.ToolNr " +
					  "WHERE LocationPlacesWhere.Id = @PlaceId " +
					  "ORDER BY " +
					  "LocationPlaces.Dim1, " +
					  "LocationPlaces.Dim2, " +
					  "LocationPlaces.Dim3;",
					  toolSizeQPart()
				  );
		}

		/// <summary>
		/// Splits the path into its name parts. For example, C:\nc\part.mpf gives FileName
		/// "part.mpf", name "part" and extension ".mpf" (GetExtension keeps the dot). A row matches
		/// on the full name, or on the bare name when the dialect expression iifQueryPart equals
		/// the extension. The INNER JOINs keep only files whose object type has an NCMachinePath
		/// entry for the machine of the file's folder.
		/// </summary>
		protected string S_NCOFMultiUse_Query(string fullFileName, string iifQueryPart)
		{
			return string.Format
			(
				"SELECT NCObjectsFiles.* FROM "
				+ "(((NCObjectsFiles INNER JOIN NCObjectTypes ON NCObjectTypes.Nr = NCObjectsFiles.NCObjectTypeNr) "
				+ "INNER JOIN NCFolders ON NCFolders.Nr = NCObjectsFiles.NCFolderNr) "
				+ "INNER JOIN NCMachinePath ON NCMachinePath.NCObjectTypeNr = NCObjectTypes.Nr "
				+ "AND NCMachinePath.NCMachineNr = NCFolders.NCMachineNr) "
				+ "WHERE FileName = '{0}' OR (FileName = '{1}' AND {3} = '{2}')",
				SqlQuote(System.IO.Path.GetFileName(fullFileName)),
				SqlQuote(System.IO.Path.GetFileNameWithoutExtension(fullFileName)),
				SqlQuote(System.IO.Path.GetExtension(fullFileName)),
				iifQueryPart
			);
		}

		/// <summary>
		/// Doubles each single quote, so O'Neil becomes O''Neil inside the quoted literal. A null
		/// value stays null, and string.Format writes that as empty text.
		/// </summary>
		private static string SqlQuote(string value)
		{
			return value?.Replace("'", "''");
		}

		/// <summary>
		/// The dialect expression becomes the UpLocId column. Rows are sorted by Name first, then
		/// by UpLocationId and LocationId.
		/// </summary>
		protected string S_LocationsTreeView_Query(string iifQueryPart)
		{
			return string.Format("SELECT LocationId, Name, {0} AS UpLocId, LocationTypeId ", iifQueryPart)
				+ "FROM Locations ORDER BY Name, UpLocationId, LocationId";
		}

		public string S_HasSpaceLeft()
		{
			return string.Format
			(
				"SELECT LocationTypeId, RealPlaces, Overload, Sum({0}) AS TotalToolSize ",
				toolSizeQPart()
			)
			+ "FROM (Locations LEFT JOIN ToolDuplos ON Locations.LocationId = ToolDuplos.CurLoc) "
			+ "LEFT JOIN Tools ON ToolDuplos.ToolNr = Tools.Nr WHERE LocationId = @LocationId "
			+ "GROUP BY LocationTypeId, RealPlaces, Overload;";
		}

		/// <summary>
		/// Counts JobDuplos rows per duplo, so a duplo in no job shows 0. The size expression
		/// appears in both SELECT and GROUP BY because it is not aggregated. The middle "{0}" is
		/// plain concatenation, left as a slot between FROM and GROUP BY.
		/// </summary>
		public string S_FindToolDuplo()
		{
			return string.Format(
					"SELECT ToolDuplos.Id, " +
					"ToolDuplos.ToolNr, " +
					"ToolDuplos.DuploNr, " +
					"ToolDuplos.T, " +
					"Tools.Descript, " +
					"CurLocations.Name AS CurLocation, " +
					"LocationPlaces.Name AS CurPlace, " +
					"{0} AS TSize, " +
					"ToolDuplos.ToolLife, " +
					"COUNT(JobDuplos.JobId) AS UsedInJobs ",
					this.toolSizeQPart())
				+ "FROM (LocationPlaces RIGHT JOIN (Locations AS PrevLocations RIGHT JOIN (Tools RIGHT JOIN (ToolDuplos LEFT JOIN JobDuplos ON ToolDuplos.Id = JobDuplos.DuploId) ON Tools.Nr = ToolDuplos.ToolNr) ON PrevLocations.LocationId = ToolDuplos.PrevLoc) ON LocationPlaces.Id = ToolDuplos.CurPlace) LEFT JOIN Locations AS CurLocations ON ToolDuplos.CurLoc = CurLocations.LocationId "
				+ "{0} "
				+ string.Format(
					"GROUP BY ToolDuplos.Id, ToolDuplos.ToolNr, ToolDuplos.DuploNr, ToolDuplos.T, Tools.Descript, CurLocations.Name, LocationPlaces.Name, {0}, ToolDuplos.ToolLife ",
					this.toolSizeQPart())
				+ " ORDER BY ToolDuplos.ToolNr, ToolDuplos.DuploNr;";
		}

		/// <summary>
		/// Turns the four state flags and the object type list into condition fragments, then lets
		/// the dialect assemble the file list.
		/// </summary>
		public string S_NCFFilePanel(int AppUserId, int NCFolderNr, bool exRCE, bool exRCR, bool exRCL, bool exRCA, string[] ncotNbrs, bool includeNCOTs)
		{
			return S_NCObjectsFilesList(AppUserId, NCFolderNr, excludeRC(exRCE, exRCR, exRCL, exRCA), includeExcludeNCOTs(ncotNbrs, includeNCOTs));
		}

		/// <summary>
		/// Same as S_NCFFilePanel, but also passes the internal server type and a file number to
		/// the dialect builder.
		/// </summary>
		public string S_NCFFileSelect(int AppUserId, int NCFolderNr, bool exRCE, bool exRCR, bool exRCL, bool exRCA, string[] ncotNbrs, bool includeNCOTs, int IntServerType, int NotNCOFNr)
		{
			return S_NCObjectsFilesList(AppUserId, NCFolderNr, excludeRC(exRCE, exRCR, exRCL, exRCA), includeExcludeNCOTs(ncotNbrs, includeNCOTs), IntServerType, NotNCOFNr);
		}

		/// <summary>
		/// Each set flag adds one exclusion. For example, exRCE and exRCL set give " AND RCState
		/// &lt;&gt; 1 AND RCState &lt;&gt; 3", and no flags give "".
		/// </summary>
		private string excludeRC(bool exRCE, bool exRCR, bool exRCL, bool exRCA)
		{
			return (exRCE ? " AND RCState <> 1" : "")
			+ (exRCR ? " AND RCState <> 2" : "")
			+ (exRCL ? " AND RCState <> 3" : "")
			+ (exRCA ? " AND RCState <> 4" : "");
		}

		/// <summary>
		/// Builds an object type condition whose {0} stays a literal token for the column. A null
		/// list adds nothing. An empty list adds nothing when excluding, and " AND 0 = 1" when
		/// including, so no row can match. For example, ["3","7"] gives " AND ({0} = 3 OR {0} = 7)
		/// " when including and " AND ({0} &lt;&gt; 3 AND {0} &lt;&gt; 7) " when excluding.
		/// </summary>
		private string includeExcludeNCOTs(string[] ncotNbrs, bool include)
		{
			if (ncotNbrs == null)
			{
				return "";
			}
			if (ncotNbrs.Count() == 0)
			{
				if (!include)
				{
					return "";
				}
				else
				{
					return " AND 0 = 1";
				}
			}
			string incl1 = " AND ({0}";
			if (include)
			{
				incl1 += " = " + string.Join(" OR {0} = ", ncotNbrs);
			}
			else
			{
				incl1 += " <> " + string.Join(" AND {0} <> ", ncotNbrs);
			}
			return incl1 + ") ";
		}

		protected string S_NCGetObjectType_Query(string iifQueryPart)
		{
			return string.Format
			(
				"SELECT NCObjectTypes.Nr, NCObjectTypes.Caption, NCMachinePath.TemplateName FROM \t" +
				"((((NCObjectTypes " +
				"\t\t   INNER JOIN NCObjectTypeVerbs " +
				"\t\t     ON NCObjectTypes.Nr = NCObjectTypeVerbs.NCObjectTypeNr)  " +
				"         INNER JOIN NCRoleObjectTypes " +
				"           ON NCObjectTypes.Nr = NCRoleObjectTypes.NCObjectTypeNr) " +
				"\t\t  INNER JOIN " +
				"\tNCRoleObjectTypeVerbs " +
				"\t\t    ON NCObjectTypeVerbs.Nr = NCRoleObjectTypeVerbs.NCObjectTypeVerbNr) " +
				"\t\t INNER JOIN AppUserRoleLinks " +
				"\t\t   ON AppUserRoleLinks.UserRoleId = NCRoleObjectTypeVerbs.UserRoleId) " +
				"\t\tINNER JOIN NCMachinePath " +
				"\t\t  ON NCMachinePath.NCObjectTypeNr = NCObjectTypes.Nr WHERE " +
				"\tAppUserRoleLinks.AppUserId = @AppUserId " +
				"\t\tAND NCObjectTypeVerbs.NCObjectVerbNr = @VerbNr " +
				"\t\tAND NCMachinePath.NCMachineNr = @MachineNr " +
				"\t\tAND  {0}" +
				"GROUP BY NCObjectTypes.Nr, NCObjectTypes.Caption, NCMachinePath.TemplateName ORDER BY NCObjectTypes.Caption, NCObjectTypes.Nr ",
				iifQueryPart
			);
		}

		/// <summary>
		/// The dialect expression fills one column of the SELECT list. The last Format passes "{0}"
		/// as its argument, which leaves a slot after the NCFolders join.
		/// </summary>
		protected string S_FindJob_Query(string dbmsSpecific)
		{
			return string.Format(
					"SELECT Jobs.Id, OrderNo, ToolLists.Ident, ToolLists.Descript, NCFolders.Name AS NCFolderName, {0}, EndDate, PrepDate, Locations.Name AS MLocation ",
					dbmsSpecific)
				+ "FROM (((Jobs "
				+ "LEFT JOIN Locations ON Jobs.MLocationId = Locations.LocationId) "
				+ "LEFT JOIN JobMaster ON JobMaster.Id = Locations.JobMasterId) "
				+ "LEFT JOIN ToolLists ON Jobs.ToolListNr = ToolLists.Nr) "
				+ string.Format("LEFT JOIN NCFolders ON Jobs.NCFolderNr = NCFolders.Nr{0}", "{0}");
		}

		/// <summary>
		/// For example, a dialect expression X gives "SELECT Id, Name, X, ToolListReport FROM
		/// JobMaster{0}".
		/// </summary>
		protected string S_FindJobMaster_Query(string dbmsSpecific)
		{
			return string.Format("SELECT Id, Name, {0}, ToolListReport FROM JobMaster{1}", dbmsSpecific, "{0}");
		}

		/// <summary>
		/// Column list shared by both duplo usage queries, with the dialect expression supplying
		/// Status.
		/// </summary>
		private string ToolDuplosUsage_CommonFields(string dbmsSpecific)
		{
			return string.Format(
				"Jobs.Id AS Id, " +
				"Jobs.OrderNo AS OrderNo, " +
				"{0} AS Status, " +
				"ToolLists.Ident AS Ident, " +
				"Jobs.EndDate AS EndDate, " +
				"Jobs.Qty AS Qty, " +
				"JobMaster.JobType AS JobType, " +
				"Locations.Name AS LocationName",
				dbmsSpecific);
		}

		/// <summary>
		/// The nested INNER JOINs return one row per JobDuplos entry. A job appears only if its
		/// duplo, tool list, location and job master rows all exist.
		/// </summary>
		protected string S_ToolDuplosUsage_Query(string dbmsSpecific)
		{
			return string.Format("SELECT {0}, JobDuplos.Id AS JobDuplosId, JobDuplos.How As How ", ToolDuplosUsage_CommonFields(dbmsSpecific))
			+ "FROM JobMaster INNER JOIN (Locations INNER JOIN (ToolLists INNER JOIN (ToolDuplos INNER JOIN (Jobs INNER JOIN JobDuplos "
			+ "ON Jobs.Id = JobDuplos.JobId) ON ToolDuplos.Id = JobDuplos.DuploId) "
			+ string.Format("ON ToolLists.Nr = Jobs.ToolListNr) ON Locations.LocationId = Jobs.MLocationId) ON JobMaster.Id = Locations.JobMasterId {0}", "{0}");
		}

		/// <summary>
		/// Only Jobs to NCFolders is an INNER JOIN. Jobs with no location, job master or tool list
		/// still appear, with NULL in those columns.
		/// </summary>
		protected string S_ToolDuplosUsageForNCFolder_Query(string dbmsSpecific)
		{
			return string.Format("SELECT {0} ", ToolDuplosUsage_CommonFields(dbmsSpecific))
				 + "FROM (((Jobs INNER JOIN NCFolders ON Jobs.NCFolderNr = NCFolders.Nr) LEFT JOIN Locations ON Locations.LocationId = Jobs.MLocationId) LEFT JOIN JobMaster "
				+ string.Format("ON Locations.JobMasterId =  JobMaster.Id) LEFT JOIN ToolLists ON ToolLists.Nr = Jobs.ToolListNr {0}", "{0}");
		}

		/// <summary>
		/// Sort keys put each sub-path right after its parent: a top path with Pos 2 gets 200, and
		/// its sub-path with Pos 5 gets 205, before the next top path at 300. Sub-paths under a
		/// parent named 'Local' are listed only for the given workstation. UNION also drops
		/// duplicate rows.
		/// </summary>
		public string S_DataPaths(int WorkstationId)
		{
			return string.Format(
					"SELECT Nr, DPName, IsDataPath, DisplayName, DataPath, DataPath AS OrgPath "
					+ "FROM ( SELECT Nr, Pos * 100 AS DPPos, "
					+ "DPName, IsDataPath, DisplayName, DataPath FROM DataPaths WHERE UpNr IS NULL UNION "
					+ "SELECT SubDP.Nr AS Nr, "
					+ "UpDP.Pos * 100 + SubDP.Pos AS DPPos, "
					+ "SubDP.DPName, "
					+ "SubDP.IsDataPath, "
					+ "SubDP.DisplayName, "
					+ "SubDP.DataPath "
					+ "FROM DataPaths AS SubDP "
					+ "INNER JOIN DataPaths AS UpDP ON SubDP.UpNr = UpDP.Nr "
					+ "WHERE UpDp.DPName <> 'Local' OR SubDP.WorkstationId = {0} "
					+ ") AS DPSubQuery ORDER BY DPPos ",
					WorkstationId);
		}

		public string S_ExpertSelectForm()
		{
			return "SELECT * FROM Owner WHERE (Owner.Expert <> 0) ORDER BY Owner.Nr";
		}
		
		/// <summary>
		/// Passing "{0}" for {1} keeps the user id as a slot. The subquery gathers every machine
		/// reachable through any role of that user, and grouping lists each machine once.
		/// </summary>
		public string S_NCMachines()
		{
			return
				string.Format
				(
					"SELECT NCMachines.Nr, {0} AS MachineName "
						+ "FROM "
						+ "NCMachines "
						+ "INNER JOIN "
						+ "(SELECT NCRoleMachines.NCMachineNr FROM (AppUserRoles INNER JOIN "
						+ "NCRoleMachines ON AppUserRoles.UserRoleId = NCRoleMachines.UserRoleId) "
						+ "INNER JOIN AppUserRoleLinks ON AppUserRoles.UserRoleId = AppUserRoleLinks.UserRoleId "
						+ "WHERE (((AppUserRoleLinks.AppUserId)={1})) GROUP BY NCRoleMachines.NCMachineNr) AS AppUserMachines "
						+ "ON NCMachines.Nr = AppUserMachines.NCMachineNr ORDER BY NCMachines.Name;",
					this.S_NCMachines_DBMSpecific,
					"{0}"
				);
		}

		/// <summary>
		/// Restricts folders to machines and folder statuses that the user's roles allow. {1}
		/// becomes {0} for the user id, used twice, and {2} becomes {1} for an extra condition
		/// before GROUP BY.
		/// </summary>
		public string S_NCFolderSearch()
		{
			return
				string.Format
				(
					"SELECT NCFolders.Nr, NCFolders.Name AS NCFolderName, NCFolders.Descript1, NCFolders.Descript2, NCFolders.Descript3, NCFolders.DrawingIdx, NCFolders.WorkSeq, NCFolders.NCMachineNr, NCFolders.NCFolderStatusNr, {0} AS NCMachineDescript "
						+ "FROM "
						+ "((NCMachines "
						+ "INNER JOIN (SELECT NCRoleMachines.NCMachineNr FROM (AppUserRoles INNER JOIN NCRoleMachines ON AppUserRoles.UserRoleId = NCRoleMachines.UserRoleId) "
						+ "INNER JOIN AppUserRoleLinks ON AppUserRoles.UserRoleId = AppUserRoleLinks.UserRoleId WHERE (((AppUserRoleLinks.AppUserId)={1})) "
						+ "GROUP BY NCRoleMachines.NCMachineNr) AS AppUserMachines ON NCMachines.Nr = AppUserMachines.NCMachineNr) "
						+ "INNER JOIN (NCFolders "
						+ "INNER JOIN (SELECT NCRoleFolderStati.NCFolderStatusNr FROM (AppUserRoles INNER JOIN NCRoleFolderStati ON AppUserRoles.UserRoleId = NCRoleFolderStati.UserRoleId) "
						+ "INNER JOIN AppUserRoleLinks ON AppUserRoles.UserRoleId = AppUserRoleLinks.UserRoleId WHERE (((AppUserRoleLinks.AppUserId)={1})) "
						+ "GROUP BY NCRoleFolderStati.NCFolderStatusNr) AS AppUserFolderStati ON NCFolders.NCFolderStatusNr = AppUserFolderStati.NCFolderStatusNr) "
						+ "ON NCMachines.Nr = NCFolders.NCMachineNr) {2} "
						+ "GROUP BY NCFolders.Nr, NCFolders.Name, NCFolders.Descript1, NCFolders.Descript2, NCFolders.Descript3, NCFolders.DrawingIdx, NCFolders.WorkSeq, NCFolders.NCMachineNr, NCFolders.NCFolderStatusNr, {0};",
					this.S_NCMachines_DBMSpecific,
					"{0}",
					"{1}"
				);
		}

		/// <summary>
		/// Adds the object type role check to the folder rules. The RIGHT JOIN keeps files without
		/// a tool list. WHERE keeps files that have a non-empty FileName or a ToolListNr. The slots
		/// are again {0} for the user id and {1} for a trailing condition.
		/// </summary>
		public string S_NCObjectsFileSearch()
		{
			return
				string.Format(
					"SELECT NCFolders.Nr AS NCFolderNr, NCObjectsFiles.Nr AS NCObjectsFilesNr, NCObjectsFiles.NCObjectTypeNr, NCObjectsFiles.FileName AS NCObjectsFileName, NCObjectsFiles.DateInserted AS DateInserted, NCObjectsFiles.DateModified AS DateModified, NCObjectsFiles.Comment, NCFolders.Name AS NCFoldersName, NCFolders.Descript1, NCFolders.Descript2, NCFolders.Descript3, NCObjectsFiles.ToolListNr, ToolLists.Ident AS ToolListIdent, NCFolders.NCMachineNr, NCFolders.NCFolderStatusNr, {0} AS NCMachineDescript "
					+ "FROM "
					+ "(NCMachines "
					+ "INNER JOIN (SELECT NCRoleMachines.NCMachineNr FROM (AppUserRoles INNER JOIN NCRoleMachines ON AppUserRoles.UserRoleId = NCRoleMachines.UserRoleId) "
					+ "INNER JOIN AppUserRoleLinks ON AppUserRoles.UserRoleId = AppUserRoleLinks.UserRoleId WHERE (((AppUserRoleLinks.AppUserId)={1})) "
					+ "GROUP BY NCRoleMachines.NCMachineNr) AS AppUserMachines ON NCMachines.Nr = AppUserMachines.NCMachineNr) "
					+ "INNER JOIN (ToolLists "
					+ "RIGHT JOIN "
					+ "((NCObjectTypes INNER JOIN (SELECT NCRoleObjectTypes.NCObjectTypeNr FROM (AppUserRoles INNER JOIN NCRoleObjectTypes ON AppUserRoles.UserRoleId = NCRoleObjectTypes.UserRoleId) "
					+ "INNER JOIN AppUserRoleLinks ON AppUserRoles.UserRoleId = AppUserRoleLinks.UserRoleId WHERE (((AppUserRoleLinks.AppUserId)={1})) "
					+ "GROUP BY NCRoleObjectTypes.NCObjectTypeNr) AS AppUserObjectTypes ON NCObjectTypes.Nr = AppUserObjectTypes.NCObjectTypeNr) INNER JOIN ((NCFolders "
					+ "INNER JOIN (SELECT NCRoleFolderStati.NCFolderStatusNr FROM (AppUserRoles INNER JOIN NCRoleFolderStati ON AppUserRoles.UserRoleId = NCRoleFolderStati.UserRoleId) "
					+ "INNER JOIN AppUserRoleLinks ON AppUserRoles.UserRoleId = AppUserRoleLinks.UserRoleId WHERE (((AppUserRoleLinks.AppUserId)={1})) "
					+ "GROUP BY NCRoleFolderStati.NCFolderStatusNr) AS AppUserFolderStati ON NCFolders.NCFolderStatusNr = AppUserFolderStati.NCFolderStatusNr) INNER JOIN NCObjectsFiles ON NCFolders.Nr = NCObjectsFiles.NCFolderNr) ON NCObjectTypes.Nr = NCObjectsFiles.NCObjectTypeNr) ON ToolLists.Nr = NCObjectsFiles.ToolListNr) "
					+ "ON NCMachines.Nr = NCFolders.NCMachineNr WHERE ((((NCObjectsFiles.FileName)<>'')) OR ((Not (NCObjectsFiles.ToolListNr) Is Null))){2};",
					this.S_NCMachines_DBMSpecific,
					"{0}",
					"{1}"
				);
		}

		/// <summary>
		/// Lists only the object types granted to the user through a role, sorted by Caption, with
		/// the dialect expression as TypeName.
		/// </summary>
		public string S_NCObjectTypes()
		{
			return
				string.Format
				(
					"SELECT NCObjectTypes.Nr AS NCObjectTypesNr, "
						+ "{0} AS TypeName, "
						+ "InternalServerType "
						+ "FROM NCObjectTypes "
						+ "INNER JOIN (SELECT NCRoleObjectTypes.NCObjectTypeNr FROM (AppUserRoles INNER JOIN NCRoleObjectTypes ON AppUserRoles.UserRoleId = NCRoleObjectTypes.UserRoleId) "
						+ "INNER JOIN AppUserRoleLinks ON AppUserRoles.UserRoleId = AppUserRoleLinks.UserRoleId WHERE (((AppUserRoleLinks.AppUserId)={1})) "
						+ "GROUP BY NCRoleObjectTypes.NCObjectTypeNr) AS AppUserObjectTypes ON NCObjectTypes.Nr = AppUserObjectTypes.NCObjectTypeNr ORDER BY NCObjectTypes.Caption;",
					this.S_NCObjectTypes_DBMSpecific,
					"{0}"
				);
		}

		/// <summary>
		/// Tools must be a comma-separated list, because it is placed unchanged inside IN (...).
		/// Needed is the sum of Nbr per part over those tools in tool list ToolListNr. The balance
		/// nets the movements into and out of StockAccount, and the dialect expression is
		/// subtracted from Needed. Example: needing 5 with 3 in stock gives MissingCount 2 and a
		/// listed row, while 6 in stock gives -1 and no row.
		/// </summary>
		public string S_NetCalc_CheckStock(string Tools, int ToolListNr, int StockAccount)
		{
			return
				string.Format
				(
					"SELECT ID, UNr, Descript, Design, MissingCount FROM "
						+ "(  SELECT NeededTable.PartID, Needed - {0} AS MissingCount FROM "
						+ "     (   SELECT PartID, SUM(Nbr) AS Needed "
						+ "         FROM ToolParts INNER JOIN ToolList ON ToolList.ToolNr = ToolParts.ToolNr "
						+ "         WHERE ToolList.ToolNr IN ({1}) AND ToolList.ToolListNr = {2} "
						+ "         GROUP BY PartID "
						+ "     ) AS NeededTable "
						+ " LEFT JOIN "
						+ "     (   SELECT PartID, SUM(PosNeg) AS TotAccountValue "
						+ "         FROM "
						+ "                 (   SELECT PartID, Value AS PosNeg FROM Actions WHERE AccountNrTo = {3}"
						+ "                     UNION ALL"
						+ "                     SELECT PartID, Value * -1 AS PosNeg FROM Actions WHERE AccountNrFrom = {3}"
						+ "                 ) AS ActionsTable"
						+ "         GROUP  BY PartID"
						+ "      ) AS ActionsSummed"
						+ "     ON NeededTable.PartID = ActionsSummed.PartID"
						+ ") AS MissingParts INNER JOIN Parts ON Parts.ID = MissingParts.PartID WHERE MissingCount > 0 ORDER BY UNr",
					this.S_NetCalc_CheckStock_DBMSpecific,
					Tools,
					ToolListNr,
					StockAccount
				);
		}

		/// <summary>
		/// The {0} slot filters only the first SELECT. The UNION adds a '----' row with Id 0.
		/// Because UNION removes duplicates, the one copy per LocationPlaces row becomes a single
		/// row, and that row is absent when LocationPlaces is empty.
		/// </summary>
		public string S_FindLocationPlace()
		{
			return string.Format(
					"SELECT LocationId, LocationPlaces.Id AS Id, Dim1, Dim2, Dim3, Name, ToolNr AS CurTool, Descript AS ToolDescript, {0}, DuploNr AS Nr, DefTool, DefDuploNr ",
					this.toolSizeQPart())
				+ "FROM ((LocationPlaces LEFT JOIN ToolDuplos ON LocationPlaces.Id = ToolDuplos.CurPlace) LEFT JOIN Tools ON Tools.Nr = ToolDuplos.ToolNr)"
				+ "{0} "
				+ "UNION SELECT 0 AS LocationId, 0 AS Id, NULL As Dim1, NULL AS Dim2, NULL AS Dim3, '----' AS Name, NULL AS CurTool, NULL AS ToolDescript, NULL AS ToolSize, NULL AS Nr, 0 AS DefTool, 0 AS DefDuploNr "
				+ "FROM LocationPlaces ORDER BY Dim1, Dim2, Dim3;";
		}

		/// <summary>
		/// Orders by the dialect's random expression on the key column and keeps the first row,
		/// giving one key value per call.
		/// </summary>
		public string S_RandomKeyValue(string tableName, string keyName)
		{
			return string.Format("SELECT TOP 1 {0} FROM {1} ORDER BY {2}", keyName, tableName, S_Random_DBMSpecific(keyName));
		}
		#endregion
	}
}
