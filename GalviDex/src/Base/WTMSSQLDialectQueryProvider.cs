/*
 * Supplies SQL Server (T-SQL) text to a generic query provider, using CASE, CAST, `+`
 * concatenation, IsNull, DATALENGTH and NEWID. Several overrides pass only a dialect-specific
 * expression into an inherited `*_Query` template. Others return whole statements or expression
 * fragments. Caller values are put into the text with String.Format, and named parameters such as
 * @JobId, @FRCState and @MeasureDate are left for whoever runs the statement to bind.
 */
using System;

namespace GalviDex.Base
{
    public class WTMSSQLDialectQueryProvider : WTGenericQueryProvider
    {
        #region Mam Stuff
        public override String S_NCOFMultiUse(string fullFileName)
        {
            // Makes the extension always start with a dot: 'txt' becomes '.txt', while '.txt' is
            // kept as it is; N'.' keeps the literal Unicode.
            return S_NCOFMultiUse_Query(fullFileName, "CASE WHEN Left(FileExtension,1) = '.' THEN FileExtension ELSE N'.' + FileExtension END");
        }

        public override string S_LocationsTreeView()
        {
            // A location whose UpLocationId equals its own LocationId is reported with parent -1;
            // for example LocationId 5 with UpLocationId 5 yields -1, and any other parent passes
            // through.
            return S_LocationsTreeView_Query("CASE WHEN UpLocationId = LocationId THEN -1 ELSE UpLocationId END");
        }

        public override string S_NCGetObjectType()
        {
            // The filter is true when @FRCState is 1, or when it is 2 and the type has
            // EnableRCTool = 0; with @FRCState 2 and EnableRCTool 1 the CASE yields 0 and the row
            // is dropped.
            return S_NCGetObjectType_Query("CASE WHEN (@FRCState = 1 OR  (@FRCState = 2 AND NCObjectTypes.EnableRCTool = 0)) THEN 1 ELSE 0 END = 1");
        }

        public override string S_FindJob()
        {
            // Prefixes codes with letters, so JobType 3 becomes 'T3' and Status 12 becomes 'S12'.
            return S_FindJob_Query("'T' + CAST(JobType AS VARCHAR(1)) AS JobType, 'S' + CAST(Status AS VARCHAR(2)) AS Status");
        }

        public override string S_FindJobMaster()
        {
            return S_FindJobMaster_Query("'T' + CAST(JobType AS VARCHAR(1)) AS JobType");
        }

        public override string S_ToolDuplosUsage()
        {
            // Gives the job status as a prefixed string, for example Status 2 becomes 'S2'.
            return S_ToolDuplosUsage_Query("'S' + CAST(Jobs.Status AS VARCHAR)");
        }

        public override String S_ToolDuplosUsageForNCFolder()
        {
            return S_ToolDuplosUsageForNCFolder_Query("'S' + CAST(Jobs.Status AS VARCHAR)");
        }

