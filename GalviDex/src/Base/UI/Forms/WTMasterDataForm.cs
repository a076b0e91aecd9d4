/*
 * Builds a record-editing window: a docked header with a navigation ribbon panel and a dataset
 * ribbon panel, a thin status divider under it, and the view container below. Construction lays
 * out the controls. On the first Load the layout order is fixed and each ribbon button is hooked
 * to the matching header method. Enabling the form switches the save, delete and copy buttons and
 * the print flag, while New follows the licence. Double-clicking the header runs either a debug
 * hook or a prompt for an ID.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;
using GalviDex.Shared;
namespace GalviDex.Base.UI.Forms
{
	/// <summary>
	/// Base for record-editing windows. The ribbon buttons are forwarded to the events of
	/// wtMasterDataHeader, so subclasses subscribe there, not to the buttons.
	/// </summary>
	public class WTMasterDataForm : WTMasterDataSettingsForm
	{
		public WTButton btnCopy;
		public RowlayoutPanel rowLayoutPanel_DataSet;
		public WTButton btnDelete;
		public WTButton btnNew;
		public WTButton btnNext;
		public WTButton btnPrev;
		public WTButton btnRCStatus;
		public WTButton btnSave;
		public WTButton btnSWin;
		public RibbonPanel rbpDataset;
		public RibbonPanel rbpNavigation;
		/// <summary>
		/// Changed only through SetStatusColor and SetStatusVisibility. It is never hidden in
		/// setup, so it shows from the start in the menu background colour.
		/// </summary>
		private ColoredDivider StatusColoredDivider;
		public WTMasterDataHeader wtMasterDataHeader;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Protected, so only subclasses create this form.
		/// </summary>
		protected WTMasterDataForm()
		{
			this.Initialize();
		}
		private void Initialize()
		{
			this.InitializeComponent();
			// Replaces the black colour set in InitializeComponent.
			this.StatusColoredDivider.Color = GalviDex.Shared.UIConstants.Colors.Forms.MainMenuBackgroundColor;
			this.WTViewContainer.Visible = true;
			//WTViewContainer backgroundcolor
			this.WTViewContainer.BackColor = GalviDex.Shared.UIConstants.Colors.Forms.MainBackgroundColor;
			// Header setup waits for Load, so it runs after derived constructors have added their
			// own controls.
			EventHandler eventHandler = null;
			eventHandler = delegate
				{
					this.SetupHeader();
				};
			this.Load += eventHandler;
		}
		private void PositionElements()
		{
			// Docking is applied from the highest child index down. So the header takes the top
			// edge first, the status divider goes beneath it, and the view container is laid out
			// last.
			this.Controls.SetChildIndex(this.WTViewContainer, 0);
			this.Controls.SetChildIndex(this.StatusColoredDivider, 1);
			this.Controls.SetChildIndex(this.wtMasterDataHeader, 2);
		}
		protected void SetupHeaderPanelsLayout(params Control[] headerPanels)
		{
			// Gives headerPanels[0] the highest index so it docks first, at the far left. Example:
			// three panels get indices 2, 1, 0 and appear left to right in array order. An empty
			// array only invalidates.
			int num = headerPanels.Length;
			for (int i = num - 1; i > -1; i--)
			{
				this.wtMasterDataHeader.Controls.SetChildIndex(headerPanels[i], num - i - 1);
			}
			// The loop above leaves header controls that are not passed here at indices above the
			// passed panels, so those dock before them.
			for (int j = 0; j < num; j++)
			{
				headerPanels[j].Dock = DockStyle.Left;
			}
			this.wtMasterDataHeader.Invalidate();
		}
		/// <summary>
		/// Always true, so help is never blocked here.
		/// </summary>
		protected bool HelpCanExecute()
		{
			return true;
		}
		protected void HelpExecuted()
		{
			this.ShowHelp();
		}
		protected override void EnableControls(bool enabled)
		{
			base.EnableControls(enabled);
			this.EnableCurrentDataActions(enabled);
			// Printing from the title bar is tied to the same flag as the record actions.
			this.Titlebar.Print = enabled;
		}
		protected void EnableCurrentDataActions(bool enable)
		{
			this.btnSave.Enabled = this.btnDelete.Enabled = this.btnCopy.Enabled = enable;
			// New follows the licence, not the argument. It stays enabled while the record actions
			// are off, and stays disabled without a valid licence.
			this.btnNew.Enabled = WTLicense.IsWTLicenseValid;
		}
		private void SetupHeader()
		{
			// This runs at Load, so the order set here replaces the child indices set in
			// InitializeComponent.
			this.PositionElements();
			// Each call adds another set of handlers, so SetupHeader must run only once per form
			// or every header event fires twice. Only the EventArgs are passed on; the button
			// sender is dropped.
			EventHandler value = delegate(object _, EventArgs ea)
			{
				this.wtMasterDataHeader.OnNewButtonClick(ea);
			};
			this.btnNew.Click += value;
			EventHandler value2 = delegate(object _, EventArgs ea)
			{
				this.wtMasterDataHeader.OnCopyButtonClick(ea);
			};
			this.btnCopy.Click += value2;
			EventHandler value3 = delegate(object _, EventArgs ea)
			{
				this.wtMasterDataHeader.OnDeleteButtonClick(ea);
			};
			this.btnDelete.Click += value3;
			EventHandler value4 = delegate(object _, EventArgs ea)
			{
				this.wtMasterDataHeader.OnSaveButtonClick(ea);
			};
			this.btnSave.Click += value4;
			EventHandler value5 = delegate(object _, EventArgs ea)
			{
				this.wtMasterDataHeader.OnRCStatusButtonClick(ea);
			};
			this.btnRCStatus.Click += value5;
			EventHandler value6 = delegate(object _, EventArgs ea)
			{
				this.wtMasterDataHeader.OnPrevButtonClick(ea);
			};
			this.btnPrev.Click += value6;
			EventHandler value7 = delegate(object _, EventArgs ea)
			{
				this.wtMasterDataHeader.OnNextButtonClick(ea);
			};
			this.btnNext.Click += value7;
			EventHandler value8 = delegate(object _, EventArgs ea)
			{
				this.wtMasterDataHeader.OnSWinButtonClick(ea);
			};
			this.btnSWin.Click += value8;
			// The navigation panel stays disabled unless in design mode, until a subclass calls
			// ViewPrevNextControls(true).
			this.ViewPrevNextControls(DesignMode);
		}
		protected void ViewPrevNextControls(bool show)
		{
			// In design mode the panel is enabled even when show is false.
			this.rbpNavigation.Enabled = show || WTForms.IsDesignMode;
		}
		/// <summary>
		/// Forms that do not implement INewDataApplicable do nothing here. Otherwise the text typed
		/// into the input box is passed to ApplyNewData.
		/// </summary>
		protected virtual void HeaderDoubleClick()
		{
			(this as INewDataApplicable)?.ApplyNewData(WTInputBoxForm.Show(WTLang.GetCaptionSafe("OBRETIX", "Msg", "111", "Enter ID"), "LanriNor", this.Skin.SkinId));
		}
		private void wtMasterDataHeader_DoubleClick(object sender, EventArgs e)
		{
			// Needs exactly Ctrl+Shift; with Alt also held, the normal header action runs.
			if (WTDebug.Is_alk_ws && ModifierKeys == (Keys.Shift | Keys.Control))
			{
				// The return skips HeaderDoubleClick, so the debug path and the normal action
				// never both run.
				this.DebugProc();
				return;
			}
			this.HeaderDoubleClick();
		}
		/// <summary>
		/// Setting a colour also shows the divider. Hiding needs SetStatusVisibility(false).
		/// </summary>
		protected void SetStatusColor(Color color)
		{
			this.StatusColoredDivider.Color = color;
			this.SetStatusVisibility(true);
		}
		protected void SetStatusVisibility(bool val)
		{
			this.StatusColoredDivider.Visible = val;
		}
		/// <summary>
		/// Empty by default; subclasses override it to act on the Ctrl+Shift double-click.
		/// </summary>
		protected virtual void DebugProc()
		{
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// btnRCStatus starts hidden here, and nothing in this class shows it.
		/// </summary>
		private void InitializeComponent()
		{
			this.wtMasterDataHeader = new GalviDex.Base.UI.Forms.WTMasterDataHeader();
			this.rbpNavigation = new RibbonPanel();
			this.btnPrev = new GalviDex.Base.UI.Controls.WTButton();
			this.btnNext = new GalviDex.Base.UI.Controls.WTButton();
			this.btnSWin = new GalviDex.Base.UI.Controls.WTButton();
			this.rbpDataset = new RibbonPanel();
			this.rowLayoutPanel_DataSet = new RowlayoutPanel();
			this.btnNew = new GalviDex.Base.UI.Controls.WTButton();
			this.btnSave = new GalviDex.Base.UI.Controls.WTButton();
			this.btnCopy = new GalviDex.Base.UI.Controls.WTButton();
			this.btnDelete = new GalviDex.Base.UI.Controls.WTButton();
			this.btnRCStatus = new GalviDex.Base.UI.Controls.WTButton();
			this.StatusColoredDivider = new GalviDex.Base.UI.Controls.ColoredDivider();
			this.wtMasterDataHeader.SuspendLayout();
			this.rbpNavigation.ControlsContainer.SuspendLayout();
			this.rbpNavigation.SuspendLayout();
			this.rbpDataset.ControlsContainer.SuspendLayout();
			this.rbpDataset.SuspendLayout();
			this.rowLayoutPanel_DataSet.SuspendLayout();
			this.SuspendLayout();
			// WTMasterDataForm
			this.Titlebar.Help = true;
			this.Titlebar.Location = new System.Drawing.Point(1, 2);
			this.Titlebar.Size = new System.Drawing.Size(645, 24);
			this.WTViewContainer.Location = new System.Drawing.Point(1, 113);
			this.WTViewContainer.Size = new System.Drawing.Size(645, 335);
			this.WTViewContainer.TabIndex = 7;
			this.wtMasterDataHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
			this.wtMasterDataHeader.Controls.Add(this.rbpNavigation);
			this.wtMasterDataHeader.Controls.Add(this.rbpDataset);
			this.wtMasterDataHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.wtMasterDataHeader.Location = new System.Drawing.Point(1, 25);
			this.wtMasterDataHeader.Margin = new System.Windows.Forms.Padding(0);
			this.wtMasterDataHeader.Name = "wtMasterDataHeader";
			this.wtMasterDataHeader.Size = new System.Drawing.Size(645, 85);
			this.wtMasterDataHeader.TabIndex = 0;
			this.wtMasterDataHeader.DoubleClick += new System.EventHandler(this.wtMasterDataHeader_DoubleClick);
			//rbpNavigation
			// rbpNavigation.ControlsContainer
			this.rbpNavigation.ControlsContainer.AutoSize = true;
			this.rbpNavigation.ControlsContainer.Controls.Add(this.btnPrev);
			this.rbpNavigation.ControlsContainer.Controls.Add(this.btnNext);
			this.rbpNavigation.ControlsContainer.Controls.Add(this.btnSWin);
			this.rbpNavigation.ControlsContainer.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.rbpNavigation.ControlsContainer.Location = new System.Drawing.Point(10, 0);
			this.rbpNavigation.ControlsContainer.Name = "ControlsContainer";
			this.rbpNavigation.ControlsContainer.NumberOfAllowedRows = 2;
			this.rbpNavigation.ControlsContainer.Size = new System.Drawing.Size(60, 68);
			this.rbpNavigation.ControlsContainer.TabIndex = 0;
			this.rbpNavigation.DisplayRightDivider = true;
			this.rbpNavigation.Location = new System.Drawing.Point(0, 0);
			this.rbpNavigation.Name = "rbpNavigation";
			this.rbpNavigation.PanelSpacing = 10;
			this.rbpNavigation.Size = new System.Drawing.Size(80, 85);
			this.rbpNavigation.TabIndex = 11;
			this.rbpNavigation.Tag = "/T";
			this.rbpNavigation.Text = "Navigation";
			//btnPrev
			this.btnPrev.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25F));
			this.btnPrev.FlatAppearance.BorderSize = 0;
			this.btnPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25F));
			this.btnPrev.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnPrev.Image = global::cmono.ButtonArrowAUp_24x24;
			this.btnPrev.Location = new System.Drawing.Point(3, 3);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.Size = new System.Drawing.Size(24, 24);
			this.btnPrev.TabIndex = 11;
			this.btnPrev.Tag = "/L1";
			this.btnPrev.UseVisualStyleBackColor = true;
			//btnNext
			this.btnNext.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25F));
			this.btnNext.FlatAppearance.BorderSize = 0;
			this.btnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25F));
			this.btnNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnNext.Image = global::cmono.ButtonArrowADown_24x24;
			this.btnNext.Location = new System.Drawing.Point(3, 33);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(24, 24);
			this.btnNext.TabIndex = 12;
			this.btnNext.Tag = "/L1";
			this.btnNext.UseVisualStyleBackColor = true;
			//btnSWin
			this.btnSWin.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25F));
			this.btnSWin.FlatAppearance.BorderSize = 0;
			this.btnSWin.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25F));
			this.btnSWin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnSWin.Image = global::cmono.BackToSearch_24x24;
			this.btnSWin.Location = new System.Drawing.Point(33, 3);
			this.btnSWin.Name = "btnSWin";
			this.btnSWin.Size = new System.Drawing.Size(24, 54);
			this.btnSWin.TabIndex = 8;
			this.btnSWin.Tag = "/L1";
			this.btnSWin.UseVisualStyleBackColor = true;
			//rbpDataset
			// rbpDataset.ControlsContainer
			this.rbpDataset.ControlsContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.rbpDataset.ControlsContainer.AutoSize = true;
			this.rbpDataset.ControlsContainer.Controls.Add(this.rowLayoutPanel_DataSet);
			this.rbpDataset.ControlsContainer.Controls.Add(this.btnRCStatus);
			this.rbpDataset.ControlsContainer.Location = new System.Drawing.Point(10, 0);
			this.rbpDataset.ControlsContainer.Name = "ControlsContainer";
			this.rbpDataset.ControlsContainer.NumberOfAllowedRows = 1;
			this.rbpDataset.ControlsContainer.Size = new System.Drawing.Size(118, 68);
			this.rbpDataset.ControlsContainer.TabIndex = 0;
			this.rbpDataset.DisplayRightDivider = true;
			this.rbpDataset.Location = new System.Drawing.Point(253, 0);
			this.rbpDataset.Name = "rbpDataset";
			this.rbpDataset.PanelSpacing = 10;
			this.rbpDataset.Size = new System.Drawing.Size(138, 85);
			this.rbpDataset.TabIndex = 11;
			this.rbpDataset.Tag = "/T";
			this.rbpDataset.Text = "Datensatz";
			//rowLayoutPanel_DataSet
			this.rowLayoutPanel_DataSet.AutoSize = true;
			this.rowLayoutPanel_DataSet.Controls.Add(this.btnNew);
			this.rowLayoutPanel_DataSet.Controls.Add(this.btnSave);
			this.rowLayoutPanel_DataSet.Controls.Add(this.btnCopy);
			this.rowLayoutPanel_DataSet.Controls.Add(this.btnDelete);
			this.rowLayoutPanel_DataSet.Location = new System.Drawing.Point(0, 0);
			this.rowLayoutPanel_DataSet.Margin = new System.Windows.Forms.Padding(0);
			this.rowLayoutPanel_DataSet.Name = "rowLayoutPanel_DataSet";
			this.rowLayoutPanel_DataSet.NumberOfAllowedRows = 2;
			this.rowLayoutPanel_DataSet.Size = new System.Drawing.Size(62, 65);
			this.rowLayoutPanel_DataSet.TabIndex = 8;
			//btnNew
			this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNew.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25F));
			this.btnNew.FlatAppearance.BorderSize = 0;
			this.btnNew.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25F));
			this.btnNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnNew.Image = global::cmono.DocumentEmpty_24x24;
			this.btnNew.Location = new System.Drawing.Point(3, 3);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(24, 24);
			this.btnNew.TabIndex = 5;
			this.btnNew.Tag = "/T";
			this.btnNew.UseVisualStyleBackColor = true;
			//btnSave
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.BackColor = System.Drawing.Color.Transparent;
			this.btnSave.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25F));
			this.btnSave.FlatAppearance.BorderSize = 0;
			this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25F));
			this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnSave.Image = global::cmono.Diskette_24x24;
			this.btnSave.Location = new System.Drawing.Point(33, 3);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(24, 24);
			this.btnSave.TabIndex = 1;
			this.btnSave.Tag = "/T";
			this.btnSave.UseVisualStyleBackColor = false;
			//btnCopy
			this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCopy.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25F));
			this.btnCopy.FlatAppearance.BorderSize = 0;
			this.btnCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25F));
			this.btnCopy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnCopy.Image = global::cmono.TwoDocuments_24x24;
			this.btnCopy.Location = new System.Drawing.Point(3, 33);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(24, 24);
			this.btnCopy.TabIndex = 6;
			this.btnCopy.Tag = "/T";
			this.btnCopy.UseVisualStyleBackColor = true;
			//btnDelete
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25F));
			this.btnDelete.FlatAppearance.BorderSize = 0;
			this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25F));
			this.btnDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnDelete.Image = global::cmono.Trashcan_24x24;
			this.btnDelete.Location = new System.Drawing.Point(33, 33);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(24, 24);
			this.btnDelete.TabIndex = 2;
			this.btnDelete.Tag = "/T";
			this.btnDelete.UseVisualStyleBackColor = true;
			//btnRCStatus
			this.btnRCStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnRCStatus.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", (float)(11F), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRCStatus.FlatAppearance.BorderSize = 0;
			this.btnRCStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)(6F), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRCStatus.ForeColor = System.Drawing.Color.White;
			this.btnRCStatus.Image = global::cmono.Lock_48x48;
			this.btnRCStatus.Location = new System.Drawing.Point(65, 8);
			this.btnRCStatus.Name = "btnRCStatus";
			this.btnRCStatus.Size = new System.Drawing.Size(48, 48);
			this.btnRCStatus.TabIndex = 7;
			this.btnRCStatus.Tag = "/T";
			this.btnRCStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnRCStatus.UseVisualStyleBackColor = true;
			this.btnRCStatus.Visible = false;
			//StatusColoredDivider
			this.StatusColoredDivider.Color = System.Drawing.Color.Black;
			this.StatusColoredDivider.Dock = System.Windows.Forms.DockStyle.Top;
			this.StatusColoredDivider.Location = new System.Drawing.Point(1, 111);
			this.StatusColoredDivider.Name = "StatusColoredDivider";
			this.StatusColoredDivider.Size = new System.Drawing.Size(645, 2);
			this.StatusColoredDivider.TabIndex = 3;
			//WTMasterDataForm

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(647, 465);
			this.Controls.Add(this.StatusColoredDivider);
			this.Controls.Add(this.wtMasterDataHeader);
			this.MinimumSize = new Size(647, 465);
			this.Name = "WTMasterDataForm";
			this.Text = "WTMasterDataForm";
			this.Controls.SetChildIndex(this.Titlebar, 0);
			this.Controls.SetChildIndex(this.wtMasterDataHeader, 0);
			this.Controls.SetChildIndex(this.StatusColoredDivider, 0);
			this.Controls.SetChildIndex(this.WTViewContainer, 0);
			this.wtMasterDataHeader.ResumeLayout(false);
			this.rbpNavigation.ControlsContainer.ResumeLayout(false);
			this.rbpNavigation.ResumeLayout(false);
			this.rbpNavigation.PerformLayout();
			this.rbpDataset.ControlsContainer.ResumeLayout(false);
			this.rbpDataset.ControlsContainer.PerformLayout();
			this.rbpDataset.ResumeLayout(false);
			this.rbpDataset.PerformLayout();
			this.rowLayoutPanel_DataSet.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
