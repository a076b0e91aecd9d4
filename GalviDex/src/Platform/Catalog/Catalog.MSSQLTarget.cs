/*
 * Imports catalog tables from the catalog provider (WTDPCat) into the target provider WTDP, using
 * DataMigration. ImportTables walks a fixed sequence of table stages and imports each table only
 * when its name is in the given list. Row-selector methods and OwnerNr filters restrict updates to
 * the selected owner. The primary progress indicator advances once per stage, while DataMigration
 * events drive the secondary indicator within each table. Groups are not copied by a plain import:
 * UpdateGroupsTable copies the hierarchy recursively and hands out free positions to upper groups
 * from a static queue.
 */
using Ninject;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI.Components;
using GalviDex.Business.Exceptions;
using GalviDex.Platform.Services;
using GalviDex.Platform.WTEntities;


namespace GalviDex.Platform.Catalog
{
    /// <summary>
    /// GalviDex.Platform.Catalog
    /// </summary>
    public class CatalogMSSQLTarget : Catalog
    {
        private static readonly Logger log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Backing store for the target provider that the base class reads through WTDP; the
        /// constructor sets it before calling Initialize.
        /// </summary>
        private WTDataProvider _WTDP;

        protected override WTDataProvider WTDP
        {
            get { return _WTDP; }
            set { _WTDP = value; }
        }

        public CatalogMSSQLTarget(WTDataProvider wtdp = null, 
            IProgressIndicator progressIndicator = null,
            IProgressIndicator progressIndicatorSecondary = null,
            int _selectedOwnerNr = 0, bool batchMode = false) : base()
        {
            WTDP = wtdp;
            Initialize(progressIndicator, progressIndicatorSecondary, _selectedOwnerNr, batchMode);
        }

        #region ImportTables

        /// <summary>
        /// Last percentage shown on the secondary indicator for the current table. The handlers
        /// below step by the difference from this value, because PerformStep advances the bar
        /// rather than setting it.
        /// </summary>
        private int lastPS;

