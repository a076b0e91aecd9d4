/*
 * Generic search form that adds an export button, an initial filter kept across control restores,
 * and printing of the ids of the listed entities. InitializeFilter sets the start filter.
 * SetFilter writes the text and runs the search, and RestoreUserSelectableControls puts the
 * initial filter back before the base restore.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI;
using GalviDex.Base.UI.Controls;
using GalviDex.Base.UI.Search;

namespace GalviDex.Platform.Controls
{
    public class WTGenericSearchForm : WTGenericSearchFormBase
    {
        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private IContainer components;
        private string initialFilter = "";

        protected WTGenericSearchForm()
        {
            InitializeComponent();
            FixTranslations();
            btnExport.Click += btnExport_Click;
        }

        private void FixTranslations()
        {
            // Renames the inherited search button after InitializeComponent, to the name of the
            // btnRequeryLbo property that exposes it.
            btnSearch.Name = "btnRequeryLbo";
        }

        public void InitializeFilter(string filter)
        {
            // An empty filter leaves initialFilter unchanged and runs no search.
            if (!string.IsNullOrEmpty(filter))
            {
                initialFilter = filter;
                SetFilter(initialFilter);
            }
        }

        public void SetFilter(string filter, bool forceFilter = true)
        {
            if (!string.IsNullOrEmpty(filter))
            {
                // Text is written only when the filter box has a Criterion, but with forceFilter
                // the search still runs on whatever text it holds.
                if (txtFilter.Criterion != null)
                {
                    txtFilter.EnforceText(filter);
                }
            }
            if(forceFilter)
            {
                Filter(txtFilter);
            }
        }

        protected override void RestoreUserSelectableControls()
        {
            if (initialFilter.Length > 0)
            {
                txtFilter.EnforceText(initialFilter);
            }
            base.RestoreUserSelectableControls();
        }

        private List<object> FillIdList(bool loadIntoDB = true)
        {
            // Print passes loadIntoDB false; the export button uses the default true.
            return WTPrint.FillIdList(WTDP, dgv_Entities, null, loadIntoDB);
        }

        protected override void Print()
        {
            WTPrint.Print(WTDP, FillIdList(loadIntoDB: false), ReportTreeLocation);
        }

        protected virtual void btnExport_Click(object sender, EventArgs e)
        {
            FillIdList();
        }

        protected override void EnableActions(bool enabled)
        {
            base.EnableActions(enabled);
            // Keeps export enabled in step with the other actions.
            btnExport.Enabled = enabled;
        }

        #region Designer Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex(…, 0) call moves a control to the front in turn, so btnExport, set
        /// last, ends up in front.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnExport = new WTButton();
            this.WTViewContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDetails
            // 
            this.btnDetails.Location = new System.Drawing.Point(552, 361);
            this.btnDetails.Margin = new System.Windows.Forms.Padding(3, 3, 15, 3);
            // 
            // cmtFilter
            // 
            this.cmtFilter.Location = new System.Drawing.Point(15, 16);
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.txtFilter.Size = new System.Drawing.Size(160, 20);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(178, 33);
            this.btnSearch.Size = new System.Drawing.Size(161, 22);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(466, 361);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(380, 361);
            // 
            // lbl_Counter
            // 
            this.lbl_Counter.Location = new System.Drawing.Point(193, 379);
            // 
            // btnPrint
            // 
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.Location = new System.Drawing.Point(12, 289);
            // 
            // Titlebar
            // 
            this.Titlebar.Help = true;
            this.Titlebar.Print = true;
            this.Titlebar.Size = new System.Drawing.Size(646, 24);
            // 
            // WTViewContainer
            // 
            this.WTViewContainer.Size = new System.Drawing.Size(646, 330);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnExport.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnExport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.btnExport.Image = cmono.BowlArrowOut_32x32;
            this.btnExport.Location = new System.Drawing.Point(13, 356);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(32, 32);
            this.btnExport.TabIndex = 29;
            this.btnExport.Tag = "/T";
            this.btnExport.UseVisualStyleBackColor = true;
            // 
            // WTGenericSearchForm
            // 
            this.ClientSize = new System.Drawing.Size(648, 404);
            this.Controls.Add(this.btnExport);
            this.Name = "WTGenericSearchForm";
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnEsc, 0);
            this.Controls.SetChildIndex(this.Titlebar, 0);
            this.Controls.SetChildIndex(this.btnDetails, 0);
            this.Controls.SetChildIndex(this.WTViewContainer, 0);
            this.Controls.SetChildIndex(this.btnExport, 0);
            this.WTViewContainer.ResumeLayout(false);
            this.WTViewContainer.PerformLayout();
            this.ResumeLayout(false);

        }

        protected WTButton btnExport;

        #endregion

        protected WTButton btnRequeryLbo { get { return btnSearch; } set { btnSearch = value; } }
    }
}
