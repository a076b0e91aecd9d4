/*
 * Shows the base provider's error message in a balloon tip placed at the control's right edge, at
 * half its height. The tip appears when an error arrives while the control is focused or under the
 * mouse, or on mouse enter while an error stands. It hides on focus loss, on mouse leave or when
 * the error clears.
 */
using System;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Base.UI {
	public class BaloonToolTipErrorProvider : BaseControlErrorProvider {
		readonly BalloonTip toolTip;
		string toolTipCaption;
		bool isUnderMouse;

		public BaloonToolTipErrorProvider(Control parentControl) : base(parentControl) {
			toolTip = new BalloonTip();

			parentControl.MouseEnter += (a,b) => {
				isUnderMouse = true;
				if (HasError) {
					Show();
				}
			};
			parentControl.LostFocus += (_,args) => Hide();
			parentControl.MouseLeave += (a,b) => {
				isUnderMouse = false;
				Hide();
			};
		}

		public override void SetResult(object result) {
			base.SetResult(result);
			// An error without an exception message shows "#Error".
			toolTipCaption = HasError ? ErrorException?.Message ?? "#Error" : "";
			if (!HasError) {
				Hide();
			} else if (Ctrl.Focused || isUnderMouse) {
				Show();
			}
		}

		private void Show() {
			toolTip.Show(
				toolTipCaption,
				Ctrl,
				"",
				BalloonTip.ICON.NONE, 0,
				false,
				Convert.ToInt16(Ctrl.Width - Ctrl.Padding.Right + 1),
				Convert.ToInt16(Ctrl.Height / 2));
		}

		private void Hide() => toolTip.Hide();
	}
} // namespace GalviDex.Base.UI
