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
        /// Copies each table: rows whose key is in the target are updated, the others inserted.
        /// </summary>
        protected internal virtual void ImportTables(List<string> tbls)
        {
            Cursor.Current = Cursors.WaitCursor;

            progressPrimary.Show();
            progressPrimary.Init(tbls.Count + 1);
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

            foreach (string tableName in tbls)
            {
                progressPrimary.SetText(string.Format(WTL.GetMsgSafe(421, "Importing {0}"), WTL.GetMsgSafe(999, tableName)));
                lastPS = 0;
                dm.ImportTable(tableName);
                progressPrimary.PerformStep();
            }

            if (tbls.Contains("MatchCodes"))
                EntityWatchDog.NotifyMatchCodeChanged(this, 0, UpdateMode.UpdateAny, EntityState.Modified);
            if (tbls.Contains(groups_tblName))
                EntityWatchDog.NotifyGroupChange(this, 0, UpdateMode.UpdateAny, EntityState.Modified);
            if (tbls.Contains("PartPics"))
                EntityWatchDog.NotifyPartPicChanged(this, 0, UpdateMode.UpdateAny, EntityState.Modified);
            if (tbls.Contains("Parts"))
                EntityWatchDog.NotifyPartDataChange(this, 0, UpdateMode.UpdateAny, EntityState.Modified);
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
