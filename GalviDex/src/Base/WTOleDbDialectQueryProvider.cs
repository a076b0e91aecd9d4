/*
 * Each override hands the base class the Jet form of one query: most pass only an expression
 * fragment to the matching *_Query template of WTGenericQueryProvider, and a few return a whole
 * Jet statement. PrefixedValue and ValueIfNull build the IIf fragments that several members share.
 * Values such as folder numbers, user ids and tool numbers are put into the SQL text with
 * String.Format. Names such as @JobId, @MeasureDate and @LastUseDate stay in the text for the
 * caller to bind.
 */
using System;

namespace GalviDex.Base
{
    /// <summary>
    /// Jet/Access dialect of the DBMS specific queries, member by member the counterpart of
    /// WTMSSQLDialectQueryProvider: IIf instead of CASE, "IIf(x IS NULL, v, x)" instead of ISNULL
    /// (Nz exists only inside Access), Len instead of DATALENGTH, Mid/Left/Right/UCase, Rnd
    /// instead of NEWID(), parenthesised joins and UPDATE ... INNER JOIN ... SET.
    /// </summary>
    public class WTOleDbDialectQueryProvider : WTGenericQueryProvider
    {
        public WTOleDbDialectQueryProvider() { }

        /// <summary>
        /// 'T' + CAST(x AS VARCHAR) in Jet. CStr(Null) raises an error and &amp; turns Null into
        /// '', so Null is passed through explicitly as in T-SQL.
        /// </summary>
        private static string PrefixedValue(string prefix, string field)
        {
            // For prefix "T" and field "JobMaster.JobType" this gives "IIf(JobMaster.JobType IS
            // NULL, NULL, 'T' & JobMaster.JobType)", so a JobType of 3 reads 'T3'. The prefix goes
            // between quotes as it is, so it must not contain an apostrophe.
            return String.Format("IIf({1} IS NULL, NULL, '{0}' & {1})", prefix, field);
        }

        #region Mam Stuff
        public override String S_NCOFMultiUse(string fullFileName)
        {
            // An extension stored as "nc" comes out as ".nc", and ".nc" stays as it is; with "+" a
            // Null extension stays Null.
            return S_NCOFMultiUse_Query(fullFileName, "IIf(Left(FileExtension,1) = '.', FileExtension, '.' + FileExtension)");
        }

        public override string S_LocationsTreeView()
        {
            // A location that is its own parent, e.g. LocationId 5 with UpLocationId 5, is
            // reported with -1 as its parent; every other row keeps its UpLocationId.
            return S_LocationsTreeView_Query("IIf(UpLocationId = LocationId, -1, UpLocationId)");
        }

        public override string S_NCGetObjectType()
        {
            // The condition becomes 1 or 0 through IIf and is then compared with 1. For example,
            // @FRCState 2 on a type with EnableRCTool 0 gives 1 = 1, which is true; @FRCState 0
            // gives 0 = 1, which is false.
            return S_NCGetObjectType_Query("IIf((@FRCState = 1 OR  (@FRCState = 2 AND NCObjectTypes.EnableRCTool = 0)), 1, 0) = 1");
        }

        // Jet rejects an alias that also appears unqualified in its own expression ("circular
        // reference"), so the source columns are qualified here.
        public override string S_FindJob()
        {
            // Each fragment already carries its alias, so the template receives "... AS JobType,
            // ... AS Status" as one piece of the select list.
            return S_FindJob_Query(PrefixedValue("T", "JobMaster.JobType") + " AS JobType, " + PrefixedValue("S", "Jobs.Status") + " AS Status");
        }

        public override string S_FindJobMaster()
        {
            return S_FindJobMaster_Query(PrefixedValue("T", "JobMaster.JobType") + " AS JobType");
        }

        public override string S_ToolDuplosUsage()
        {
            // Only the expression is passed here, without an AS alias, unlike in S_FindJob.
            return S_ToolDuplosUsage_Query(PrefixedValue("S", "Jobs.Status"));
        }

        public override String S_ToolDuplosUsageForNCFolder()
        {
            return S_ToolDuplosUsageForNCFolder_Query(PrefixedValue("S", "Jobs.Status"));
        }

