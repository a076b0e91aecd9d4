/*
 * Text box that validates its text through the attached Criterion on every text change. Each
 * criterion result goes to two providers: one blinks the box on error, and the other reverts the
 * text to the last accepted value, so an invalid keystroke is undone.
 */
using GalviDex.Base.UI.Controls;

namespace GalviDex.Base.UI.Search {
	public class CriterionTextBox : BlinkOnErrorTextBox {
		public Criterion Criterion {
			get => _Criterion;
			set {
				_Criterion = value;
				if (_Criterion != null) {
					RegisterValidator(_Criterion);
				}
			}
		}

		private Criterion _Criterion;

		private void RegisterValidator(Criterion cri) {
			var ep = new BlinkControlErrorProvider(this);
			cri.Validated+= (sender, arg) => ep.SetResult(arg.Value);

			var ep1 = new UndoLastEnteredCharErrorProvider(this);
			cri.Validated += (sender, arg) => ep1.SetResult(arg.Value);

			AddValidator(cri, VALIDATE_ON.TEXT_CHANGED);
		}

		public CriterionTextBox() { }

		/// <summary>
		/// it'll change text and validate it which will tirgger errorprovider
		/// </summary>
		/// <param name="text"></param>
		public void EnforceText(string text) {
			Text = text;
			Validate();
		}
	}
}
