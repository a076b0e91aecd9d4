/*
 * Drives the desktop application's sites, part defaults, mask, owner and preset pickers, catalog
 * import, presetting licence check and startup warnings through their real forms and main-menu
 * items, against the shared database WTApplication.WTDP. The nested Dialogs helper runs an action
 * that may open modal forms. While the action runs, a WinForms timer closes every message box and
 * collects its text, and it drives the first visible modal form of a chosen type once. Tests in
 * the "App" collection share one application and database, so tests that change shared state put
 * it back: the site name goes back to "Main site", the current site and extra site are restored,
 * and the preset folder and environment variable are reset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Platform;
using GalviDex.Platform.Controls;
using GalviDex.Platform.WTEntities;
using GalviDex.Platform.WTProcess;
using Xunit;
using Action = System.Action;

namespace GalviDex.Tests
{
    /// <summary>Sites, part defaults, pickers and the startup warnings' "don't show again".</summary>
    [Collection("App")]
    public class SitesTests
    {
        private static WTDataProvider DB => WTApplication.WTDP;

        [Fact]
        public void SitesRenamedAndCreatedFromTheMainMenuAnswerDuplicateAndLicenceLimit()
        {
            // Renaming the only site raises no message box, and the Sites table then holds just
            // the new name.
            Assert.Empty(Dialogs.During(() => Menu("mnuRenamesite").PerformClick(), (SiteForm f) => Type(f, "Plant A")));
            Assert.Equal(new[] { "Plant A" }, SiteNames());

            // The form stays open after the first rejected name, so both names are typed in one
            // drive; each rejection shows one message box, and the texts come back in order.
            var answers = Dialogs.During(() => Menu("mnuNewsite").PerformClick(), (SiteForm f) => { Type(f, "plant a"); Type(f, "Plant B"); });
            // The first name differs from the existing one only in case and is still reported as a
            // duplicate; a different name then hits the one-site licence limit.
            Assert.Equal(new[] { "A site named 'plant a' already exists.", "You already have the maximum number of sites your licence allows." }, answers);
            Assert.Equal(new[] { "Plant A" }, SiteNames());
            // The rename back to "Main site" is needed because later tests look the site up by
            // that name.
            Dialogs.During(() => Menu("mnuRenamesite").PerformClick(), (SiteForm f) => Type(f, "Main site"));
        }

        [Fact]
        public void LicenceAllowsOneSiteAndCaseOnlyOrBlankRenameWritesNothing()
        {
            Assert.Equal(1, ModuleLicense.NumberOfLicensedSites());
            using (var rename = new SiteForm(Site.GetSiteByName(DB, "Main site")))
            {
                // The form is shown non-modally, so its DialogResult can be read directly after
                // each click.
                rename.Show();
                // A change of case only is not saved and leaves the form open, with DialogResult
                // still None.
                Type(rename, "MAIN SITE");
                Assert.Equal(DialogResult.None, rename.DialogResult);
                Type(rename, "   ");                          // spaces are no name
                Assert.Equal(DialogResult.None, rename.DialogResult);
            }
            Assert.Equal(new[] { "Main site" }, SiteNames());
        }

        [Fact]
        public void CurrentSiteChosenFromTheMainMenuBecomesCurrentNr()
        {
            // The second site is inserted straight into the database, past the one-site licence
            // limit that the menu enforces; its Nr is read back after the insert.
            var second = new Site(DB, 0, "Second site"); // a site of an earlier licence: this one allows one
            second.DBInsert();
            try
            {
                Assert.Equal(1, Site.CurrentNr);
                Dialogs.During(() => Menu("mnuCurrentsite").PerformClick(), (CurrentSiteSelect f) =>
                {
                    var list = Find<ListBox>(f, "lstSites");
                    // The list opens with the current site, Nr 1, preselected.
                    Assert.Equal(1, list.SelectedValue);
                    list.SelectedValue = second.Nr;
                    Find<Button>(f, "btnOk").PerformClick();
                });
                Assert.Equal(second.Nr, Site.CurrentNr);
                // Choosing a site updates both the static current Nr and the local settings.
                Assert.Equal(second.Nr, LocalSettings.GetInstance().SiteNr);
            }
            finally
            {
                // This runs in finally so later tests find site 1 current and no extra row, even
                // if an assertion failed.
                Site.CurrentNr = 1;
                second.DBDelete();
            }
        }

        [Fact]
        public void PartDefaultSavesChosenFieldMaskSubMaskAndValue()
        {
            Dialogs.During(() => Menu("mnuPartdefaults").PerformClick(), (PartsDefaultsForm f) =>
            {
                Find<ComboBox>(f, "cboFieldName").SelectedItem = "ValL";
                // Choosing mask 2 refills the sub-mask list, which the next lines check holds
                // codes "00" and "01".
                Find<ComboBox>(f, "cboMask").SelectedValue = 2;
                var subMasks = Find<ComboBox>(f, "cboMasksSub");
                Assert.Equal(new[] { "00", "01" }, subMasks.Items.Cast<MasksSub>().Select(m => m.MasksSubCode));
                // SelectedValue is set as a short to match the sub-masks' value type; this selects
                // sub-mask Nr 5.
                subMasks.SelectedValue = (short)5;
                Find<TextBox>(f, "txtDefaultValue").Text = "12.5";
                Find<Button>(f, "btnOK").PerformClick();
            });
            // The default value is stored as text in ValC, and Single requires exactly one
            // matching row.
            DataRow row = DB.OpenDataTable("SELECT FieldName, MaskNr, MasksSubNr FROM PartsDefaults WHERE ValC='12.5'").Rows.Cast<DataRow>().Single();
            // Numeric columns are converted to Int32 so the comparison does not depend on the
            // column's integer type.
            Assert.Equal(new object[] { "ValL", 2, 5 }, row.ItemArray.Select(v => v is string ? v : (object)Convert.ToInt32(v)));
        }

        [Fact]
        public void PartDefaultSubMaskHoldsItsOwnMask()
        {
            // A part default given sub-mask 3 reports mask 1, taken from the sub-mask.
            var pd = new PartsDefaults { MasksSubNr = 3 };
            Assert.Equal((short)1, pd.MaskNr);
            // Once a sub-mask is set, assigning MaskNr is ignored.
            pd.MaskNr = 2;
            Assert.Equal((short)1, pd.MaskNr);
            Assert.Equal(PDTREE_LEVEL.SUBMASK, pd.TreeLevel);
        }

        [Fact]
        public void MaskThenSubMaskArePickedFromTheirPictures()
        {
            short? mask = null, subMask = null;
            Dialogs.During(() => mask = new MaskSelectForm().GetMaskNr(), (MaskSelectForm f) => Pick(f, "flpMasks", 2));
            // GetMaskNr(1) lists only the sub-masks of mask 1, with codes "01" and "02", and
            // returns the Nr of the picked one.
            Dialogs.During(() => subMask = new MaskSubSelectForm().GetMaskNr(1), (MaskSubSelectForm f) =>
            {
                Assert.Equal(new[] { "01", "02" }, Pictures(f, "flpSubMasks").Select(c => c.Code));
                Pick(f, "flpSubMasks", 3);
            });
            Assert.Equal((short)2, mask);
            Assert.Equal((short)3, subMask);
        }

        [Fact]
        public void OwnerPickerReturnsTheCatalogOwnerNr()
        {
            object owner = null;
            var form = new SelectOwnerForm(DB);
            // The picked owner is reported through the DataChanged event, not through a return
            // value.
            form.DataChanged += (s, e) => owner = e.Value;
            Dialogs.During(() => form.ShowDialog(), (SelectOwnerForm f) =>
            {
                var grid = Find<DataGridView>(f, "dgv_Owners");
                // The row is found by its first cell's text, and making it the current cell
                // selects it before OK.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Demo catalog").Cells[0];
                Find<Button>(f, "btnOK").PerformClick();
            });
            Assert.Equal(10, owner);
        }

        [Fact]
        public void CatalogImportOfAFileThatIsNoCatalogShowsTheErrorAndKeepsTheMainWindow()
        {
            // GetTempFileName creates an empty file; the appended extension gives a new path,
            // which is then filled with plain text.
            string text = Path.GetTempFileName() + ".mdb";
            File.WriteAllText(text, "no database");
            // The second file is a real database made by the fixture that lacks the Owner table,
            // so the import fails at a different point.
            var files = new[] { (text, "not a database"), (Path.Combine(AppFixture.MakeDatabase(), "WTLang.mde"), "no such table: Owner") };
            foreach (var (file, error) in files)
            {
                var answers = Dialogs.During(() => Menu("mnuCatalogimport").PerformClick(), (Form f) =>
                {
                    // The open-file dialog is reached through its form's private owner field, and
                    // its private file-name box and open button are used to answer it.
                    var dialog = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = file;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                });
                // Each failed import shows exactly one message box containing the expected error.
                Assert.Contains(error, Assert.Single(answers));
                Assert.False(((Form)WTForms.MainAppForm).IsDisposed);
            }
        }

        [Fact]
        public void PresettingStaysClosedWithoutItsLicence()
        {
            // The user holds the Presetting right, so only the missing module licence keeps the
            // selection form from opening.
            Assert.True(WTTechApplication.appUser.GetRight("Presetting"));
            Assert.False(ModuleLicense.IsRegistered(ModuleLicense.licType.Presetting));
            bool opened = false;
            Dialogs.During(() => WTPresetting.Start(1), (frmPresetSelect f) => { opened = true; f.Close(); });
            Assert.False(opened);
        }

        [Fact]
        public void PresetSelectReturnsTheChosenDefinition()
        {
            Directory.CreateDirectory(WTDataPaths.PresetDefs);
            // Two definition files are created so the combo has a name other than "Lathe" to
            // switch to.
            foreach (string name in new[] { "Lathe", "Mill" }) File.WriteAllText(Path.Combine(WTDataPaths.PresetDefs, $"WTPS-{name}.xml"), "<Preset/>");
            try
            {
                object preset = null;
                var form = new frmPresetSelect(Shared.UIConstants.SkinIds.Processes, "Lathe");
                form.DataChanged += (s, e) => preset = e.Value;
                Dialogs.During(() => form.ShowDialog(), (frmPresetSelect f) =>
                {
                    var combo = Find<ComboBox>(f, "cboPresetFileDef");
                    // The form preselects the name given to its constructor.
                    Assert.Equal("Lathe", combo.SelectedValue);
                    combo.SelectedValue = "Mill";
                    Find<Button>(f, "btnOK").PerformClick();
                });
                Assert.Equal("Mill", preset);
            }
            finally
            {
                // The finally block deletes the definitions folder recursively so no test leaves
                // files behind.
                Directory.Delete(WTDataPaths.PresetDefs, true);
            }
        }

        [Fact]
        public void DontShowAgainIsKeptInWTLSetXml()
        {
            var settings = LocalSettings.GetInstance();
            string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // For the rest of the test, XDG_CONFIG_HOME points at a new, unique temporary folder;
            // finally restores the previous value, even when it was null.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "gdx-config-" + Guid.NewGuid().ToString("N")));
            try
            {
                // The first warning is shown only while its flag is false.
                settings.NoDispSOld = false;
                // ShowStartupWarnings is private and static, so it is found and called through
                // reflection.
                var startupWarnings = typeof(Program).GetMethod("ShowStartupWarnings", BindingFlags.NonPublic | BindingFlags.Static);
                startupWarnings.Invoke(null, new object[] { settings, WTForms.MainAppForm });
                SOMessageBox sold = Application.OpenForms.OfType<SOMessageBox>().Single(f => f.Visible);
                Assert.Same(WTForms.MainAppForm, sold.Owner); // on top of the main window
                // Although lblNoDisp has a label-style name, it is looked up as a CheckBox, and
                // ticking it before closing sets the don't-show-again flag.
                Find<CheckBox>(sold, "lblNoDisp").Checked = true;
                sold.Close();
                var dbSize = new DBSizeCheckSOMessageBox("Access", 2, new[] { "SQL Server" });
                dbSize.Show();
                Find<CheckBox>(dbSize, "lblNoDisp").Checked = true;
                dbSize.Close();

                settings.WriteToXml();
                // Both flags are cleared in memory before the re-read, so true values can come
                // only from the XML written just before.
                settings.NoDispSOld = settings.NoDispDBSize = false;
                settings.ReReadFromXml();
                Assert.True(settings.NoDispSOld);
                Assert.True(settings.NoDispDBSize);
                startupWarnings.Invoke(null, new object[] { settings, WTForms.MainAppForm });
                // With both flags set, a second startup shows no warning box.
                Assert.DoesNotContain(Application.OpenForms.OfType<SOMessageBox>(), f => f.Visible);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            }
        }

        [Fact]
        public void NoSentinelDriverIsReported()
        {
            Assert.False(HardwareProtection.SentinelDriverVersion(out Version version));
            // When no driver is found, the method returns false and reports version 0.0.
            Assert.Equal(new Version(0, 0), version);
        }

        private static string[] SiteNames() => DB.OpenDataTable("SELECT Name FROM Sites ORDER BY Nr").Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray();

        /// <summary>
        /// Controls.Find searches nested controls, and Single fails if the name is missing or
        /// appears twice.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>
        /// Only the drop-down items of the top-level menus are searched, so item names must be
        /// unique at that level.
        /// </summary>
        private static ToolStripItem Menu(string name) => ((Form)WTForms.MainAppForm).MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Name == name);

        /// <summary>Types a site name and clicks OK.</summary>
        private static void Type(SiteForm form, string name)
        {
            Find<TextBox>(form, "txtSiteName").Text = name;
            Find<Button>(form, "btnOK").PerformClick();
        }

        /// <summary>The picture controls of a mask picker once its background fill has shown them.</summary>
        private static List<MaskSelectControlGeneric> Pictures(Form form, string panel)
        {
            var flp = Find<FlowLayoutPanel>(form, panel);
            // The loop waits up to 200 × 20 ms = 4 s for the panel to appear, pumping messages so
            // the background fill can finish.
            for (int i = 0; i < 200 && !flp.Visible; i++) { Application.DoEvents(); Thread.Sleep(20); }
            Assert.True(flp.Visible);
            var pictures = flp.Controls.OfType<MaskSelectControlGeneric>().ToList();
            // Each picture control must already show an image, not an empty PictureBox.
            Assert.All(pictures, c => Assert.NotNull(c.Controls.OfType<PictureBox>().Single().Image));
            return pictures;
        }

        /// <summary>Clicks the picture of mask nr, then OK.</summary>
        private static void Pick(Form form, string panel, short nr)
        {
            var picture = Pictures(form, panel).Single(c => c.Nr == nr);
            // OnClick is called directly with event arguments that carry the Nr, in place of a
            // mouse click.
            picture.OnClick(picture, new MaskSelectControlEventArgs { Nr = nr });
            Find<Button>(form, "btnOK").PerformClick();
        }

        /// <summary>Runs an action that may show modal dialogs: message boxes are closed (their texts returned), a dialog T is driven once.</summary>
        private static class Dialogs
        {
            /// <summary>
            /// With no drive, only message boxes are closed and their texts collected.
            /// </summary>
            public static List<string> During(Action action) => During<Form>(action, null);

            public static List<string> During<T>(Action action, Action<T> drive) where T : Form
            {
                var texts = new List<string>();
                // This flag ensures drive runs at most once, even though later ticks keep closing
                // message boxes.
                bool driven = false;
                Exception failure = null;
                // WinForms timer ticks run on the UI thread and also fire inside the modal loops
                // that action opens, which is how they reach the dialogs.
                using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    timer.Tick += (s, e) =>
                    {
                        // Message boxes are recognised by their type name, and their text is read
                        // from a private field; ToArray is needed because closing a box changes
                        // OpenForms during enumeration.
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                        {
                            texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                            box.Close();
                        }
                        // Only a visible, modal form of type T is driven, and only while drive is
                        // set and has not yet run.
                        T dialog = drive == null || driven ? null : Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
                        if (dialog == null) return;
                        driven = true;
                        // BeginInvoke runs drive later, outside the tick handler, so message boxes
                        // that drive's clicks raise are closed by later ticks.
                        dialog.BeginInvoke((Action)(() =>
                        {
                            try { drive(dialog); }
                            catch (Exception ex) { failure = ex; dialog.Close(); }
                        }));
                    };
                    timer.Start();
                    action();
                }
                // The failure is rethrown only after action has returned and the timer is
                // disposed, wrapped so the original stays as its inner exception.
                if (failure != null) throw new Exception("Driving the dialog failed", failure);
                return texts;
            }
        }
    }
}
