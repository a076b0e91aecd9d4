/*
 * Search form with a filter text box, a search button, a details button and a "current / total"
 * counter label. Enter in the filter box and the search button both reload the grid and apply the
 * filter. After LoadDataSources, any change to the grid's criteria set turns the search button red
 * until filtering completes, marking a pending filter. The filter text is copied to
 * WTSearchFormBase.gTS.SelFilter on validation, and activating the form focuses the filter box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalviDex.Base.General;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Base.UI.Search
{
	public class WTGenericSearchFormBase : WTSearchForm
	{
		int _RecordsCounter;
		int _AllRecordsCounter;

		protected WTGenericSearchFormBase()
		{
			InitializeComponent();
			txtFilter.EnterPressed += btnSearch_Click;
			txtFilter.Validated += txtFilter_Validated;
			this.Activated += WTGenericSearchForm_Activated;
		}

		void DVCriteriaSet_FilterChanged(object sender, EventArgs e)
		{
			DisplayFilterValidity(true);
		}

		void dgv_Entities_FilteringCompleted(object sender, EventArgs e)
		{
			DisplayFilterValidity(false);
		}

		/// <summary>
		/// Red means the criteria changed since the last completed filtering.
		/// </summary>
		protected virtual void DisplayFilterValidity(bool invalidate)
		{
			btnSearch.ForeColor = invalidate ? Color.Red : SystemColors.ControlText;
		}

		/// <summary>
		/// Handlers are attached before the base load so events raised during loading are caught.
		/// dgv_Entities must be a WTDGVCriteriaSetDataGridView.
		/// </summary>
		protected override void LoadDataSources()
		{
			dgv_Entities.FilteringCompleted += dgv_Entities_FilteringCompleted;
			(dgv_Entities as WTDGVCriteriaSetDataGridView).DVCriteriaSet.FilterChanged += DVCriteriaSet_FilterChanged;
			base.LoadDataSources();
		}

		void WTGenericSearchForm_Activated(object sender, EventArgs e)
		{
			this.ActiveControl = txtFilter;
		}

		void txtFilter_Validated(object sender, EventArgs e)
		{
			WTSearchFormBase.gTS.SelFilter = txtFilter.Text;
		}

		/// <summary>
		/// The grid is reloaded from WTDP before filtering.
		/// </summary>
		void btnSearch_Click(object sender, EventArgs e)
		{
			dgv_Entities.LoadData(WTDP);
			Filter(sender);
		}

		void btnDetails_Click(object sender, EventArgs e)
		{
			ApplyData();
		}

		protected override void EnableActions(bool enabled)
		{
			base.EnableActions(enabled);
			btnDetails.Enabled = enabled;
		}

		/// <summary>
		/// Each counter setter refreshes the label with both values.
		/// </summary>
		protected int RecordsCounter
		{
			get { return _RecordsCounter; }
			set { _RecordsCounter = value; SetCounter(value, AllRecordsCounter); }
		}

		protected int AllRecordsCounter
		{
			get { return _AllRecordsCounter; }
			set { _AllRecordsCounter = value; SetCounter(RecordsCounter, value); }
		}

		protected void SetCounter(int records, int allRecords)
		{
			lbl_Counter.Text = $"{records} / {allRecords}";
		}

		/// <summary>
		/// Converts the zero-based current row to one-based; with no current cell (Y = -1) it shows
		/// 0. For example, row index 2 of 40 gives "3 / 40".
		/// </summary>
		protected override void DGV_Selection_Changed(DataGridView dgv)
		{
			base.DGV_Selection_Changed(dgv);
			var i = dgv.CurrentCellAddress.Y;
			if (i > -1)
			{
				RecordsCounter = i + 1;
			}
			else
			{
				RecordsCounter = 0;
			}
		}

		/// <summary>
		/// The total comes from the grid's own Counter.
		/// </summary>
		protected override void DgvCounterChanged()
		{
			AllRecordsCounter = dgv_Entities.Counter;
		}

		protected virtual Control DataAreaControl => dgv_Entities;

		protected const int DataAreaPadding = 6;

		protected void btnEsc_LocationChanged(object sender, EventArgs e)
		{
		}

		protected virtual void UpdateDataHeightToParent() { }

		protected void btnDetails_LocationChanged(object sender, EventArgs e)
		{
		}

		protected virtual void UpdateDataWidthToParent() { }

		private static readonly Logger log = LogManager.GetLogger(
					  System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
					  LogDestination.None, "%date %exacttime [%pid-%thread] %level %class - %message",
					  null);

		#region Windows Form Designer generated code

		/// <summary>
		/// Standard designer disposal of the component container before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the filter controls inside WTViewContainer. Because btnSearch is the
		/// AcceptButton, Enter on the form starts a search. btnDetails has DialogResult Cancel, so
		/// after its click calls ApplyData a modal form closes.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnDetails = new GalviDex.Base.UI.Controls.WTButton();
			this.cmtFilter = new System.Windows.Forms.Label();
			this.txtFilter = new GalviDex.Base.UI.Search.CriterionTextBox();
			this.btnSearch = new GalviDex.Base.UI.Controls.WTButton();
			this.WTViewContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnEsc
			// 
			this.btnEsc.Location = new System.Drawing.Point(571, 403);
			this.btnEsc.Size = new System.Drawing.Size(80, 23);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(485, 403);
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			// 
			// lbl_Counter
			// 
			this.lbl_Counter.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lbl_Counter.AutoSize = false;
			this.lbl_Counter.Location = new System.Drawing.Point(672, 36);
			this.lbl_Counter.Size = new System.Drawing.Size(156, 13);
			this.lbl_Counter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lbl_Counter.Visible = false;
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnPrint.FlatAppearance.BorderSize = 0;
			this.btnPrint.Location = new System.Drawing.Point(12, 519);
			this.btnPrint.Tag = "";
			// 
			// Titlebar
			// 
			this.Titlebar.Help = true;
			this.Titlebar.Print = true;
			this.Titlebar.Size = new System.Drawing.Size(662, 24);
			// 
			// WTViewContainer
			// 
			this.WTViewContainer.Controls.Add(this.cmtFilter);
			this.WTViewContainer.Controls.Add(this.txtFilter);
			this.WTViewContainer.Controls.Add(this.btnSearch);
			this.WTViewContainer.Size = new System.Drawing.Size(662, 369);
			this.WTViewContainer.Controls.SetChildIndex(this.btnPrint, 0);
			this.WTViewContainer.Controls.SetChildIndex(this.btnSearch, 0);
			this.WTViewContainer.Controls.SetChildIndex(this.txtFilter, 0);
			this.WTViewContainer.Controls.SetChildIndex(this.cmtFilter, 0);
			this.WTViewContainer.Controls.SetChildIndex(this.lbl_Counter, 0);
			// 
			// btnDetails
			// 
			this.btnDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDetails.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnDetails.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnDetails.Location = new System.Drawing.Point(399, 403);
			this.btnDetails.Name = "btnDetails";
			this.btnDetails.Size = new System.Drawing.Size(80, 23);
			this.btnDetails.TabIndex = 30;
			this.btnDetails.Tag = "/T";
			this.btnDetails.Text = "btnDetails";
			this.btnDetails.UseVisualStyleBackColor = true;
			this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
			// 
			// cmtFilter
			// 
			this.cmtFilter.AutoSize = true;
			this.cmtFilter.Location = new System.Drawing.Point(9, 18);
			this.cmtFilter.Name = "cmtFilter";
			this.cmtFilter.Size = new System.Drawing.Size(46, 13);
			this.cmtFilter.TabIndex = 31;
			this.cmtFilter.Tag = "/T";
			this.cmtFilter.Text = "cmtFilter";
			// 
			// txtFilter
			// 
			this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFilter.Criterion = null;
			this.txtFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.txtFilter.Location = new System.Drawing.Point(12, 34);
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.Size = new System.Drawing.Size(380, 20);
			this.txtFilter.TabIndex = 32;
			// 
			// btnSearch
			// 
			this.btnSearch.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSearch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnSearch.Location = new System.Drawing.Point(174, 60);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(161, 23);
			this.btnSearch.TabIndex = 33;
			this.btnSearch.Tag = "/T";
			this.btnSearch.Text = "btnSearch";
			this.btnSearch.UseVisualStyleBackColor = true;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// WTGenericSearchFormBase
			// 
			this.AcceptButton = this.btnSearch;
			this.ClientSize = new System.Drawing.Size(664, 443);
			this.Controls.Add(this.btnDetails);
			this.Name = "WTGenericSearchFormBase";
			this.Controls.SetChildIndex(this.btnOK, 0);
			this.Controls.SetChildIndex(this.btnEsc, 0);
			this.Controls.SetChildIndex(this.Titlebar, 0);
			this.Controls.SetChildIndex(this.btnDetails, 0);
			this.Controls.SetChildIndex(this.WTViewContainer, 0);
			this.WTViewContainer.ResumeLayout(false);
			this.WTViewContainer.PerformLayout();
			this.ResumeLayout(false);

        }
		private System.ComponentModel.IContainer components = null;

		protected Controls.WTButton btnDetails;
		protected System.Windows.Forms.Label cmtFilter;
		/// <summary>
		/// The designer leaves its Criterion null.
		/// </summary>
		protected CriterionTextBox txtFilter;
		protected Controls.WTButton btnSearch;
		#endregion
	}
}
