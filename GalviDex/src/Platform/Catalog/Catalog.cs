using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI.Components;

namespace GalviDex.Platform.Catalog
{
    /// <summary>
    /// Imports the tables of a catalog database (an Access-style file) into the program's database.
    /// This is the target of the Access-style (Jet) data; CatalogMSSQLTarget overrides ImportTables for SQL Server
    /// (CatalogFactory.GetCatalog picks one by the data provider).
    /// </summary>
    public class Catalog
    {
        protected IProgressIndicator progressPrimary;
        protected IProgressIndicator progressSecondary;

        protected int selectedOwnerNr;
        protected bool batchMode;

        /// <summary>Set when the catalog's data are newer than the target's (IsCatNewer).</summary>
        protected bool isNewer;

        protected string groups_tblName = "Groups";
        protected string groups_keyFieldName = "ID";

        /// <summary>The target: the program's database.</summary>
        protected virtual WTDataProvider WTDP { get; set; }

        /// <summary>The source: the catalog database.</summary>
        protected WTDataProvider WTDPCat { get; set; }

        protected WTLanguage WTL { get; private set; }

        protected WTEntityChangeObserver EntityWatchDog => WTEntityChangeObserver.GetInstance();

        public Catalog()
        {
        }

        public Catalog(WTDataProvider wtdp, IProgressIndicator progressIndicator, IProgressIndicator progressIndicatorSecondary,
            int _selectedOwnerNr = 0, bool batchMode = false)
        {
            WTDP = wtdp;
            Initialize(progressIndicator, progressIndicatorSecondary, _selectedOwnerNr, batchMode);
        }

        protected void Initialize(IProgressIndicator progressIndicator, IProgressIndicator progressIndicatorSecondary,
            int _selectedOwnerNr, bool batchMode)
        {
            WTDP = WTDP ?? WTDataProvider.GetDefaultInstance();
            WTL = WTLanguage.GetDefaultInstance();
            progressPrimary = progressIndicator ?? new DummyProgressIndicator();
            progressSecondary = progressIndicatorSecondary ?? new DummyProgressIndicator();
            selectedOwnerNr = _selectedOwnerNr;
            this.batchMode = batchMode;
        }

        /// <summary>
        /// Imports the given tables of the catalog database file into the target database.
        /// </summary>
        public void Import(string catalogFileName, List<string> tables)
        {
            WTDPCat = WTDataProvider.GetInstance(catalogFileName, openConnectionImmediately: true);
            try
            {
                ImportTables(tables);
            }
            finally
            {
                progressPrimary.Hide();
            }
        }

