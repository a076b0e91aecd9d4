/*
 * Drives the material forms, the class search and the print paths directly, reaching private
 * fields and handlers through the reflection helpers F and Call, against the seed data of the
 * shared App fixture. Answering sets the chosen DialogResult on each open MessageBoxForm from a
 * WinForms timer while an action runs. Results are checked with plain SQL through
 * WTApplication.WTDP. The last test checks filter criterion rules and when a MaterialFormResult
 * counts as cancelled.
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
using GalviDex.Base.UI.Search;
using GalviDex.Platform;
using GalviDex.Platform.Controls;
using GalviDex.Platform.WTEntities;
using Xunit;

namespace GalviDex.Tests
{
    /// <summary>Materials, material and class pickers, print.</summary>
    [Collection("App")]
    public class MaterialsTests
    {
        /// <summary>
        /// Shorthands for the application's data provider used by every check in this class.
        /// </summary>
        private static WTDataProvider DB => WTApplication.WTDP;
        private static object Scalar(string sql) => DB.ExecuteScalar(sql);
        private static int Count(string sql) => Convert.ToInt32(Scalar(sql));

        /// <summary>
        /// Walks up the base-type chain, because GetField with the Instance flag does not return
        /// private fields declared in a base class. Throws MissingFieldException when no level has
        /// the field.
        /// </summary>
        private static T F<T>(object o, string name)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// At each level only the methods declared there are searched, and the first one with a
        /// matching name and parameter count is invoked. Overloads with the same count are not told
        /// apart.
        /// </summary>
        private static object Call(object o, string name, params object[] args)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                if (m != null) return m.Invoke(o, args);
            }
            throw new MissingMethodException(name);
        }

        /// <summary>Answers the message boxes that an action shows; returns their texts.</summary>
        private static List<string> Answering(DialogResult answer, System.Action action)
        {
            var texts = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        // Setting DialogResult on a modal form ends its modal loop, so the code
                        // under test receives this answer.
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        /// <summary>
        /// The form's current entity is a Material, and its Nr identifies the row in Materials.
        /// </summary>
        private static long Nr(EditMaterialForm form) => ((Material)form.CurrentEntity).Nr;
        /// <summary>
        /// Returns null when the column is not text, because of the "as string" cast.
        /// </summary>
        private static string Field(long nr, string column) => Scalar($"SELECT [{column}] FROM Materials WHERE Nr = {nr}") as string;

        [Fact]
        public void MaterialsAreCreatedCopiedEditedAndDeleted()
        {
            var form = EditMaterialForm.GetInstance();
            form.Show();
            Application.DoEvents();
            Assert.False(form.btnNew.Enabled);   // New waits for a licence (WTLicense), none here
            Assert.False(form.btnCopy.Visible);  // the form hides Copy

            // What New and Copy run (with a licence, New's button): each asks, then inserts a row.
            Assert.Single(Answering(DialogResult.OK, () => Call(form, "HandleNewButtonClick")));
            // After New the form shows the inserted material, so its Nr is the new row's.
            long first = Nr(form);
            Assert.Equal(1L, Convert.ToInt64(Scalar($"SELECT MatClassNr FROM Materials WHERE Nr = {first}")));   // the lowest class
            Assert.Single(Answering(DialogResult.OK, () => Call(form, "HandleNewButtonClick")));
            long second = Nr(form);
            Assert.NotEqual(first, second);
            // Copy is reached through the header because its button is hidden, and it asks once,
            // like New.
            Assert.Single(Answering(DialogResult.OK, () => form.wtMasterDataHeader.OnCopyButtonClick(EventArgs.Empty)));
            long copy = Nr(form);
            // Three distinct rows exist: two new materials and the copy.
            Assert.Equal(3, Count($"SELECT COUNT(*) FROM Materials WHERE Nr IN ({first}, {second}, {copy})"));

            // Edit fields and the class, save with the Save button.
            F<TextBox>(form, "txt_Description").Text = "Tool steel";
            F<TextBox>(form, "txt_DIN").Text = "X153CrMoV12";
            var classes = F<MatClassesComboBox>(form, "cboClassNr");
            // Choosing class 2 makes the combo report DMC "121".
            classes.SelectedValue = 2;
            Assert.Equal("121", classes.CurrentDMC);
            form.ValidateChildren();           // as leaving the combo does
            form.btnSave.PerformClick();
            Assert.Equal("Tool steel", Field(copy, "Description"));
            Assert.Equal("X153CrMoV12", Field(copy, "DIN"));
            Assert.Equal(2L, Convert.ToInt64(Scalar($"SELECT MatClassNr FROM Materials WHERE Nr = {copy}")));

            // "Enter ID": a bad or unknown number keeps the material, a known one loads it.
            form.ApplyNewData("abc");
            // 99999 is taken to be absent from the seed data, so the copy stays loaded.
            form.ApplyNewData("99999");
            Assert.Equal(copy, Nr(form));
            form.ApplyNewData(first.ToString());
            Assert.Equal(first, Nr(form));

            // Delete asks, then removes the row and empties the form.
            Assert.Single(Answering(DialogResult.OK, () => form.btnDelete.PerformClick()));
            // After Delete the form holds no entity.
            Assert.Null(form.CurrentEntity);
            Assert.Equal(0, Count($"SELECT COUNT(*) FROM Materials WHERE Nr = {first}"));
            form.Close();
            DB.ExecuteNonQuery($"DELETE FROM Materials WHERE Nr IN ({second}, {copy})");   // the finder's test expects the seed materials
        }

        [Fact]
        public void NoteEditorPopupWritesAndDeletesTheNote()
        {
            // Opens the edit form on material 1. The note editor below works on note 7 of
            // NoteTools.
            var form = EditMaterialForm.GetInstance(1);
            form.Show();
            var parent = F<Control>(form, "btnSearchMaterials");
            // Opens the note popup anchored at the search button and finds the one visible Popup
            // in ToolStripManager's private static "toolstrips" list of weak references. It then
            // types into the editor's text box and closes the popup.
            void Edit(string text)
            {
                Call(form, "EditNote", new NoteTools(DB, 7), parent);
                var popup = ((List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
                    .Select(w => w.Target).OfType<Popup>().Single(p => p.Visible);
                var editor = (NoteEditorPopup)((ToolStripControlHost)popup.Items[0]).Control;
                F<TextBox>(editor, "txtNote").Text = text;
                // Closing commits: non-empty text writes the note, and empty text deletes its row,
                // as the checks below show.
                popup.Close();
            }
            Edit("Regrind after 200 parts");
            Assert.Equal("Regrind after 200 parts", Scalar("SELECT NoteText FROM NoteTools WHERE Nr = 7"));
            Edit("");
            Assert.Equal(0, Count("SELECT COUNT(*) FROM NoteTools WHERE Nr = 7"));
            form.Close();
        }

        [Fact]
        public void MaterialIsFoundByWildcardFilterAndByClassification()
        {
            // SelectOnly mode: the form is used to pick a material, reported through
            // DataCommitted.
            var form = MaterialForm.GetInstance(MaterialFormPreviewMode.SelectOnly);
            MaterialFormResult result = null;
            form.DataCommitted += (s, e) => result = e;
            form.Show();
            Call(form, "OnActivated", EventArgs.Empty);    // no window manager here to activate it
            F<TabControl>(form, "tabMatClass").SelectedTab = F<TabPage>(form, "tabMaterialsPage");
            var grid = F<DataGridView>(form, "dgvMaterials");
            // Filtering hides grid rows instead of removing them, so only visible rows count.
            var visible = new Func<DataGridView, List<string>>(g => g.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => (string)r.Cells["Description"].Value).ToList());

            var stNr = F<CriterionTextBox>(form, "customCriteria0");
            // Becomes StNr LIKE '*1.72*', as the rules test shows.
            stNr.EnforceText("1.72*");     // StNr, as typed
            Assert.Equal(new[] { "Tempering steel" }, visible(grid));
            stNr.EnforceText("*401");
            Assert.Equal(new[] { "Case-hardening steel" }, visible(grid));
            // The last filter text is kept in AppUserSelections.SelMatFormFilter1.
            Assert.Equal("*401", AppUserSelections.GetInstance().SelMatFormFilter1);
            stNr.EnforceText("");
            F<CheckBox>(form, "chkMineOnly").Checked = true;        // materials with a User entry
            Assert.Equal(new[] { "Tempering steel" }, visible(grid));
            F<CheckBox>(form, "chkMineOnly").Checked = false;

            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Description"].Value == "Tempering steel").Cells["Description"];
            Call(form, "btnSelectMaterial_Click", null, null);
            // The pick is reported both through the event and in the static
            // SelectedEntity<Material>.KeyValue.
            Assert.Equal(2, result.MatNr);
            Assert.Equal(2, SelectedEntity<Material>.KeyValue);

            // From the edit form's search button, by classification: Steel -> Alloyed steel -> 121.
            var edit = EditMaterialForm.GetInstance(1);
            edit.Show();
            Call(edit, "btnSearchMaterials_Click", null, null);
            Assert.Equal("111", AppUserSelections.GetInstance().SelMatFormDMC);     // the edited material's class
            // Activated again so the form takes over the class stored by the search button.
            Call(form, "OnActivated", EventArgs.Empty);
            F<TabControl>(form, "tabMatClass").SelectedTab = F<TabPage>(form, "tabClassificationPage");
            var g2 = F<DataGridView>(form, "dgv_MatGroups2");
            // Selecting a group narrows both the class grid and the class's material grid.
            g2.CurrentCell = g2.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Description"].Value == "Alloyed steel").Cells["Description"];
            Assert.Equal(new[] { "42CrMo4" }, F<DataGridView>(form, "dgv_MatClasses").Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => (string)r.Cells["Quality"].Value));
            Assert.Equal(new[] { "Tempering steel" }, visible(F<DataGridView>(form, "dgvMCMaterials")));
            // Committing the class sends its material to the edit form, which loads material 2 and
            // stores DMC "121".
            Call(form, "btnSelectMatClass_Click", null, null);
            Assert.Equal(2L, ((Material)edit.CurrentEntity).Nr);
            Assert.Equal("121", AppUserSelections.GetInstance().SelMatFormDMC);
            edit.Close();
        }

        [Fact]
        public void ClassSearchCommitsTheChosenClass()
        {
            var form = ClassSearch.GetInstance();
            int? chosen = null;
            bool cancelled = false;
            form.DataCommitted += (s, e) => chosen = e.ValueAsInt;
            form.Cancelled += (s, e) => cancelled = true;
            form.Show();
            var g1 = F<ListBox>(form, "lboClassGroups1");
            var g2 = F<ListBox>(form, "lboClassGroups2");
            var classes = F<ListBox>(form, "lboClasses");
            g1.SelectedIndex = 0;
            // Picks the group by name, because its index depends on the seed data.
            g2.SelectedIndex = g2.Items.Cast<ClassGroup2>().ToList().FindIndex(g => g.Name == "Milling cutters");
            Assert.Equal(new[] { "End mills" }, classes.Items.Cast<Class>().Select(c => c.Name));
            classes.SelectedIndex = 0;
            F<Button>(form, "btn_OK").PerformClick();
            // The chosen class reaches the handler as ValueAsInt and is also stored in
            // SelectedEntity<Class>.KeyValue.
            Assert.Equal(2, chosen);
            Assert.Equal(2, SelectedEntity<Class>.KeyValue);

            form = ClassSearch.GetInstance();       // reopened on the stored class; OK without a class cancels
            form.Cancelled += (s, e) => cancelled = true;
            form.Show();
            // The reopened form preselects the class stored by the previous OK.
            Assert.Equal("End mills", ((Class)F<ListBox>(form, "lboClasses").SelectedItem).Name);
            // OK with no class selected raises Cancelled instead of DataCommitted.
            F<ListBox>(form, "lboClasses").ClearSelected();
            F<Button>(form, "btn_OK").PerformClick();
            Assert.True(cancelled);
        }

        [Fact]
        public void PrintFillsTheIdListAndTheReportingProgramReportsThoseRows()
        {
            // The reporting program writes its output to this file under the application root.
            string report = Path.Combine(WTIO.WTApplicationRootDirectory, "OBRETIX-Reporting", "OBRETIX-Reporting.txt");
            // Deletes the old report first so a stale file cannot pass. Then it polls up to 200 ×
            // 100 ms and waits 300 ms more before reading.
            string Printed(System.Action print)
            {
                File.Delete(report);
                print();
                for (int i = 0; i < 200 && !File.Exists(report); i++) Thread.Sleep(100);
                Thread.Sleep(300);
                return File.ReadAllText(report);
            }
            // First column of each row as long, used to compare WTDIDList with Materials.
            List<long> Ids(string sql) => DB.OpenDataTable(sql).Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r[0])).ToList();

            // The material list's print button: every listed material.
            var list = MaterialForm.GetInstance(MaterialFormPreviewMode.SelectOnly);
            list.Show();
            F<CriterionTextBox>(list, "customCriteria0").EnforceText("");
            string text = Printed(() => Call(list, "btnPrintMaterials_Click", null, null));
            // With the filter empty, the list holds every material, and WTDIDList receives exactly
            // their Nrs.
            Assert.Equal(Ids("SELECT Nr FROM Materials ORDER BY Nr"), Ids("SELECT ID FROM WTDIDList ORDER BY ID"));
            Assert.Contains(@"Report root\8-Admin\Materials", text);
            Assert.Contains("Description=Case-hardening steel", text);
            Assert.Contains("Description=Tempering steel", text);
            list.Hide();

            // The edit form's title bar print by a second user: the current material only; the last list is gone.
            DB.ExecuteNonQuery("INSERT INTO AppUsers (Name, PHash) VALUES ('j13printer', '')");
            // The current user is swapped for the print and restored in the finally block, so
            // later tests run as the original user.
            AppUser admin = WTTechApplication.appUser;
            WTTechApplication.appUser = AppUser.GetUserByName(DB, "j13printer");
            var form = EditMaterialForm.GetInstance(2);
            form.Show();
            try { text = Printed(() => Call(F<Control>(form, "Titlebar"), "OnPrintClicked", EventArgs.Empty)); }
            finally { WTTechApplication.appUser = admin; }
            // WTDIDList rows are kept per AppUserId, and the second user's list holds only
            // material 2.
            Assert.Equal(new[] { 2L }, Ids($"SELECT ID FROM WTDIDList WHERE AppUserId = {Scalar("SELECT AppUserId FROM AppUsers WHERE Name = 'j13printer'")}"));
            Assert.Contains("Description=Tempering steel", text);
            // The previous list, printed by the other user, does not appear.
            Assert.DoesNotContain("Case-hardening steel", text);
            form.Close();
        }

        [Fact]
        public void Rules_FiltersMatchAnywhereWildcardsOnlyAtTheEndsNoChoiceIsACancel()
        {
            // A text criterion on the column StNr.
            var c = new StringTextCriterion("StNr");
            c.Set("1.72*");
            Assert.Equal("StNr LIKE '*1.72*'", c.FilterString);   // a filter matches anywhere in the field
            c.Set("401");
            Assert.Equal("StNr LIKE '*401*'", c.FilterString);
            // A wildcard in the middle throws ArgumentException and leaves FilterString empty.
            Assert.Throws<ArgumentException>(() => c.Set("1*7"));
            Assert.Equal("", c.FilterString);
            var nr = new IntTextCriterion("Nr");
            nr.Set(" >5");
            Assert.Equal("Nr >5", nr.FilterString);     // a space before the operator

            // A result built without a class counts as cancelled, and one with classNr set does
            // not.
            Assert.True(new MaterialFormResult().IsCancelled);
            Assert.False(new MaterialFormResult(classNr: 2).IsCancelled);
        }
    }
}
