/*
 * Paints the control's background with an error color while the base provider reports an error,
 * and restores the remembered normal color otherwise. The normal color is captured again on each
 * BackColor change (or TextBox ReadOnly change) to a color that is neither of the two, so the
 * provider's own repainting never replaces it.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Base.UI {
	public class BGColorErrorProvider : BaseControlErrorProvider {
		Color InitialBGColor;
		readonly Color ErrorColor;

		public BGColorErrorProvider(Control ctrl, Color errorColor = default(Color)) : base(ctrl) {
			InitialBGColor = ctrl.BackColor;
			ErrorColor = errorColor == default(Color) ? WTTextBox.ErrorColor : errorColor;

			ctrl.BackColorChanged += CtrlOnBackColorChanged;
			if (Ctrl is TextBox) {
				((TextBox) Ctrl).ReadOnlyChanged += CtrlOnBackColorChanged;
			}
		}

		private void CtrlOnBackColorChanged(object sender, System.EventArgs eventArgs) {
			var c = ((Control) sender);
			if (!c.BackColor.IsTheSame(ErrorColor)
			    && !c.BackColor.IsTheSame(InitialBGColor)) {
				InitialBGColor = c.BackColor;
			}
		}

		public override void SetResult(object result) {
			base.SetResult(result);
			Ctrl.BackColor = HasError ? ErrorColor : InitialBGColor;
		}
	}
} // namespace GalviDex.Base.UI