        /// <summary>
        /// Processes stages in a fixed order whatever the order of tbls: Owner, MatchCodes,
        /// material groups, groups, pictures, masks, the three parts helper tables, and parts. A
        /// name that is missing from tbls only skips its import; most stages still advance the
        /// primary bar.
        /// </summary>
        protected internal override void ImportTables(List<string> tbls)
        {
            // Timing starts here; each MarkLap below returns the milliseconds since the previous
            // lap for the log, and the finally block stops the watch.
            WTDebug.StartWatch(this.GetType());

            Cursor.Current = Cursors.WaitCursor;

            progressPrimary.Show();
            progressPrimary.Init(tbls.Count + 2); // for partspics (2x) + parts + masks(+MasksSub)
            progressPrimary.SetText(WTL.GetMsgSafe(420, "Initialization"));
            progressPrimary.PerformStep();

            WTDebug.MarkLap(false);

            log.Debug("=================== Starting import");

            // Rows are read from WTDPCat and written to WTDP; ReplaceTableContent confirms WTDP as
            // the target by clearing its tables before importing.
            DataMigration dm = new DataMigration(WTDPCat, WTDP, WTLanguage.GetDefaultInstance());
            // These subscriptions are removed again in the finally block, even when an import
            // throws.
            dm.ProgressChanged += dm_ProgressChanged;
            dm.TableUpdated += dm_TableUpdated;
            dm.TableUpdating += dm_TableUpdating;

            try
            {
                // isNewer is only recomputed when Owner is imported. The MatchCodes selector reads
                // it, so without Owner in the list it keeps its earlier value.
                if (tbls.Contains("Owner"))
                {
                    this.isNewer = IsCatNewer(WTDPCat, WTDP);
                    progressPrimary.SetText(string.Format(WTL.GetMsgSafe(421, "Importing {0}"), WTL.GetMsgSafe(424, "Owner")));
                    // The update selector only matches the owner row whose Nr equals the selected
                    // owner. For example, with owner 3, a source row with Nr 5 and a matching key
                    // is left as it is.
                    dm.ImportTable("Owner", CatalogProperties.Owner_UpdateFields, CatalogProperties.Owner_InsertFields, "", "", MatchPrimaryKeyAndSelectedNrOnly, DataMigration.NotMatchPrimaryKey,
                    "Nr", "");
                    
                    log.Debug("=================== Owners imported for {0}ms", WTDebug.MarkLap(false));
                }

                progressPrimary.PerformStep();

                if (tbls.Contains("MatchCodes"))
                {
                    progressPrimary.SetText(string.Format(WTL.GetMsgSafe(421, "Importing {0}"), WTL.GetMsgSafe(425, "MatchCodes")));
                    // With selected owner 3 the filter becomes "(OwnerNr=3 OR OwnerNr=1)". Rows
                    // with a matching key are updated when their owner is 3, or when their owner
                    // is 1 and isNewer is set.
                    dm.ImportTable("MatchCodes", CatalogProperties.MatchCodes_UpdateFields, CatalogProperties.MatchCodes_InsertFields, "", "", MatchPrimaryKeyAnd_SelectedOwnerOrNewerGalviDex, DataMigration.NotMatchPrimaryKey,
                        groups_keyFieldName, string.Format("(OwnerNr={0} OR OwnerNr=1)", selectedOwnerNr));

                    EntityWatchDog.NotifyMatchCodeChanged(this, 0, UpdateMode.UpdateAny, EntityState.Modified);

                    log.Debug("=================== MatchCodes imported for {0}ms", WTDebug.MarkLap(false));
                }

                progressPrimary.PerformStep();

                // Material groups are imported only for owner 1 and only in a chain: MatGroups2
                // needs MatGroups1 in the list, and MatClasses needs both.
                if (tbls.Contains("MatGroups1"))
                    if (selectedOwnerNr == 1)
                    {
                        progressPrimary.SetText(string.Format(WTL.GetMsgSafe(421, "Importing {0}"), WTL.GetMsgSafe(999, "MatGroups1")));
                        dm.ImportTable("MatGroups1", CatalogProperties.MatGroups1_UpdateFields, "", "", "", DataMigration.MatchPrimaryKey, DataMigration.NotMatchPrimaryKey,
                        "Nr", "");

                        log.Debug("=================== MatGroups1 imported for {0}ms", WTDebug.MarkLap(false));

                        if (tbls.Contains("MatGroups2"))
                        {
                            progressPrimary.SetText(string.Format(WTL.GetMsgSafe(421, "Importing {0}"), WTL.GetMsgSafe(999, "MatGroups2")));
                            dm.ImportTable("MatGroups2", CatalogProperties.MatGroups2_UpdateFields, "", "", "", DataMigration.MatchPrimaryKey, DataMigration.NotMatchPrimaryKey,
                            "Nr", "");

                            log.Debug("=================== MatGroups2 imported for {0}ms", WTDebug.MarkLap(false));

                            if (tbls.Contains("MatClasses"))
                            {
                                progressPrimary.SetText(string.Format(WTL.GetMsgSafe(421, "Importing {0}"), WTL.GetMsgSafe(999, "MatClasses")));
                                dm.ImportTable("MatClasses", CatalogProperties.MatClasses_UpdateFields, "", "", "", DataMigration.MatchPrimaryKey, DataMigration.NotMatchPrimaryKey,
                                "Nr", "");

                                log.Debug("=================== MatClasses imported for {0}ms", WTDebug.MarkLap(false));
                            }
                        }
                    }

                progressPrimary.PerformStep();


                progressPrimary.PerformStep();

                progressPrimary.PerformStep();

                if (tbls.Contains(groups_tblName))
                {
                    progressPrimary.SetText(string.Format(WTL.GetMsgSafe(421, "Importing {0}"), WTL.GetMsgSafe(426, groups_tblName)));
                    // Both selectors are NoCheck because UpdateGroupsTable does its own
                    // update-or-insert decision per row and keeps the parent-child order.
                    dm.ImportTable(groups_tblName, CatalogProperties.Groups_UpdateFields_MSSQL, CatalogProperties.Groups_InsertFields_MSSQL, "", "", DataMigration.NoCheck, DataMigration.NoCheck,
                        groups_keyFieldName, string.Format("(OwnerNr={0})", selectedOwnerNr), "", UpdateGroupsTable);

                    EntityWatchDog.NotifyGroupChange(this, 0, UpdateMode.UpdateAny, EntityState.Modified);

                    log.Debug("=================== Groups imported for {0}ms", WTDebug.MarkLap(false));
                }

                progressPrimary.PerformStep();

                if (tbls.Contains("PartPics"))
                {
                    progressPrimary.SetText(string.Format(WTL.GetMsgSafe(421, "Importing {0}"), WTL.GetMsgSafe(428, "Pictures")));
                    // First pass: updates the selected owner's existing pictures, with source rows
                    // filtered by OwnerNr.
                    dm.ImportTable("PartPics", CatalogProperties.PartPics_UpdateFields, "", "", "", MatchPrimaryKeyAndSelectedOwnerOnly, DataMigration.NotMatchPrimaryKey, groups_keyFieldName, string.Format("(OwnerNr={0})", selectedOwnerNr), "", null, -2);

                    progressPrimary.PerformStep();
                    progressPrimary.SetText(string.Format(WTL.GetMsgSafe(421, "Importing {0}"), WTL.GetMsgSafe(429, "New LanriNor AG Pictures")));
                    // Second pass: updates are disabled and rows come from an insert query.
                    // string.Format passes "{0}" through unchanged and puts the owner number in
                    // slot {1}, so the query keeps a {0} placeholder for ImportTable.
                    dm.ImportTable("PartPics", "", "", "", "", DataMigration.DisableOperation, DataMigration.NotMatchPrimaryKey, groups_keyFieldName, "",
                        string.Format(CatalogProperties.PartPics_GalviDexPartPics_InsertQuery_MSSQL, "{0}", selectedOwnerNr), null, -2);

                    EntityWatchDog.NotifyPartPicChanged(this, 0, UpdateMode.UpdateAny, EntityState.Modified);

                    log.Debug("=================== PartPics imported for {0}ms", WTDebug.MarkLap(false));
                }

                progressPrimary.PerformStep();

                // The status text is set for any owner, but masks (and MasksSub when listed) are
                // imported only for owner 1.
                if (tbls.Contains("Masks"))
                {
                    progressPrimary.SetText(string.Format(WTL.GetMsgSafe(421, "Importing {0}"), WTL.GetMsgSafe(435, "Masks")));
                    if (selectedOwnerNr == 1)
                    {
                        InsertMasks(dm, tbls.Contains("MasksSub"));
                    }

                    log.Debug("=================== Masks/MasksSub imported for {0}ms", WTDebug.MarkLap(false));
                }

                progressPrimary.PerformStep();

                // These three tables are replaced wholesale, and only for owner 1; unlike the
                // other stages, the primary bar steps only when a table is actually imported.
                foreach (string tableName in new string[] { "PartsDefaults", "PartsValidation", "PartsDimming" }) 
                {
                    if (tbls.Contains(tableName))
                        if (selectedOwnerNr == 1)
                        {
                            progressPrimary.SetText(string.Format(WTL.GetMsgSafe(421, "Importing {0}"), WTL.GetMsgSafe(999, tableName)));
                            ReplaceTableContent(dm, tableName);

                            progressPrimary.PerformStep();

                            log.Info(string.Format("=================== {0} imported for {1}ms", tableName, WTDebug.MarkLap(false)));
                        }
                }

                if (tbls.Contains("Parts"))
                {
                    progressPrimary.SetText(string.Format(WTL.GetMsgSafe(421, "Importing {0}"), WTL.GetMsgSafe(427, "Components")));

                    // The && short-circuits, so the question is only asked when the catalog parts
                    // carry UID data. Answering Yes keeps UID in the copied fields.
                    if (CatPartsHasUIDData() &&
                        WTForms.ShowYesNoMessageBox(WTL.GetMsgSafe(48, "Should admin numbers get imported / updated?")) == DialogResult.Yes)
                    {
                        InsertParts(dm, true);
                    }
                    else
                    {
                        InsertParts(dm, false);
                    }

                    EntityWatchDog.NotifyPartDataChange(this, 0, UpdateMode.UpdateAny, EntityState.Modified);

                    log.Debug("=================== Parts imported for {0}ms", WTDebug.MarkLap(false));
                }

                progressPrimary.PerformStep();

            }
            catch (Exception ex)
            {
                WTDebug.Exception2Console(ex);

                throw ex;
            }
            finally
            {
                // Detaching the handlers here stops this DataMigration from driving the progress
                // indicators after the import ends, whether it succeeded or not.
                dm.ProgressChanged -= dm_ProgressChanged;
                dm.TableUpdated -= dm_TableUpdated;
                dm.TableUpdating -= dm_TableUpdating;

                log.Debug("=================== Catalog import finished for {0}ms", WTDebug.StopWatch(false));
            }

        }

