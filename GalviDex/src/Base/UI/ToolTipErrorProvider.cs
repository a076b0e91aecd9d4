using System;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Base.UI {
	public class ToolTipErrorProvider : BaseControlErrorProvider {
		readonly ToolTip toolTip;
		string toolTipCaption;
		bool isUnderMouse;

		public ToolTipErrorProvider(Control parentControl, ToolTip _toolTip = null) : base(parentControl) {
			toolTip = _toolTip ?? new ToolTip {
				IsBalloon = true
			};

			parentControl.MouseEnter += (_,args) => Show();
			parentControl.LostFocus += (_,args) => Hide();
			parentControl.MouseLeave += (_,args) => { isUnderMouse = false; Hide(); };
			parentControl.MouseMove += (_,args) => isUnderMouse = Ctrl.ClientRectangle.Contains(args.Location);
		}

		public override void SetResult(object result) {
			base.SetResult(result);
			toolTipCaption = HasError ? ErrorException?.Message ?? "#Error" : "";
			if (Ctrl.Focused || isUnderMouse) {
				Show();
			}
		}

		private void Show() {
			// Clear the toolTip to ensure it is not displayed when moving from one TextBox to another.
			toolTip.Show("", Ctrl, 0);

			// Display the ToolTip at the right edge of the control, at half its height.
			toolTip.Show(toolTipCaption, Ctrl,Ctrl.Width - Ctrl.Padding.Right + 1, Ctrl.Height / 2);
		}

		private void Hide() => toolTip.Hide(Ctrl);
	}
} // namespace GalviDex.Base.UI
