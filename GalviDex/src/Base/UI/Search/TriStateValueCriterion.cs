/*
 * Criterion over a nullable bool: true gives "<>0", false gives "=0", and null resets the clause
 * so no filter applies. Repeating the last value does nothing, and each change raises
 * ValueChanged.
 */
using System;

namespace GalviDex.Base.UI.Search {
	public class TriStateValueCriterion : SimpleCriterion {
		public event EventHandler<ValueEventArgs<bool?>> ValueChanged;
		protected virtual void OnValueChanged(bool? Value) => ValueChanged?.Invoke(this, new ValueEventArgs<bool?>(Value));

		protected bool? LastValue;

		public TriStateValueCriterion(string name) : base(name) { }

		public override void Set(object valueExpression) {
			var bvar = (bool?) valueExpression;
			if (bvar != LastValue) {
				LastValue = (bool?) valueExpression;
				if (!LastValue.HasValue) {
					Reset();
				} else {
					FilterClause = LastValue.Value ? "<>0" : "=0";
				}
				OnValueChanged(LastValue);
			}
		}
	}
}
