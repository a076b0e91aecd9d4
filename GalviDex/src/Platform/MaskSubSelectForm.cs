/*
 * Lets the user pick one sub entry of a given mask, leaving out the entry coded TOOL_SUBCHUCK, and
 * returns its number. GetMaskNr stores the upper mask number and the preselection before
 * ShowDialog. OnLoad then queries and fills the panel, Shown scrolls toward the preselected row,
 * and clicks or a double-click set selectedNr, which toggles btnOK. Mouse-enter and mouse-wheel
 * handlers move focus to the panel. Any result other than OK returns null.
 */
using System;
using System.Windows.Forms;

using GalviDex.Base;
using GalviDex.Base.UI.Grid;
using GalviDex.Platform.Controls;
using GalviDex.Shared.UIConstants;

namespace GalviDex.Platform
{


	public partial class MaskSubSelectForm : WTChildForm {
		private short? _selectedNr;
		/// <summary>
		/// As in the main mask dialog, assigning this property keeps btnOK enabled exactly while a
		/// value is set.
		/// </summary>
		private short? selectedNr {
			get { return this._selectedNr; }
			set {
				this.btnOK.Enabled = (value != null);
				this._selectedNr = value;
			}
		}

		public MaskSubSelectForm() : base() {
			this.InitializeComponent();
			
			
			this.flpSubMasks.Visible = false;
			this.Load += this.OnLoad;
		}
		private void OnLoad(object sender, EventArgs eventArgs) {
			if (WTForm.IsDesignMode) {
				return;
			}

			// Runs on the form's thread, which owns the controls it adds.
			this.FillFLP();

			// The handlers are attached after filling, and wheel events on the form and on each
			// row all focus the panel.
			this.flpSubMasks.MouseEnter += this.flpSubMasks_MouseEnter;
			this.MouseWheel += this.MouseWheelProc;
		}
		private void FillFLP() {
			try {
				this.flpSubMasks.SuspendLayout();

				// upperMaskNr is read here during Load, so GetMaskNr must set it before
				// ShowDialog; rows are sorted by code, then by number.
				string sql = string.Format("SELECT Nr, MasksSubCode AS Code, MasksSubPic FROM MasksSub WHERE MaskNr = {0} AND (NOT MasksSubCode = '{1}') ORDER BY MasksSubCode, Nr", this.upperMaskNr, TOOL_SUBCHUCK);
				WTDataSet wtds = this.WTDP.OpenDataset(sql);
				

				this.flpSubMasks.Controls.Clear();
				int secID = -1;
				foreach (System.Data.DataRow dr in wtds.GetRows()) {
					MaskSubSelectControl msc = new MaskSubSelectControl();
					this.mscHeight = msc.Height;
					msc.UpperMask = false;
					msc.Activated = true;
					msc.Nr = WTDataProvider.GetFieldValue<short>(dr, "Nr");
					msc.Code = WTDataProvider.GetFieldValue<string>(dr, "Code");
					msc.WTCPicture = WTDataProvider.GetFieldValue<byte[]>(dr, "MasksSubPic");

					msc.Selected = (msc.Nr == this.preSelectNr);
					// secID starts at -1, so the third row records 1 and the fifth row records 3.
					if (msc.Selected) { this.selControl = secID; }
					msc.Click += this.msc_Click;
					msc.DoubleClick += this.msc_DoubleClick;
					// Each row also forwards its wheel events, so turning the wheel over a row
					// focuses the panel.
					msc.MouseWheel += this.MouseWheelProc;

					this.flpSubMasks.Controls.Add(msc);
					secID += 1;
				}
			} finally {
				// Runs at once, as FillFLP is on the form's own thread (Form.ActiveForm is null when the dialog has no focus).
				this.Invoke(new Action(() => { 
					this.flpSubMasks.ResumeLayout();
					this.flpSubMasks.PerformLayout();
					this.flpSubMasks.Visible = true;
				}));
			}
		}
		private void msc_Click(object sender, MaskSelectControlEventArgs e) {
			if ((e.Nr == this.selectedNr)) { return; }

			foreach (Control control in this.flpSubMasks.Controls) {
				if (control is MaskSubSelectControl) {
					((MaskSubSelectControl)control).Selected = (((MaskSubSelectControl)control).Nr == e.Nr);
				}
			}
			this.selectedNr = e.Nr;
		}
		private void msc_DoubleClick(object sender, MaskSelectControlEventArgs e) {
			this.selectedNr = e.Nr;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private short upperMaskNr;
		public short? GetMaskNr(short UpperMask, short? PreSelectNr = null) {
			// This is stored before ShowDialog because FillFLP builds its query from it while the
			// form loads.
			this.upperMaskNr = UpperMask;
			this.preSelectNr = PreSelectNr;
			this.selectedNr = PreSelectNr;

			if (this.ShowDialog() != System.Windows.Forms.DialogResult.OK) { return null; }
			return this.selectedNr;
		}

		private int selControl;
		private int mscHeight;

		private short? preSelectNr;
		private void MaskSubSelectForm_Shown(object sender, EventArgs e) {
			// Only a recorded index above 1 scrolls. Example: a height of 50 and selControl 4 give
			// 50*4/2 - 25 = 75, with the multiplication done before the integer division.
			if (this.selControl > 1) {
				this.flpSubMasks.VerticalScroll.Value = (this.mscHeight * this.selControl / 2) - (this.mscHeight / 2);
				this.flpSubMasks.PerformLayout();
			}
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			// Clearing the selection here makes Cancel leave no chosen number behind.
			this.selectedNr = null;
			this.DialogResult = DialogResult.Cancel;
		}

		private void btnOK_Click(object sender, EventArgs e) {
			// No null check is needed here, because the selectedNr setter keeps OK disabled while
			// nothing is chosen.
			this.DialogResult = DialogResult.OK;
		}

		private void flpSubMasks_MouseEnter(object sender, EventArgs e) {
			// Focusing the panel lets the mouse wheel scroll the list.
			this.flpSubMasks.Focus();
		}
		private void MouseWheelProc(object sender, MouseEventArgs e) {
			this.flpSubMasks.Focus();
		}

		private const string TOOL_SUBCHUCK = "00";
		
	}
}
