/*
 * Builds the class-search dialog as three list boxes side by side in equal columns: first-level
 * groups, second-level groups, then classes. The overriding properties give the base form's
 * cascade and selection logic these designer-created list boxes. Callers get the dialog through
 * GetInstance, which reuses one shared form.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using GalviDex.Base;

namespace GalviDex.Platform
{
    public class ClassSearch : ClassSearchBaseForm
    {
        #region Properties
        protected override ClassGroups1ListBox lbo_ClassGroups1
        {
            set => lboClassGroups1 = value;
            get => lboClassGroups1;
        }


        protected override ClassGroups2ListBox lbo_ClassGroups2
        {
            set => lboClassGroups2 = value;
            get => lboClassGroups2;
        }


        protected override ClassesListBox lbo_Classes
        {
            set => lboClasses = value;
            get => lboClasses;
        }

        #endregion Properties


        #region Construction / Destruction

        /// <summary>
        /// The Name assignment runs after InitializeComponent, so it replaces the "ClassSearch"
        /// name set there.
        /// </summary>
        private ClassSearch() : base()
        {
            InitializeComponent();
            Name = "ClassSearchBaseForm";
        }


        /// <summary>
        /// A new form is made only when none exists or the last one was disposed. Event handlers
        /// are cleared on every call, so a new caller never triggers an earlier caller's handlers.
        /// </summary>
        public static ClassSearch GetInstance()
        {
            if (instance == null || instance.IsDisposed)
                instance = new ClassSearch();

            return (ClassSearch)instance.RemoveSubscribers();
        }

        #endregion Construction / Destruction


        static private ClassSearch instance;
        #region  Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel ListBoxesPanel;
        private ClassGroups1ListBox lboClassGroups1;
        private ClassGroups2ListBox lboClassGroups2;
        private ClassesListBox lboClasses;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }


        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void InitializeComponent()
        {
            ListBoxesPanel = new TableLayoutPanel();
            lboClassGroups1 = new ClassGroups1ListBox();
            lboClassGroups2 = new ClassGroups2ListBox();
            lboClasses = new ClassesListBox();
            WTViewContainer.SuspendLayout();
            ListBoxesPanel.SuspendLayout();
            SuspendLayout();
            // 
            // btn_Cancel
            // 
            btn_Cancel.Location = new System.Drawing.Point(568, 389);
            // 
            // btn_OK
            // 
            btn_OK.Location = new System.Drawing.Point(477, 389);
            btn_OK.Margin = new Padding(0);
            // 
            // Titlebar
            // 
            Titlebar.Help = true;
            Titlebar.Size = new System.Drawing.Size(657, 24);
            // 
            // WTViewContainer
            // 
            WTViewContainer.Controls.Add(ListBoxesPanel);
            WTViewContainer.Size = new System.Drawing.Size(657, 358);
            WTViewContainer.Controls.SetChildIndex(ListBoxesPanel, 0);
            WTViewContainer.Controls.SetChildIndex(lbl_Lbos, 0);
            // 
            // ListBoxesPanel
            // 
            ListBoxesPanel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            ListBoxesPanel.ColumnCount = 3;
            ListBoxesPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            ListBoxesPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            ListBoxesPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            ListBoxesPanel.Controls.Add(lboClassGroups1, 0, 0);
            ListBoxesPanel.Controls.Add(lboClassGroups2, 1, 0);
            ListBoxesPanel.Controls.Add(lboClasses, 2, 0);
            ListBoxesPanel.Location = new System.Drawing.Point(12, 27);
            ListBoxesPanel.Name = "ListBoxesPanel";
            ListBoxesPanel.RowCount = 1;
            ListBoxesPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            ListBoxesPanel.Size = new System.Drawing.Size(635, 328);
            ListBoxesPanel.TabIndex = 7;
            // 
            // lboClassGroups1
            // 
            lboClassGroups1.Dock = DockStyle.Fill;
            lboClassGroups1.FormattingEnabled = true;
            lboClassGroups1.Location = new System.Drawing.Point(0, 0);
            lboClassGroups1.Margin = new Padding(0, 0, 6, 0);
            lboClassGroups1.Name = "lboClassGroups1";
            lboClassGroups1.Size = new System.Drawing.Size(205, 328);
            lboClassGroups1.TabIndex = 0;
            // 
            // lboClassGroups2
            // 
            lboClassGroups2.Dock = DockStyle.Fill;
            lboClassGroups2.FormattingEnabled = true;
            lboClassGroups2.Location = new System.Drawing.Point(214, 0);
            lboClassGroups2.Margin = new Padding(3, 0, 3, 0);
            lboClassGroups2.Name = "lboClassGroups2";
            lboClassGroups2.Size = new System.Drawing.Size(205, 328);
            lboClassGroups2.TabIndex = 1;
            // 
            // lboClasses
            // 
            lboClasses.Dock = DockStyle.Fill;
            lboClasses.FormattingEnabled = true;
            lboClasses.Location = new System.Drawing.Point(428, 0);
            lboClasses.Margin = new Padding(6, 0, 0, 0);
            lboClasses.Name = "lboClasses";
            lboClasses.Size = new System.Drawing.Size(207, 328);
            lboClasses.TabIndex = 2;
            // 
            // ClassSearch
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ClientSize = new System.Drawing.Size(659, 429);
            Name = "ClassSearch";
            WTViewContainer.ResumeLayout(false);
            WTViewContainer.PerformLayout();
            ListBoxesPanel.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion
    }
}