        /// <summary>
        /// Kompletten Datenbestand eines Kataloges in einen anderen Kopieren
        /// </summary>
        /// <param name="dm"></param>
        /// <param name="tableName"></param>
        private void ReplaceTableContent(DataMigration dm, string tableName)
        {
            // Emptying the target table first makes the import that follows a full copy of the
            // catalog table rather than a merge with existing rows.
            this.WTDP.ExecuteNonQuery(string.Format("DELETE FROM {0}", tableName));
            dm.ImportTable(tableName);
        }

        /// <summary>
        /// Each table starts with a fresh 100-step secondary bar and a zero baseline for the
        /// deltas.
        /// </summary>
        private void dm_TableUpdating(object sender, TableUpdateEventArgs e)
        {
            progressSecondary.Init(100);
            lastPS = 0;
        }

        /// <summary>
        /// Fills whatever is left of the bar. For example, if the last reported value was 70, the
        /// bar steps 30 more and ends at 100.
        /// </summary>
        private void dm_TableUpdated(object sender, TableUpdateEventArgs e)
        {
            progressSecondary.PerformStep(100 - lastPS);
            lastPS = 100;
        }

        /// <summary>
        /// Steps only by the change since the last report. For example, reports of 40 and then 55
        /// step the bar by 40 and then 15; a repeated value adds nothing.
        /// </summary>
        private void dm_ProgressChanged(object sender, ValueEventArgs<int> e)
        {
            if (lastPS != e.Value)
            {
                progressSecondary.PerformStep(e.Value - lastPS);
                lastPS = e.Value;
            }
        }