        /// <summary>
        /// Placeholders: {0} is the folder and {3} the user in the role subquery. {1} filters on
        /// the server type inside the inner query, where NCObjectTypes is visible. {2} excludes one
        /// file by Nr on the outer level. {4} inserts excludeRC as it is. {5} is the caller's
        /// includeExcludeNCOTs with its own {0} replaced by the column name NCOTNr.
        /// </summary>
        protected override String S_NCObjectsFilesList(int AppUserId, int NCFolderNr, string excludeRC, string includeExcludeNCOTs, Int32? IntServerType = null, Int32? NotNCOFNr = null)
        {
            // RevNCOFs keeps each file's row with the highest revision. Without such a row the
            // file counts as RCState 1, and with the RC tool disabled as RCState 0 with empty
            // Version and Status. Version is padded to three digits: revision 7 gives '0007' and
            // then '007', and revision 0 counts as 1, giving '001'. NCOTAllowed is 1 when one of
            // the user's roles is linked to the type, and Null otherwise.
            return String.Format(
@"SELECT Nr,NCOTNr,NCObjectTypeCaption,DisplayName,Version,RCState,IIf(EnableRCTool <> 0, UCase(Left(RCStates.Name, 1)), '') AS Status,UserIDModified,DateModified,Comment,NCOTAllowed
FROM   (SELECT NCObjectsFiles.Nr,NCObjectTypes.Nr AS NCOTNr,NCObjectTypes.Caption AS NCObjectTypeCaption,NCOTAllowed,
               IIf(NCObjectsFiles.ToolListNr IS NULL, NCObjectsFiles.[FileName], ToolLists.Ident) AS DisplayName,
               IIf(EnableRCTool <> 0, Right('000' & IIf(NCObjectsFiles.Revision > 0, NCObjectsFiles.Revision, 1), 3), '') AS Version,
               IIf(EnableRCTool <> 0, IIf(RevNCOFs.RCState IS NULL, 1, RevNCOFs.RCState), 0) AS RCState,
	       UserIDModified,DateModified,Comment,EnableRCTool
        FROM   ((((NCObjectsFiles
                  INNER JOIN NCObjectTypes
                    ON NCObjectsFiles.NCObjectTypeNr = NCObjectTypes.Nr)
                 LEFT JOIN (SELECT DISTINCT 1 AS NCOTAllowed, NcObjectTypes.Nr AS NCOTNR FROM (NCObjectTypes INNER JOIN NCRoleObjectTypes ON NCRoleObjectTypes.NCObjectTypeNr = NCObjectTypes.Nr) INNER JOIN AppUserRoleLinks ON AppUserRoleLinks.UserRoleId = NCRoleObjectTypes.UserRoleId WHERE AppUserRoleLinks.AppUserId = {3}) AS UNCOT ON UNCOT.NCOTNR = NCObjectTypes.Nr)
                 LEFT JOIN ToolLists
                   ON ToolLists.Nr = NCObjectsFiles.ToolListNr)
                LEFT JOIN (SELECT ID,NCObjectsFilesNr,Revision, RCNCObjectsFiles.ChangeToState AS RCState
                           FROM   RCNCObjectsFiles,(SELECT NCObjectsFilesNr AS NCOFNr,MAX(Revision) AS MaxRevision
                                                    FROM   RCNCObjectsFiles
                                                    GROUP  BY NCObjectsFilesNr) AS MaxRevsT
                           WHERE  RCNCObjectsFiles.NCObjectsFilesNr = NCOFNr
                                  AND Revision = MaxRevision) AS RevNCOFs
                  ON NCObjectsFiles.Nr = RevNCOFs.NCObjectsFilesNr)
        WHERE  NCObjectsFiles.NCFolderNr = {0} {1}) AS NCOFTable
                           LEFT JOIN RCStates
                             ON RCStates.ID = NCOFTable.RCState WHERE 1=1 {2} {4} {5} ORDER  BY NCObjectTypeCaption,DisplayName,Nr "
               ,NCFolderNr
               ,IntServerType.HasValue ? String.Format("AND NCObjectTypes.InternalServerType = {0}", IntServerType) : ""
               ,NotNCOFNr.HasValue ? String.Format("AND Nr <> {0}", NotNCOFNr) : ""
               ,AppUserId
               ,excludeRC
               ,String.Format(includeExcludeNCOTs, "NCOTNr"));
        }
        #endregion Mam Stuff

