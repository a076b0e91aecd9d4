/*
 * Check box that pushes its state into the attached Criterion on every CheckedChanged; with
 * ReverseLogic the value is inverted, so an unchecked box sets true.
 */
using System;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Search {
	public class CriterionCheckBox : CheckBox {
		public Criterion Criterion { get; set; }
		public bool ReverseLogic { get; set; }

		protected bool CriterionChecked {
			get => ReverseLogic ^ Checked;
			set => Checked = value ^ ReverseLogic;
		}

		public CriterionCheckBox() {
			ReverseLogic = false;
			Initialize();
		}

		private void Initialize() => CheckedChanged += CriterionCheckBox_CheckedChanged;

		private void CriterionCheckBox_CheckedChanged(object sender, EventArgs e) => Criterion?.Set(CriterionChecked);
	}
}