        /// <summary>
        /// Imports the selected owner's rows of the given tables, as CatalogMSSQLTarget does: the fields the
        /// catalog keeps are updated, new rows inserted, the user's own fields left as they are; new upper
        /// groups get free positions; masks, material groups and part settings come only from the maker (owner 1).
        /// </summary>
        protected internal virtual void ImportTables(List<string> tbls)
        {
            Cursor.Current = Cursors.WaitCursor;

            progressPrimary.Show();
            progressPrimary.Init(tbls.Count + 2); // for partspics (2x) + parts + masks(+MasksSub)
            progressPrimary.SetText(WTL.GetMsgSafe(420, "Initialization"));
            progressPrimary.PerformStep();

            DataMigration dm = new DataMigration(WTDPCat, WTDP, WTL);
            dm.TableUpdating += (s, e) => progressSecondary.Init(100);
            int lastPS = 0;
            dm.ProgressChanged += (s, e) =>
            {
                if (e.Value > lastPS)
                {
                    progressSecondary.PerformStep(e.Value - lastPS);
                }
                lastPS = e.Value;
            };
            var owner = new Dictionary<string, object> { { "@OwnerNr", selectedOwnerNr } };
            Action<string> step = name =>
            {
                lastPS = 0;
                progressPrimary.SetText(string.Format(WTL.GetMsgSafe(421, "Importing {0}"), name));
                progressPrimary.PerformStep();
            };

            if (tbls.Contains("Owner"))
            {
                isNewer = IsCatNewer(WTDPCat, WTDP);
                step(WTL.GetMsgSafe(424, "Owner"));
                dm.ImportTable("Owner", CatalogProperties.Owner_UpdateFields, CatalogProperties.Owner_InsertFields, "", "", DataMigration.MatchPrimaryKey, DataMigration.NotMatchPrimaryKey,
                    "Nr", "Nr = @OwnerNr", parameters: owner);
            }

            if (tbls.Contains("MatchCodes"))
            {
                // the maker's codes come along; they replace the target's only when the catalog is newer
                step(WTL.GetMsgSafe(425, "MatchCodes"));
                dm.ImportTable("MatchCodes", CatalogProperties.MatchCodes_UpdateFields, CatalogProperties.MatchCodes_InsertFields, "", "",
                    (src, dst) => DataMigration.MatchPrimaryKey(src, dst) && (Convert.ToInt32(src["OwnerNr"]) == selectedOwnerNr || isNewer), DataMigration.NotMatchPrimaryKey,
                    groups_keyFieldName, "(OwnerNr = @OwnerNr OR OwnerNr = 1)", parameters: owner);
                EntityWatchDog.NotifyMatchCodeChanged(this, 0, UpdateMode.UpdateAny, EntityState.Modified);
            }

            if (selectedOwnerNr == 1 && tbls.Contains("MatGroups1"))
            {
                step(WTL.GetMsgSafe(999, "MatGroups1"));
                dm.ImportTable("MatGroups1", CatalogProperties.MatGroups1_UpdateFields, "", "", "", DataMigration.MatchPrimaryKey, DataMigration.NotMatchPrimaryKey, "Nr", "");
                if (tbls.Contains("MatGroups2"))
                {
                    step(WTL.GetMsgSafe(999, "MatGroups2"));
                    dm.ImportTable("MatGroups2", CatalogProperties.MatGroups2_UpdateFields, "", "", "", DataMigration.MatchPrimaryKey, DataMigration.NotMatchPrimaryKey, "Nr", "");
                    if (tbls.Contains("MatClasses"))
                    {
                        step(WTL.GetMsgSafe(999, "MatClasses"));
                        dm.ImportTable("MatClasses", CatalogProperties.MatClasses_UpdateFields, "", "", "", DataMigration.MatchPrimaryKey, DataMigration.NotMatchPrimaryKey, "Nr", "");
                    }
                }
            }

            if (tbls.Contains(groups_tblName))
            {
                step(WTL.GetMsgSafe(426, groups_tblName));
                dm.ImportTable(groups_tblName, CatalogProperties.Groups_UpdateFields, CatalogProperties.Groups_InsertFields, "", "", DataMigration.NoCheck, DataMigration.NoCheck,
                    groups_keyFieldName, "OwnerNr = @OwnerNr", "", CatalogMSSQLTarget.UpdateGroupsTable, parameters: owner);
                EntityWatchDog.NotifyGroupChange(this, 0, UpdateMode.UpdateAny, EntityState.Modified);
            }

            if (tbls.Contains("PartPics"))
            {
                step(WTL.GetMsgSafe(428, "Pictures"));
                dm.ImportTable("PartPics", CatalogProperties.PartPics_UpdateFields, "", "", "", DataMigration.MatchPrimaryKey, DataMigration.NotMatchPrimaryKey,
                    groups_keyFieldName, "OwnerNr = @OwnerNr", "", null, DataMigration.CHUNKS_BY_RECORD_SIZE, owner);
                step(WTL.GetMsgSafe(429, "New LanriNor AG Pictures"));
                dm.ImportTable("PartPics", "", "", "", "", DataMigration.DisableOperation, DataMigration.NotMatchPrimaryKey, groups_keyFieldName, "",
                    CatalogProperties.PartPics_GalviDexPartPics_InsertQuery, null, DataMigration.CHUNKS_BY_RECORD_SIZE, owner);
                EntityWatchDog.NotifyPartPicChanged(this, 0, UpdateMode.UpdateAny, EntityState.Modified);
            }

            if (selectedOwnerNr == 1 && tbls.Contains("Masks"))
            {
                step(WTL.GetMsgSafe(435, "Masks"));
                dm.ImportTable("Masks", "", "", MaskUserFields(RequestUserIfAddAndReplaceMasks()), "", DataMigration.MatchPrimaryKey, null, "Nr", "");
                if (tbls.Contains("MasksSub"))
                {
                    dm.ImportTable("MasksSub", "", "", CatalogProperties.MasksSub_Update_ExcludeFields, "", DataMigration.MatchPrimaryKey, DataMigration.NotMatchPrimaryKey, "Nr", "");
                }
            }

            foreach (string tableName in new[] { "PartsDefaults", "PartsValidation", "PartsDimming" }.Where(t => selectedOwnerNr == 1 && tbls.Contains(t)))
            {
                step(WTL.GetMsgSafe(999, tableName));
                WTDP.ExecuteNonQuery(string.Format("DELETE FROM {0}", tableName));
                dm.ImportTable(tableName);
            }

            if (tbls.Contains("Parts"))
            {
                step(WTL.GetMsgSafe(427, "Components"));
                string updateExclude = CatalogProperties.Parts_Update_ExcludeFields, insertExclude = CatalogProperties.Parts_Insert_ExcludeFields;
                if (CatPartsHasUIDData() &&
                    WTForms.ShowYesNoMessageBox(WTL.GetMsgSafe(48, "Should admin numbers get imported / updated?")) == DialogResult.Yes)
                {
                    updateExclude = RemoveFieldExclusion(updateExclude, "UID");
                    insertExclude = RemoveFieldExclusion(insertExclude, "UID");
                }
                dm.ImportTable("Parts", "", "", updateExclude, insertExclude, DataMigration.MatchPrimaryKey, null, groups_keyFieldName,
                    "OwnerNr = @OwnerNr", "", null, DataMigration.CHUNKS_BY_RECORD_SIZE, owner);
                EntityWatchDog.NotifyPartDataChange(this, 0, UpdateMode.UpdateAny, EntityState.Modified);
            }
        }