        /// <summary>
        /// Len counts characters; on an OLE Object column Jet reports the byte length halved
        /// (LenB would give bytes).
        /// </summary>
        protected override string S_BuildBLOBSizeSQLString_token_tpl
        { get { return @"IIf({0} IS NULL, 0, Len({0}))"; } }

        protected override string ValueIfNull(string field, object value)
        {
            // For field "TotAccountValue" and value 0 this gives "IIf(TotAccountValue IS NULL, 0,
            // TotAccountValue)". The value is written as its plain text, so a string value must
            // bring its own quotes.
            return String.Format("IIf({0} IS NULL, {1}, {0})", field, value);
        }

        protected override string toolSizeQPart()
        {
            // A size of 0 is reported as 1, and any other size, e.g. 12, unchanged.
            return "IIf(Tools.[Size]=0, 1, Tools.[Size])";
        }

        /// <summary>
        /// Parts.ID stays without alias: Jet itself names the two ID columns "Parts.ID" and
        /// "PartPics.ID" (T-SQL needs the [Parts.ID] alias to get that name).
        /// </summary>
        public override string S_PartListQuery(long toolNr)
        {

            // The inner String.Format runs first and writes 25.4 through ToInvariantString, so the
            // outer format sees only {0} placeholders. It fills both of them with toolNr, in the
            // adapter subquery and in the main WHERE. With NonMetric set, an AdjXVal of 2 becomes
            // 50.8. DMC and CLength read 0 for masks 17 and 18, and Clutch reads 0 on adapter
            // parts. AdapterPart is the adapter with the lowest Pos, joined by Pos, so only that
            // row gets its Adapter value.
            return String.Format((
            "SELECT 1 AS UseZeroAdj, " + String.Format(
            "ToolParts.AdjDMVal, ToolParts.AdjZVal, ToolParts.AdjArcVal, IIf(Parts.NonMetric <> 0, {0}*ToolParts.AdjXVal, ToolParts.AdjXVal) AS AdjXVal, ", (25.4f).ToInvariantString()) +
            "Parts.ID, Parts.Cutter, Parts.AddOn, " +
            "Parts.NameGiving, AdapterPart.Adapter, IIf(Parts.Adapter = 0, Parts.Clutch, 0) AS Clutch, Parts.MeasurePoint, Parts.NonMetric, " +
            "IIf([Parts].[MaskNr] IN (17, 18), 0, [Parts].[DMC]) AS DMC, Parts.AdjDM, Parts.DMChange, " +
            "Parts.DMMin, Parts.KeyWord,Parts.CRadius,Parts.MaskNr,Parts.CMainArc,Parts.CFreeArc,Parts.CArc,Parts.CWidth,Parts.DMNose, " +
            "0 AS AutoZ, Parts.Teeth,Parts.Descript,Parts.Design,Parts.UClass,Parts.CenterCut,Parts.Sense,Parts.Sort, " +
            "IIf([Parts].[MaskNr] IN (17, 18), 0, [Parts].[CLength]) AS CLength, " +
            "Parts.Length, Parts.ZInfluence, XInfluence, " +
            "IIf(ToolParts.AdjArcVal IS NULL, 0, 1) AS AdjArc, Parts.ArcInfluence, Parts.DMConflict, Parts.ZConflict, " +
            "Parts.ZNose, Parts.Weight, Parts.OPrice, " +
            "PartPics.PicDraft1, PartPics.PartShape, PartPics.Ref1Z, PartPics.Ref1X, PartPics.Size1Z, PartPics.Size1X, PartPics.PicDraft2, " +
            "PartPics.Ref2Z, PartPics.Ref2X, PartPics.Size2Z, PartPics.Size2X, PartPics.Nr, PartPics.ID " +
            "FROM (PartPics RIGHT JOIN (Tools " +
            "INNER JOIN (Parts " +
            "INNER JOIN ToolParts ON Parts.ID = ToolParts.PartID) ON Tools.Nr = ToolParts.ToolNr) ON PartPics.ID = Parts.PartPicID) LEFT JOIN " +
            "(SELECT TOP 1 Id, Adapter, Pos FROM Parts INNER JOIN ToolParts ON Parts.ID = ToolParts.PartID WHERE Adapter <> 0 AND ToolNr = {0} ORDER BY ToolParts.Pos) " +
            "AS AdapterPart ON ToolParts.Pos = AdapterPart.Pos " +
            "WHERE Tools.Nr={0} AND (Parts.AddOn=0 OR Not Parts.MeasurePoint=0) ORDER BY Tools.Nr, ToolParts.Pos;"),
            toolNr);
        }
        #region Expression overriders
        // "+" keeps T-SQL's Null propagation ("&" would turn Null into '').
        protected override string S_NCMachines_DBMSpecific
        {
            // Name 'M1' with Descript 'Lathe' gives 'M1 - Lathe'; with Descript Null it gives
            // 'M1'.
            get { return @"IIf(NCMachines.Descript IS NULL, NCMachines.Name, NCMachines.Name + ' - ' + NCMachines.Descript)"; }
        }

