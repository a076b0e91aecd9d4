/*
 * Shows a modal list of masks read from the database, one selectable control per row, and returns
 * the chosen mask number. The caller calls GetMaskNr, which stores the preselection and opens the
 * dialog. Load fills the panel, Shown scrolls toward the preselected row, and clicks or a
 * double-click set selectedNr, which also decides whether OK is enabled. GetMaskNr returns the
 * number only when the dialog closes with OK, and null otherwise.
 */
using System;
using System.Windows.Forms;

using GalviDex.Base;
using GalviDex.Base.UI.Grid;
using GalviDex.Platform.Controls;
using GalviDex.Shared.UIConstants;

namespace GalviDex.Platform
{
	[SkinInfo(SkinIds.Tooling)]

	public partial class MaskSelectForm : WTChildForm
	{
		private short? _selectedNr;
		/// <summary>
		/// This setter is the only place that enables or disables btnOK, so assign the property,
		/// not _selectedNr, to keep the button and the value in step.
		/// </summary>
		private short? selectedNr
		{
			get { return _selectedNr; }
			set
			{
				btnOK.Enabled = (value != null);
				_selectedNr = value;
			}
		}

		private string SavedClipboardText;

		public MaskSelectForm()
			: base()
		{
			this.InitializeComponent();
			
			this.flpMasks.Visible = false;
			// Text on the clipboard is captured here, and only msc_DoubleClick writes it back.
			SavedClipboardText = Clipboard.ContainsText() ? Clipboard.GetText() : null; 

			// Filling waits for Load and is skipped in design mode, so no query runs when the
			// designer builds the form.
			Load += (a, b) =>
					{
						if (!WTForm.IsDesignMode)
						{
							FillFLP();
						}
					};
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// With nothing chosen the click is ignored and the dialog stays open.
			if (selectedNr != null)
			{
				this.DialogResult = DialogResult.OK;
			}
		}

		private void FillFLP()
		{
			try
			{
				this.flpMasks.SuspendLayout();

				int secID = -1;
				string sql = string.Format("SELECT Masks.Nr, Masks.Code, Masks.Text, MasksSubPic FROM Masks INNER JOIN MasksSub ON Masks.Nr = MasksSub.MaskNr " +
											"WHERE MasksSub.MasksSubCode = '{0}' ORDER BY Masks.Nr", TOOL_SUBCHUCK);

				WTDataSet wtds = this.WTDP.OpenDataset(sql);

				this.flpMasks.Controls.Clear();
				foreach (System.Data.DataRow dr in wtds.GetRows())
				{
					MaskSelectControl msc = new MaskSelectControl();
					// Each new control reports the same height, so the last one read is used for
					// every row when Shown computes the scroll offset.
					this.mscHeight = msc.Height;

					msc.Activated = true;
					msc.Nr = WTDataProvider.GetFieldValue<short>(dr, "Nr");

					if (msc.Nr == TOOL_DRILLCHUCK_HSK_S)
					{
						msc.SetNoStretch();
					}

					msc.Code = WTDataProvider.GetFieldValue<string>(dr, "Code");
					msc.Text = WTDataProvider.GetFieldValue<string>(dr, "Text");
					msc.WTCPicture = WTDataProvider.GetFieldValue<byte[]>(dr, "MasksSubPic");

					msc.Selected = (msc.Nr == this.preSelectNr);
					// secID starts at -1 and grows after each add, so the row at position k
					// (counting from 1) records k - 2; for example, the fourth row gives 2.
					if (msc.Selected) { this.selControl = secID; }
					msc.Click += this.msc_Click;
					msc.DoubleClick += this.msc_DoubleClick;

					this.flpMasks.Controls.Add(msc);
					secID += 1;
				}
			}
			finally
			{
				// Runs at once, as FillFLP is on the form's own thread (Form.ActiveForm is null when the dialog has no focus).
				this.Invoke(new Action(() => 
				{ 
					this.flpMasks.ResumeLayout();
					this.flpMasks.PerformLayout();
					this.flpMasks.Visible = true;
				}));
			}
		}

		public short? GetMaskNr(short? PreSelectNr = null)
		{
			// This must be set before ShowDialog, because FillFLP reads it during Load to mark the
			// preselected control.
			this.preSelectNr = PreSelectNr;
			// A preselection enables OK at once, so the caller's value can be confirmed without a
			// click.
			this.selectedNr = PreSelectNr;

			if (this.ShowDialog() != System.Windows.Forms.DialogResult.OK) { return null; }
			return this.selectedNr;
		}

		private int selControl;
		private int mscHeight;

		private short? preSelectNr;
		private void MaskSelectForm_Shown(object sender, EventArgs e)
		{
			// With selControl at 0 or below, as when nothing was preselected, no scrolling
			// happens.
			if (this.selControl > 0)
			{
				// Example: a height of 60 and selControl 4 give 240 - 30 = 210, which is then
				// clamped to the scrollbar's Minimum..Maximum.
				int value = (this.mscHeight * this.selControl) - (this.mscHeight / 2);
				value = (value < this.flpMasks.VerticalScroll.Minimum) ? this.flpMasks.VerticalScroll.Minimum : value;
				value = (value > this.flpMasks.VerticalScroll.Maximum) ? this.flpMasks.VerticalScroll.Maximum : value;
				this.flpMasks.VerticalScroll.Value = value;
				this.flpMasks.PerformLayout();
			}
		}

		private void msc_Click(object sender, MaskSelectControlEventArgs e) {
			if ((e.Nr == this.selectedNr)) { return; }

			// The clicked control is selected and every other one is cleared, so at most one row
			// shows as selected.
			foreach (Control control in this.flpMasks.Controls) {
				if (control is MaskSelectControl) {
					((MaskSelectControl)control).Selected = (((MaskSelectControl)control).Nr == e.Nr);
				}
			}
			this.selectedNr = e.Nr;
		}
		private void msc_DoubleClick(object sender, MaskSelectControlEventArgs e) {
			if (SavedClipboardText != null) {
				Clipboard.SetText(SavedClipboardText);
			}
			this.selectedNr = e.Nr;
			// A double-click confirms in one step and closes with OK without going through
			// btnOK_Click.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private const int TOOL_DRILLCHUCK_HSK_S = 18;
		private const string TOOL_SUBCHUCK = "00";
	}
}