        /// <summary>
        /// Lists the files of one NC folder, one row per file, ordered by type caption, display
        /// name and Nr. AppUserId feeds the role subquery, so NCOTAllowed is 1 when one of the
        /// user's roles links the type and NULL otherwise. RevNCOFs keeps only each file's highest
        /// revision row.
        /// </summary>
        protected override String S_NCObjectsFilesList(int AppUserId, int NCFolderNr, string excludeRC, string includeExcludeNCOTs, Int32? IntServerType = null, Int32? NotNCOFNr = null)
        {
            // Placeholders: {0} folder, {1} optional server-type filter (inside the inner query,
            // where NCObjectTypes is in scope), {2} optional Nr exclusion, {3} user id, {4}
            // excludeRC as given, {5} includeExcludeNCOTs formatted with "NCOTNr" as its {0}.
            // WHERE 1=1 lets each optional fragment start with AND or be empty. Version pads the
            // revision, so 7 becomes '007', and 0 or NULL becomes '001'. A file with no revision
            // rows gets RCState 1. Types with EnableRCTool 0 get empty Version and Status and
            // RCState 0.
            return String.Format(
@"SELECT Nr,NCOTNr,NCObjectTypeCaption,DisplayName,Version,RCState,CASE WHEN EnableRCTool <> 0 THEN UPPER(LEFT(RCStates.Name, 1)) ELSE '' END AS Status,UserIDModified,DateModified,Comment,NCOTAllowed
FROM   (SELECT NCObjectsFiles.Nr,NCObjectTypes.Nr AS NCOTNr,NCObjectTypes.Caption AS NCObjectTypeCaption,NCOTAllowed,
               CASE 
				WHEN NCObjectsFiles.ToolListNr IS NULL 
					THEN NCObjectsFiles.[FileName] COLLATE DATABASE_DEFAULT
					ELSE ToolLists.Ident COLLATE DATABASE_DEFAULT
					END  AS DisplayName,
               CASE WHEN EnableRCTool <> 0 THEN RIGHT('000' + CAST(CASE WHEN NCObjectsFiles.Revision > 0 THEN NCObjectsFiles.Revision ELSE 1 END AS VARCHAR(3)), 3) ELSE '' END AS Version,
               CASE WHEN EnableRCTool <> 0 THEN ISNULL(RevNCOFs.RCState, 1) ELSE 0 END AS RCState,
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
        /// {0} is the column expression, used twice; a NULL value counts as 0 and any other as its
        /// DATALENGTH in bytes.
        /// </summary>
        protected override string S_BuildBLOBSizeSQLString_token_tpl
        { get { return @"(CASE WHEN {0} IS NULL THEN 0 ELSE DATALENGTH({0}) END)"; } }

        protected override string ValueIfNull(string field, object value)
        {
            // ("Qty", 0) yields "IsNull(Qty,0)"; value is written with its string form, so text
            // values must already carry SQL quotes.
            return String.Format("IsNull({0},{1})", field, value);
        }

        protected override string toolSizeQPart()
        {
            // A tool size of 0 is read as 1; any other size is kept.
            return "CASE WHEN Tools.[Size]=0 THEN 1 ELSE Tools.[Size] END";
        }

        public override string S_PartListQuery(long toolNr)
        {

            // The inner String.Format consumes its own {0} for the 25.4 factor first, so the outer
            // {0} refers only to toolNr, which is used in the AdapterPart subquery and the outer
            // WHERE. AdjXVal of NonMetric parts is multiplied by 25.4. AdapterPart is the first
            // adapter part by Pos and joins only the row at that Pos, so Adapter is NULL
            // elsewhere. MaskNr 17 or 18 forces DMC and CLength to 0. Add-on parts appear only
            // when they are measure points.
            return String.Format((
            "SELECT 1 AS UseZeroAdj, " + String.Format(
            "ToolParts.AdjDMVal, ToolParts.AdjZVal, ToolParts.AdjArcVal, CASE WHEN Parts.NonMetric <> 0 THEN {0}*ToolParts.AdjXVal ELSE ToolParts.AdjXVal END AS AdjXVal, ", (25.4f).ToInvariantString()) +
            "Parts.ID AS [Parts.ID], Parts.Cutter, Parts.AddOn, " +
            "Parts.NameGiving, AdapterPart.Adapter, CASE Parts.Adapter WHEN 0 THEN Parts.Clutch ELSE 0 END AS Clutch, Parts.MeasurePoint, Parts.NonMetric, " +
            "CASE [Parts].[MaskNr] WHEN 17 THEN 0 WHEN 18 THEN 0 ELSE [Parts].[DMC] END AS DMC, Parts.AdjDM, Parts.DMChange, " +
            "Parts.DMMin, Parts.KeyWord,Parts.CRadius,Parts.MaskNr,Parts.CMainArc,Parts.CFreeArc,Parts.CArc,Parts.CWidth,Parts.DMNose, " +
            "0 AS AutoZ, Parts.Teeth,Parts.Descript,Parts.Design,Parts.UClass,Parts.CenterCut,Parts.Sense,Parts.Sort, " +
            "CASE [Parts].[MaskNr] WHEN 17 THEN 0 WHEN 18 THEN 0 ELSE [Parts].[CLength] END AS CLength, " +
            "Parts.Length, Parts.ZInfluence, XInfluence, " +
            "CASE WHEN ToolParts.AdjArcVal IS NULL THEN 0 ELSE 1 END AS AdjArc, Parts.ArcInfluence, Parts.DMConflict, Parts.ZConflict, " +
            "Parts.ZNose, Parts.Weight, Parts.OPrice, " +
            "PartPics.PicDraft1, PartPics.PartShape, PartPics.Ref1Z, PartPics.Ref1X, PartPics.Size1Z, PartPics.Size1X, PartPics.PicDraft2, " +
            "PartPics.Ref2Z, PartPics.Ref2X, PartPics.Size2Z, PartPics.Size2X, PartPics.Nr, PartPics.ID " + 
            "FROM (PartPics RIGHT JOIN (Tools " +
            "INNER JOIN (Parts " +
            "INNER JOIN ToolParts ON Parts.ID = ToolParts.PartID) ON Tools.Nr = ToolParts.ToolNr) ON PartPics.ID = Parts.PartPicID) LEFT JOIN "+
            "(SELECT TOP 1 Id, Adapter, Pos FROM Parts INNER JOIN ToolParts ON Parts.ID = ToolParts.PartID WHERE Adapter <> 0 AND ToolNr = {0} ORDER BY ToolParts.Pos) "+
            "AS AdapterPart ON ToolParts.Pos = AdapterPart.Pos " +
            "WHERE Tools.Nr={0} AND (Parts.AddOn=0 OR Not Parts.MeasurePoint=0) ORDER BY Tools.Nr, ToolParts.Pos;"),
            toolNr);
        }
        #region Expression overriders
        protected override string S_NCMachines_DBMSpecific
        {
            // Gives Name alone when Descript is NULL, else "Name - Descript"; the CASE avoids the
            // NULL a `+` with a NULL operand would give.
            get { return @"CASE WHEN NCMachines.Descript IS NULL THEN NCMachines.Name ELSE NCMachines.Name + ' - ' + NCMachines.Descript END"; }
        }

        protected override string S_NCObjectTypes_DBMSpecific
        {
            get { return @"CASE WHEN NCObjectTypes.Descript IS NULL THEN NCObjectTypes.Caption ELSE NCObjectTypes.Caption + ' - ' + NCObjectTypes.Descript END"; }
        }

        protected override string S_NetCalc_CheckStock_DBMSpecific
        {
            // A missing stock total counts as 0.
            get { return "IsNull(TotAccountValue, 0)"; }
        }
        #endregion Expression overriders

        public override string S_LastGenericWSIndex(string NewGenericNamePrefix)
        {
            // Rows hold the number after the first three characters of names starting with the
            // prefix, for example 'WS-12' with prefix 'WS-' gives 12, and a non-numeric suffix
            // gives 0. Rows are sorted descending, so the first row holds the highest index.
            // Quotes in the prefix are doubled to stay inside the literal, and a null prefix is
            // written as an empty literal.
            return String.Format("SELECT CASE WHEN ISNUMERIC(Substring(Name,4,100)) > 0 THEN CAST(Substring(Name,4,100) AS INT) ELSE 0 END AS WSCounter FROM Workstations WHERE LEFT(Name,3) = '{0}' ORDER BY CASE WHEN ISNUMERIC(Substring(Name,4,100)) > 0 THEN CAST(Substring(Name,4,100) AS INT) ELSE 0 END DESC", NewGenericNamePrefix == null ? null : NewGenericNamePrefix.Replace("'", "''"));
        }

        protected override string S_Random_DBMSpecific(string keyName)
        {
            // keyName is ignored; NEWID gives a new GUID per row, so ordering by it gives a random
            // order.
            return "NEWID()";
        }     

        public override string S_Job_Duplos
        {
            get
            {
                // DAction is decided in this order: 'Rebuild' when the duplo's origin duplo is in
                // the same job and OriginState > 0; 'Leave' when previous and current location
                // match (NULL taken as 0); 'Unload' when the previous parent location is the job's
                // MLocationId; 'Load' when the current parent is; otherwise 'Absent'. SortCol
                // follows these cases as 4, 1, 2, 3 and 5, but gives 4 for any related duplo
                // whatever its OriginState. A duplo with OriginState < 0 sorts by its related
                // duplo's ToolNr and DuploNr, so the pair stays together, with the higher
                // OriginState first. The inner joins on prv_l and cur_l drop duplos whose PrevLoc
                // or CurLoc has no Locations row.
                return @"SELECT DuploId, DAction, ToolNr AS IdentNr, DuploNr, T, Descript, LocationName, How, JobDuplosId, ToolLife, DuploToolLife
                        FROM
                        (
                            SELECT td.Id AS DuploId, 
                            CASE WHEN rel_td.Id IS NOT NULL AND td.OriginState > 0 THEN 'Rebuild' 
                                 WHEN ISNULL(td.PrevLoc, 0) = ISNULL(td.CurLoc, 0) THEN 'Leave' 
                                 WHEN ISNULL(prv_up_l.LocationId, 0) = ISNULL(j.MLocationId, 0) THEN 'Unload' 
                                 WHEN ISNULL(cur_up_l.LocationId, 0) = ISNULL(j.MLocationId, 0) THEN 'Load'
                                 ELSE 'Absent'
                            END [DAction],
                            td.ToolNr, td.DuploNr, td.T, t.Descript, jd.How, 
                            CASE WHEN cur_up_l.LocationId = j.MLocationId THEN cur_up_l.Name ELSE cur_l.Name END [LocationName],
                            jd.Id AS JobDuplosId, t.ToolLife, td.ToolLife [DuploToolLife],    
                            CASE WHEN rel_td.Id IS NOT NULL THEN 4
                                 WHEN ISNULL(td.PrevLoc, 0) = ISNULL(td.CurLoc, 0) THEN 1
                                 WHEN ISNULL(prv_up_l.LocationId, 0) = ISNULL(j.MLocationId, 0) THEN 2
                                 WHEN ISNULL(cur_up_l.LocationId, 0) = ISNULL(j.MLocationId, 0) THEN 3
                                 ELSE 5
                            END [SortCol],
                            CASE WHEN rel_td.Id IS NOT NULL AND td.OriginState < 0 THEN rel_td.ToolNr ELSE td.ToolNr END [SortIdentNr],
                            CASE WHEN rel_td.Id IS NOT NULL AND td.OriginState < 0 THEN rel_td.DuploNr ELSE td.DuploNr END [SortDuploNr],
                            td.OriginState
                            FROM Jobs j
                            INNER JOIN JobDuplos jd ON jd.JobId = j.Id
                            INNER JOIN ToolDuplos td ON td.Id = jd.DuploId
                            INNER JOIN Tools t ON t.Nr = td.ToolNr
                            INNER JOIN Locations prv_l ON prv_l.LocationId = td.PrevLoc
                            INNER JOIN Locations cur_l ON cur_l.LocationId = td.CurLoc
                            LEFT JOIN Locations prv_up_l ON prv_up_l.LocationId = prv_l.UpLocationId
                            LEFT JOIN Locations cur_up_l ON cur_up_l.LocationId = cur_l.UpLocationId
                            LEFT JOIN (SELECT sub_td.Id, sub_jd.JobId, sub_td.ToolNr, sub_td.DuploNr
                                       FROM ToolDuplos sub_td 
                                       INNER JOIN JobDuplos sub_jd ON sub_jd.DuploId = sub_td.Id
                                      ) rel_td ON rel_td.Id = td.OriginId
                                              AND rel_td.JobId = j.Id
                            WHERE j.Id = @JobId
                        ) AS JobListQuery 
                        ORDER BY SortCol, SortIdentNr, SortDuploNr, OriginState DESC;";
            }
        }
        public override string U_ToolDuplosMeasured()
        {
            // Sets Measured only for the job's duplos that have a ToolListTool and whose PrevLoc
            // differs from CurLoc; the inner joins also require matching Tools and Locations rows.
            return "UPDATE ToolDuplos SET Measured = @MeasureDate FROM (((Jobs INNER JOIN JobDuplos ON JobDuplos.JobId = Jobs.Id) INNER JOIN ToolDuplos ON ToolDuplos.Id = JobDuplos.DuploId) INNER JOIN Tools ON Tools.Nr = ToolDuplos.ToolNr) INNER JOIN Locations ON Locations.LocationId = Jobs.MLocationId WHERE (NOT JobDuplos.ToolListTool IS NULL) AND (ToolDuplos.PrevLoc <> ToolDuplos.CurLoc) AND (Jobs.Id = @JobId)";
        }
        public override string U_ToolDuplosLastUsed()
        {
            // Sets LastUsed for every duplo of the job that has a ToolListTool, whether or not it
            // moved.
            return "UPDATE ToolDuplos SET LastUsed = @LastUseDate FROM Jobs INNER JOIN (ToolDuplos INNER JOIN JobDuplos ON ToolDuplos.Id = JobDuplos.DuploId) ON Jobs.Id = JobDuplos.JobId WHERE (JobDuplos.ToolListTool Is Not Null) AND (Jobs.Id = @JobId)";
        }
    }
}
