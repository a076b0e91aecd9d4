/*
 * Reverts a text box to its last accepted text whenever validation reports an error, placing the
 * caret where the rejected text first differed; text without an error becomes the new accepted
 * text. With AllowEmptyText true, results for empty text are ignored. Removing every data binding
 * resets the remembered text to empty.
 */
using System.Windows.Forms;

namespace GalviDex.Base.UI {
	public class UndoLastEnteredCharErrorProvider : BaseControlErrorProvider {
		string LastCorrectValue;

		/// <summary>
		/// considering to ignore empty string validations
		/// </summary>
		bool AllowEmptyText = true;

		public UndoLastEnteredCharErrorProvider(TextBoxBase ctrl, bool allowEmptyText=true) : base(ctrl) {
			Ctrl.DataBindings.CollectionChanged += (a,b) => {
				if (Ctrl.DataBindings.Count == 0) {
					LastCorrectValue = "";
				}
			};

			LastCorrectValue = Ctrl.Text;
			AllowEmptyText = allowEmptyText;
		}

		public override void SetResult(object result) {
			base.SetResult(result);
			if (!AllowEmptyText || Ctrl.Text.Length > 0) {
				if (HasError) {
					var wrongValue = Ctrl.Text;
					Ctrl.Text = LastCorrectValue;
					var ib = Ctrl as TextBoxBase;
					if (ib != null) {
						ib.SelectionStart = wrongValue.FindFirstDiff(LastCorrectValue);
					}
				} else {
					LastCorrectValue = Ctrl.Text;
				}
			}
		}
	}
} // namespace GalviDex.Base.UI