        /// <summary>
        /// The update exclusion list for Masks comes from MaskUserFields, based on the user's
        /// answer from RequestUserIfAddAndReplaceMasks. Masks has no insert selector. The returned
        /// count sums both tables, and ImportTables ignores it.
        /// </summary>
        private ulong InsertMasks(DataMigration dm, bool importMasksSub)
        {
            ulong recsAffected = 0;

            recsAffected = dm.ImportTable("Masks", "", "", MaskUserFields(RequestUserIfAddAndReplaceMasks()), "", DataMigration.MatchPrimaryKey, null,
                        "Nr", "");
            if (importMasksSub)
            {
                recsAffected += dm.ImportTable("MasksSub", "", "", CatalogProperties.MasksSub_Update_ExcludeFields, "", DataMigration.MatchPrimaryKey, DataMigration.NotMatchPrimaryKey,
                    "Nr", "");
            }


            return recsAffected;
        }

        /// <summary>
        /// Works on local copies of the exclusion lists, so removing UID affects only this call.
        /// With the flag set, UID values are written on both update and insert; otherwise they are
        /// excluded.
        /// </summary>
        private void InsertParts(DataMigration dm, bool dontExcludeUIDField)
        {
            string Parts_Update_ExcludeFields = CatalogProperties.Parts_Update_ExcludeFields;
            string Parts_Insert_ExcludeFields = CatalogProperties.Parts_Insert_ExcludeFields;

            if (dontExcludeUIDField)
            {
                Parts_Update_ExcludeFields = RemoveFieldExclusion(Parts_Update_ExcludeFields, "UID");
                Parts_Insert_ExcludeFields = RemoveFieldExclusion(Parts_Insert_ExcludeFields, "UID");
            }
            dm.ImportTable("Parts", "", "", Parts_Update_ExcludeFields, Parts_Insert_ExcludeFields, MatchPrimaryKeyAndSelectedOwnerOnly, null, groups_keyFieldName,
                string.Format("(OwnerNr={0})", selectedOwnerNr), "", null, -2);
        }