        protected override string S_NCObjectTypes_DBMSpecific
        {
            // Built like the machine caption above: Caption alone when Descript is Null, otherwise
            // "Caption - Descript".
            get { return @"IIf(NCObjectTypes.Descript IS NULL, NCObjectTypes.Caption, NCObjectTypes.Caption + ' - ' + NCObjectTypes.Descript)"; }
        }

        protected override string S_NetCalc_CheckStock_DBMSpecific
        {
            // Gives "IIf(TotAccountValue IS NULL, 0, TotAccountValue)".
            get { return ValueIfNull("TotAccountValue", 0); }
        }
        #endregion Expression overriders

        /// <summary>
        /// IsNumeric guards the conversion (Jet evaluates only the IIf branch taken in queries;
        /// Val never fails anyway).
        /// </summary>
        public override string S_LastGenericWSIndex(string NewGenericNamePrefix)
        {
            // Only names whose first three characters equal the prefix match, and the counter is
            // read from the fourth character on. With prefix 'WSX', the names 'WSX12', 'WSX7' and
            // 'WSXab' give 12, 7 and 0, in that order, so the first row holds the highest counter.
            // Apostrophes in the prefix are doubled.
            return String.Format("SELECT IIf(IsNumeric(Mid(Name,4,100)), CLng(Val(Mid(Name,4,100))), 0) AS WSCounter FROM Workstations WHERE Left(Name,3) = '{0}' ORDER BY IIf(IsNumeric(Mid(Name,4,100)), CLng(Val(Mid(Name,4,100))), 0) DESC", NewGenericNamePrefix == null ? null : NewGenericNamePrefix.Replace("'", "''"));
        }

        protected override string S_Random_DBMSpecific(string keyName)
        {
            // The key column becomes the argument of Rnd, e.g. "Rnd(Tools.Nr)".
            return String.Format("Rnd({0})", keyName);
        }

