/*
 * Runs a three-step class picker. Loading the form fills the first group list. Each selection
 * refills the next list to its right, and a class number saved from an earlier choice is restored
 * by selecting its parent groups top-down. Select or a double-click stores the chosen class number
 * in SelectedEntity<Class>.KeyValue and raises DataCommitted. Cancel, or Select with no class
 * chosen, raises Cancelled. Subclasses supply the three list boxes through the virtual properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;
using GalviDex.Platform.WTEntities;
using GalviDex.Shared.UIConstants;

namespace GalviDex.Platform
{
    [SkinInfo(SkinIds.Tooling)]
    public class ClassSearchBaseForm : WTChildForm
    {
        /// <summary>
        /// Lists the boxes in parent-to-child order: groups1, groups2, classes. It is built on the
        /// first Load.
        /// </summary>
        protected List<ClassesGroupsListBox> LboList;
        private readonly AppUserSelections AppUserSel = AppUserSelections.GetInstance();

        protected virtual ClassGroups1ListBox lbo_ClassGroups1 { set; get; }
        protected virtual ClassGroups2ListBox lbo_ClassGroups2 { set; get; }
        protected virtual ClassesListBox lbo_Classes { set; get; }


        protected ClassSearchBaseForm() : base()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Returns this so GetInstance can chain the call and hand back the cleaned form.
        /// </summary>
        protected ClassSearchBaseForm RemoveSubscribers()
        {
            DataCommitted = null;
            Cancelled = null;
            return this;
        }


        /// <summary>
        /// An index above 0 returns the previous box; for example, lbo_Classes at index 2 gives
        /// lbo_ClassGroups2. The first box, or a box not in the list (index -1), gives null.
        /// </summary>
        protected ClassesGroupsListBox GetParentLbo(ClassesGroupsListBox lbo)
        {
            if (LboList.IndexOf(lbo) > 0)
                return LboList[LboList.IndexOf(lbo) - 1];
            else
                return null;
        }


        /// <summary>
        /// An index below Count-1 returns the next box, and the last box gives null. A box not in
        /// the list has index -1 and so yields the first box.
        /// </summary>
        protected ClassesGroupsListBox GetChildLbo(ClassesGroupsListBox lbo)
        {
            if (LboList.IndexOf(lbo) < LboList.Count - 1)
                return LboList[LboList.IndexOf(lbo) + 1];
            else
                return null;
        }


        /// <summary>
        /// The subclass must already have set all three list properties, or this fails. The null
        /// check in Load keeps the handlers from being attached twice.
        /// </summary>
        private void InitializeLbos()
        {
            LboList = new ClassesGroupsListBox[] { lbo_ClassGroups1, lbo_ClassGroups2, lbo_Classes }.ToList();

            lbo_ClassGroups1.SelectedIndexChanged += lbo_ClassGroups1_SelectedIndexChanged;
            lbo_ClassGroups2.SelectedIndexChanged += lbo_ClassGroups2_SelectedIndexChanged;
            lbo_Classes.SelectedIndexChanged += lbo_Classes_SelectedIndexChanged;
            lbo_Classes.DoubleClick += lbo_Classes_DoubleClick;
        }


        #region Event-handlers ==================================================
        /// <summary>
        /// The first list is filled before the saved selection is restored, because
        /// SetSelectedItemByNr searches the list's loaded data. Without WTDP the first list stays
        /// unfilled.
        /// </summary>
        private void ClassSearchBaseForm_Load(object sender, EventArgs e)
        {
            if (IsDesignMode)
                return;

            if (LboList == null)
                InitializeLbos();

            if (WTDP != null)
                lbo_ClassGroups1.ApplyData(new ClassGroups1List(WTDP));

            RestoreSavedClassNr();

            btn_OK.Select();
        }


        /// <summary>
        /// With no selection, the second list gets a ClassGroups2List built with 0.
        /// </summary>
        protected virtual void lbo_ClassGroups1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbo_ClassGroups1.IsItemSelected)
            {
                lbo_ClassGroups2.ApplyData((lbo_ClassGroups1.SelectedItem as ClassGroup1).CG2List);
            }
            else
            {
                lbo_ClassGroups2.ApplyData(new ClassGroups2List(WTDP, 0));
            }
        }


        /// <summary>
        /// With no selection, the class list gets a ClassesList built with 0.
        /// </summary>
        protected virtual void lbo_ClassGroups2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbo_ClassGroups2.IsItemSelected)
            {
                lbo_Classes.ApplyData((lbo_ClassGroups2.SelectedItem as ClassGroup2).Classes);
            }
            else
            {
                lbo_Classes.ApplyData(new ClassesList(WTDP, 0));
			}
		}


        /// <summary>
        /// This is an empty hook that subclasses can override.
        /// </summary>
        protected virtual void lbo_Classes_SelectedIndexChanged(object sender, EventArgs e) { }

        #endregion Event-handlers


        #region Events ==================================================
        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, LogDestination.None, "%date %exacttime [%pid-%thread] %level %class - %message", null);
        public event EventHandler<SearchValueEventArgs<int>> DataCommitted;
        protected void OnDataCommitted(int classNr)
        {
            DataCommitted?.Invoke(this, new SearchValueEventArgs<int>(classNr));
        }


        public event EventHandler Cancelled;
        /// <summary>
        /// Handlers receive null instead of an EventArgs instance.
        /// </summary>
        protected void OnCancelled()
        {
            Cancelled?.Invoke(this, null);
        }

        #endregion Events


        #region UI-Event-Handler

        /// <summary>
        /// The commit happens only when the dialog was not aborted and a class is selected.
        /// SelectedValue must box a long, because the unboxing cast throws for any other type.
        /// Convert.ToInt32 throws OverflowException above int range, so the later int cast cannot
        /// truncate. KeyValue is set before the event is raised, so handlers already see the new
        /// value.
        /// </summary>
        private void ApplyData(bool aborted)
        {
            if (!aborted && lbo_Classes.IsItemSelected)
            {
                long classNr = (long)(lbo_Classes.SelectedValue);
                SelectedEntity<Class>.KeyValue = Convert.ToInt32(classNr);
                OnDataCommitted((int)classNr);
            }
            else
                OnCancelled();
        }


        /// <summary>
        /// The class number saved by the last commit is looked up to find its group numbers.
        /// Without a saved number, nothing is selected.
        /// </summary>
        private void RestoreSavedClassNr()
        {
            int? i = SelectedEntity<Class>.KeyValue;
            if (i != null)
            {
                string sql;
                sql  = "SELECT Classes.Nr AS ClassNr, ";
                sql += "Classes.ClassGroup2Nr, ";
                sql += "ClassGroups2.ClassGroup1Nr ";
                sql += "FROM (Classes";
                sql += " INNER JOIN ClassGroups2";
                sql += " ON ClassGroups2.Nr=Classes.ClassGroup2Nr)";
                sql += " INNER JOIN ClassGroups1";
                sql += " ON ClassGroups2.ClassGroup1Nr=ClassGroups1.Nr";
                sql +=  " WHERE Classes.Nr=@ClassNr;";

                // The saved number is bound to @ClassNr as Int32.
                using (WTDataSet ds = WTDP.OpenDataset(sql, new QueryParametersDefinition[] { new QueryParametersDefinition("@ClassNr", "ClassNr", DbType.Int32, 0, i, false) }, null, null))
                {
                    log.Debug("Loading datasources by saved ClassNr={0}", i);
                    // The order matters. Selecting in one list fires its SelectedIndexChanged
                    // handler, which fills the next list before that list is searched.
                    lbo_ClassGroups1.SetSelectedItemByNr(ds.GetFieldValue<int>("ClassGroup1Nr"));
                    lbo_ClassGroups2.SetSelectedItemByNr(ds.GetFieldValue<int>("ClassGroup2Nr"));
                    lbo_Classes.SetSelectedItemByNr(i.Value);
                }
            }
        }


        /// <summary>
        /// DataCommitted or Cancelled fires before Close, while the form is still open.
        /// DialogResult is set afterwards.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            ApplyData(aborted: false);
            Close();
            DialogResult = DialogResult.OK;
        }


        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            ApplyData(aborted: true);
            Close();
            DialogResult = DialogResult.Cancel;
        }

        #endregion UI-Event-Handler


        /// <summary>
        /// A double-click does nothing unless an item is selected; otherwise it takes the same path
        /// as Select.
        /// </summary>
        private void lbo_Classes_DoubleClick(object sender, EventArgs e)
        {
            if (lbo_Classes.SelectedIndex >= 0)
                btn_OK_Click(sender, e);
        }


        #region Windows Form Designer generated code
        [SuppressMessage("Code.Quality", "IDE1006:Naming-Style", Justification = "Value Wrong. This is the default name coming from the Designer")]
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void InitializeComponent()
        {
            btn_Cancel = new WTButton();
            btn_OK = new WTButton();
            lbl_Lbos = new Label();
            WTViewContainer.SuspendLayout();
            SuspendLayout();
            // 
            // Titlebar
            // 
            Titlebar.Help = true;
            Titlebar.Location = new System.Drawing.Point(1, 1);
            Titlebar.Size = new System.Drawing.Size(362, 24);
            // 
            // WTViewContainer
            // 
            WTViewContainer.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            WTViewContainer.Controls.Add(lbl_Lbos);
            WTViewContainer.Dock = DockStyle.None;
            WTViewContainer.Location = new System.Drawing.Point(1, 28);
            WTViewContainer.Size = new System.Drawing.Size(362, 233);
            // 
            // btn_Cancel
            // 
            btn_Cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btn_Cancel.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            btn_Cancel.DialogResult = DialogResult.Cancel;
            btn_Cancel.Font = null;
            btn_Cancel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            btn_Cancel.Location = new System.Drawing.Point(273, 267);
            btn_Cancel.Margin = new Padding(0, 0, 15, 0);
            btn_Cancel.Name = "btn_Cancel";
            btn_Cancel.Size = new System.Drawing.Size(75, 23);
            btn_Cancel.TabIndex = 5;
            btn_Cancel.Tag = "/T";
            btn_Cancel.Text = "Cancel";
            btn_Cancel.UseVisualStyleBackColor = true;
            btn_Cancel.Click += btn_Cancel_Click;
            // 
            // btn_OK
            // 
            btn_OK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btn_OK.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            btn_OK.Font = null;
            btn_OK.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            btn_OK.Location = new System.Drawing.Point(195, 267);
            btn_OK.Name = "btn_OK";
            btn_OK.Size = new System.Drawing.Size(75, 23);
            btn_OK.TabIndex = 4;
            btn_OK.Tag = "/T";
            btn_OK.Text = "Select";
            btn_OK.UseVisualStyleBackColor = true;
            btn_OK.Click += btn_OK_Click;
            // 
            // lbl_Lbos
            // 
            lbl_Lbos.AutoSize = true;
            lbl_Lbos.ForeColor = System.Drawing.SystemColors.Highlight;
            lbl_Lbos.Location = new System.Drawing.Point(12, 9);
            lbl_Lbos.Name = "lbl_Lbos";
            lbl_Lbos.Size = new System.Drawing.Size(46, 13);
            lbl_Lbos.TabIndex = 0;
            lbl_Lbos.Tag = "/T";
            lbl_Lbos.Text = "lbl_Lbos";
            // 
            // ClassSearchBaseForm
            // 
            AcceptButton = btn_OK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btn_Cancel;
            ClientSize = new System.Drawing.Size(364, 307);
            Controls.Add(btn_Cancel);
            Controls.Add(btn_OK);
            MaximumSize = new System.Drawing.Size(1000, 900);
            MinimumSize = new System.Drawing.Size(364, 307);
            Name = "ClassSearchBaseForm";
            Padding = new Padding(1, 1, 1, 17);
            Tag = "/T";
            Text = "Class search";
            Load += ClassSearchBaseForm_Load;
            Controls.SetChildIndex(btn_OK, 0);
            Controls.SetChildIndex(Titlebar, 0);
            Controls.SetChildIndex(btn_Cancel, 0);
            Controls.SetChildIndex(WTViewContainer, 0);
            WTViewContainer.ResumeLayout(false);
            WTViewContainer.PerformLayout();
            ResumeLayout(false);

        }

        /// <summary>
        /// These fields are protected so that the derived designer code can reposition the buttons
        /// and the label.
        /// </summary>
        protected WTButton btn_Cancel;
        protected WTButton btn_OK;
        protected Label lbl_Lbos;
        #endregion
    }
}