        #endregion

        #region Groups

        /// <summary>
        /// Free upper-group positions, refilled at the start of each UpdateGroupsTable call.
        /// Dequeue throws InvalidOperationException when more upper groups need a new position than
        /// the queue holds.
        /// </summary>
        internal static Queue<int> availableUpperPositions = null;

        /// <summary>
        /// Custom table handler for the groups import. It starts from every source row with a null
        /// GroupID and lets InsertGroupLevel descend into each subtree, summing the written rows.
        /// </summary>
        internal static ulong UpdateGroupsTable(DbDataAdapter da, DataTable src, DataTable dst, List<string> uFields, List<string> iFields, DataMigration.MatchDataRows tobeUpdated, DataMigration.MatchDataRows tobeInserted = null)
        {
            availableUpperPositions =
                new Queue<int>(Group.GetAllAvailablePositions().Select(intw => intw.Value));

            ulong recsAffected = 0;

            try {
                //Find Upper Groups
                DataView dv = new DataView(src); // not AsDataView: Mono throws PlatformNotSupportedException there
                dv.RowFilter = "GroupID IS NULL";
                foreach (DataRowView upperGroup in dv)
                {
                    recsAffected += InsertGroupLevel(da, upperGroup.Row, src, dst, uFields, iFields, tobeUpdated, tobeInserted);
                }
        }
            finally //switch on 'Set Unique Positions' again; for sake of sanity.
            {
                // Reloads the available positions from the database, so whatever
                // GetAllAvailablePositions keeps reflects the groups just written rather than the
                // dequeued copy.
                Group.GetAllAvailablePositions(refreshFromDB : true);
            }

            return recsAffected;
        }

        internal static bool IsUpperGroup(DataRow dr)
        {
            return dr["GroupID"] == DBNull.Value;
        }

        /// <summary>
        /// Copies a Group and its subgroups 
        /// from the source row (srcDr) to the destination(dst).
        /// </summary>
        /// <param name="da"></param>
        /// <param name="srcDr"></param>
        /// <param name="src"></param>
        /// <param name="dst"></param>
        /// <param name="uFields"></param>
        /// <param name="iFields"></param>
        /// <param name="tobeUpdated"></param>
        /// <param name="tobeInserted"></param>
        /// <returns></returns>
        internal static ulong InsertGroupLevel(DbDataAdapter da, DataRow srcDr, DataTable src, DataTable dst, List<string> uFields, List<string> iFields, DataMigration.MatchDataRows tobeUpdated, DataMigration.MatchDataRows tobeInserted = null)
        {
            // Depth-first: the current row is updated or inserted before its children, so a parent
            // exists in the target before any child that points to it.
            ulong recsAffected = 0;

            // The first column is used as the key; Rows.Find needs dst to have a primary key
            // defined.
            DataRow dstDr = dst.Rows.Find(srcDr[0]);

            //Find Group of Level
            DataView dv = new DataView(src); // not AsDataView: Mono throws PlatformNotSupportedException there
            // The key value is put into the filter text as it is. For example, key 12 gives
            // "GroupID=12", which selects the direct children only.
            dv.RowFilter = string.Format("GroupID={0}", srcDr[0]);

            if (dstDr != null)
            {
                // Position rules for upper groups: if the target row is also an upper group, its
                // Pos is kept. If the target row is a subgroup, a new free position is taken from
                // the queue.
                if (IsUpperGroup(srcDr))
                {
                    if (IsUpperGroup(dstDr))
                    {
                        srcDr["Pos"] = dstDr["Pos"];
                    }
                    else
                    {
                        srcDr["Pos"] = availableUpperPositions.Dequeue();
                    }
                }

                // Counts the row only when UpdateRow reports a change.
                if (DataMigration.UpdateRow(srcDr, dstDr, uFields))
                {
                    recsAffected++;
                }
            }
            else //when a new upper group is inserted it gets its own position assigned to it. 
            {  //Otherwise it could be that we add a new upper group service at the position of one that already exist.
                if (IsUpperGroup(srcDr))
                {
                    srcDr["Pos"] = availableUpperPositions.Dequeue();
                }
                DataMigration.InsertRow(srcDr, iFields, dst, null);
                recsAffected++;

                //here, we need to preserve the surrogate group key and thus insert directly, 
                //afterwards remove the (new) row from tbl. prevent execute twice.
                da.Update(new [] { dst.Rows[dst.Rows.Count-1] });
                // RemoveAt takes the row out of the table instead of marking it deleted, so no
                // later adapter update sends a DELETE for it.
                dst.Rows.RemoveAt(dst.Rows.Count - 1);
            }

            // The child view was filtered before this row was written; each child is handled with
            // the same rules, recursively.
            foreach (DataRowView childDv in dv)
            {
                recsAffected += InsertGroupLevel(da, childDv.Row, src, dst, uFields, iFields, tobeUpdated, tobeInserted);
            }

            return recsAffected;
        }