        public override string S_Job_Duplos
        {
            get
            {
                // SortCol repeats these cases as 4, 1, 2, 3 and 5 for ordering. With a negative
                // OriginState, SortIdentNr and SortDuploNr take the related duplo's numbers, so
                // the row sorts next to its origin. prv_l and cur_l are inner joins, so only
                // duplos with both a previous and a current location appear.
                return @"SELECT DuploId, DAction, ToolNr AS IdentNr, DuploNr, T, Descript, LocationName, How, JobDuplosId, ToolLife, DuploToolLife
                        FROM
                        (
                            SELECT td.Id AS DuploId, 
                            IIf(rel_td.Id IS NOT NULL AND td.OriginState > 0, 'Rebuild', 
                            IIf(IIf(td.PrevLoc IS NULL, 0, td.PrevLoc) = IIf(td.CurLoc IS NULL, 0, td.CurLoc), 'Leave', 
                            IIf(IIf(prv_up_l.LocationId IS NULL, 0, prv_up_l.LocationId) = IIf(j.MLocationId IS NULL, 0, j.MLocationId), 'Unload', 
                            IIf(IIf(cur_up_l.LocationId IS NULL, 0, cur_up_l.LocationId) = IIf(j.MLocationId IS NULL, 0, j.MLocationId), 'Load',
                                'Absent')))) AS DAction,
                            td.ToolNr, td.DuploNr, td.T, t.Descript, jd.How, 
                            IIf(cur_up_l.LocationId = j.MLocationId, cur_up_l.Name, cur_l.Name) AS LocationName,
                            jd.Id AS JobDuplosId, t.ToolLife, td.ToolLife AS DuploToolLife,    
                            IIf(rel_td.Id IS NOT NULL, 4,
                            IIf(IIf(td.PrevLoc IS NULL, 0, td.PrevLoc) = IIf(td.CurLoc IS NULL, 0, td.CurLoc), 1,
                            IIf(IIf(prv_up_l.LocationId IS NULL, 0, prv_up_l.LocationId) = IIf(j.MLocationId IS NULL, 0, j.MLocationId), 2,
                            IIf(IIf(cur_up_l.LocationId IS NULL, 0, cur_up_l.LocationId) = IIf(j.MLocationId IS NULL, 0, j.MLocationId), 3,
                                5)))) AS SortCol,
                            IIf(rel_td.Id IS NOT NULL AND td.OriginState < 0, rel_td.ToolNr, td.ToolNr) AS SortIdentNr,
                            IIf(rel_td.Id IS NOT NULL AND td.OriginState < 0, rel_td.DuploNr, td.DuploNr) AS SortDuploNr,
                            td.OriginState
                            FROM (((((((Jobs AS j
                            INNER JOIN JobDuplos AS jd ON jd.JobId = j.Id)
                            INNER JOIN ToolDuplos AS td ON td.Id = jd.DuploId)
                            INNER JOIN Tools AS t ON t.Nr = td.ToolNr)
                            INNER JOIN Locations AS prv_l ON prv_l.LocationId = td.PrevLoc)
                            INNER JOIN Locations AS cur_l ON cur_l.LocationId = td.CurLoc)
                            LEFT JOIN Locations AS prv_up_l ON prv_up_l.LocationId = prv_l.UpLocationId)
                            LEFT JOIN Locations AS cur_up_l ON cur_up_l.LocationId = cur_l.UpLocationId)
                            LEFT JOIN (SELECT sub_td.Id, sub_jd.JobId, sub_td.ToolNr, sub_td.DuploNr
                                       FROM ToolDuplos AS sub_td 
                                       INNER JOIN JobDuplos AS sub_jd ON sub_jd.DuploId = sub_td.Id
                                      ) AS rel_td ON (rel_td.Id = td.OriginId
                                              AND rel_td.JobId = j.Id)
                            WHERE j.Id = @JobId
                        ) AS JobListQuery 
                        ORDER BY SortCol, SortIdentNr, SortDuploNr, OriginState DESC;";
            }
        }
        public override string U_ToolDuplosMeasured()
        {
            // Sets Measured on the job's duplos that are on a tool list and have moved (PrevLoc <>
            // CurLoc). The inner joins to Tools and to the job's machine location also drop rows
            // for which either is missing.
            return "UPDATE (((Jobs INNER JOIN JobDuplos ON JobDuplos.JobId = Jobs.Id) INNER JOIN ToolDuplos ON ToolDuplos.Id = JobDuplos.DuploId) INNER JOIN Tools ON Tools.Nr = ToolDuplos.ToolNr) INNER JOIN Locations ON Locations.LocationId = Jobs.MLocationId SET ToolDuplos.Measured = @MeasureDate WHERE (NOT JobDuplos.ToolListTool IS NULL) AND (ToolDuplos.PrevLoc <> ToolDuplos.CurLoc) AND (Jobs.Id = @JobId)";
        }
        public override string U_ToolDuplosLastUsed()
        {
            // Sets LastUsed on every tool-list duplo of the job, with no location condition,
            // unlike U_ToolDuplosMeasured.
            return "UPDATE Jobs INNER JOIN (ToolDuplos INNER JOIN JobDuplos ON ToolDuplos.Id = JobDuplos.DuploId) ON Jobs.Id = JobDuplos.JobId SET ToolDuplos.LastUsed = @LastUseDate WHERE (JobDuplos.ToolListTool Is Not Null) AND (Jobs.Id = @JobId)";
        }
    }
}