        /// <summary>True if the catalog's data were released after the target's (WTData.Release).</summary>
        protected bool IsCatNewer(WTDataProvider cat, WTDataProvider dst)
        {
            return cat.DBDate > dst.DBDate;
        }

        /// <summary>True if any part of the selected owner in the catalog has an admin number (UID).</summary>
        protected bool CatPartsHasUIDData()
        {
            return WTDPCat.ExecuteScalar("SELECT TOP 1 1 FROM Parts WHERE OwnerNr = @OwnerNr AND UID IS NOT NULL AND UID <> ''",
                new[] { "@OwnerNr" }, new object[] { selectedOwnerNr }) != null;
        }

        /// <summary>
        /// Asks whether the user's captions of the masks get replaced by the catalog's; never in batch mode.
        /// </summary>
        protected bool RequestUserIfAddAndReplaceMasks()
        {
            return !batchMode &&
                WTForms.ShowYesNoMessageBox(WTL.GetMsgSafe(999, "Should the user captions of the masks get replaced?")) == DialogResult.Yes;
        }

        /// <summary>The fields of Masks left out of the update: the user captions too unless they get replaced.</summary>
        protected string MaskUserFields(bool replaceUserFields)
        {
            return replaceUserFields
                ? CatalogProperties.Masks_Update_ExcludeFields
                : CatalogProperties.Masks_Update_ExcludeFields + "," + CatalogProperties.Masks_Update_ExcludeUserFields;
        }

        /// <summary>The comma-separated field list without the given field.</summary>
        protected string RemoveFieldExclusion(string csvFields, string field)
        {
            return string.Join(",", csvFields.Split(',')
                .Select(f => f.Trim())
                .Where(f => f.Length > 0 && !string.Equals(DBMetaConfigReader.UnwrapFName(f), field, StringComparison.OrdinalIgnoreCase)));
        }
    }
}