        #endregion

        #region Import Rowselectors

        //------------------------------------------------------------------------------------

        public bool MatchPrimaryKeyAndSelectedOwnerOnly(DataRow srcDataRow, DataRow dstDataRow)
        {
            // Example with selected owner 3: a key match with OwnerNr 3 gives true, and with
            // OwnerNr 1 gives false.
            return DataMigration.MatchPrimaryKey(srcDataRow, dstDataRow)
                & Convert.ToInt32(srcDataRow["OwnerNr"]).Equals(selectedOwnerNr);
        }

        /// <summary>
        /// Die Zeilenselektion, welche Zeilen innerhalb einer Tabelle gewählt werden sollen.
        /// Wenn GalviDex neuer als der Benutzerkatalog, dann importiere die GalviDex-Datensätze(MDC)
        /// zusätzlich zu den Benutzerkatalog-Datensätzen(USR).
        /// </summary>
        /// <param name="srcDataRow"></param>
        /// <param name="dstDataRow"></param>
        /// <returns></returns>
        public bool MatchPrimaryKeyAnd_SelectedOwnerOrNewerGalviDex(DataRow srcDataRow, DataRow dstDataRow)
        {
            // Example with selected owner 3: a key match with OwnerNr 3 gives true. OwnerNr 1
            // gives true only when isNewer is set, and OwnerNr 2 always gives false.
            if(DataMigration.MatchPrimaryKey(srcDataRow, dstDataRow))
            {
                //Primary keys match.
                if (!Convert.ToInt32(srcDataRow["OwnerNr"]).Equals(selectedOwnerNr))
                {//dont match when the source row doesnt belong to the selected Owner/MasterData
                    //GalviDex-wins policy applies only when the source is GalviDex(MDC) and the target is the user catalog(USR)
                    if (isNewer)
                        //LanriNor AG catalog is newer than the target.
                        return Convert.ToInt32(srcDataRow["OwnerNr"]).Equals(1);
                    return false;
                }
                return true;
            }
            return false;
        }

        public bool MatchPrimaryKeyAndSelectedNrOnly(DataRow srcDataRow, DataRow dstDataRow)
        {
            // Compares Nr rather than OwnerNr, because this selector serves the Owner table, where
            // Nr is the owner's own number.
            return DataMigration.MatchPrimaryKey(srcDataRow, dstDataRow)
                & Convert.ToInt32(srcDataRow["Nr"]).Equals(selectedOwnerNr);
        }

        //------------------------------------------------------------------------------------

        #endregion
    }
}
