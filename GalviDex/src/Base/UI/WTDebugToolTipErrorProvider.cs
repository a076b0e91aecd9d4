/*
 * Shows the error message in the given debug tool tip at its X/Y position on its parent control
 * while an error stands, and hides it once the result has no error.
 */
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Base.UI {
	public class WTDebugToolTipErrorProvider : BaseControlErrorProvider {
		readonly WTDebugToolTip toolTip;

		public WTDebugToolTipErrorProvider(WTDebugToolTip toolTip) : base(toolTip?.ParentControl) {
			this.toolTip = toolTip ?? new WTDebugToolTip {ShowAlways = true};
		}

		public override void SetResult(object result) {
			base.SetResult(result);
			if (HasError) {
				toolTip.Show(ErrorException?.Message ?? "#Error", toolTip.ParentControl,
					toolTip.X,
					toolTip.Y);
			} else {
				toolTip.Hide(Ctrl);
			}
		}
	}
} // namespace GalviDex.Base.UI
