/*
 * Criterion for a boolean value. Set casts the input to bool and, only when it differs from the
 * last value, switches the clause to the true or false suffix ("<>0" or "=0") and raises
 * ValueChanged. Reset forgets the last value, so the next Set always applies.
 */
using System;

namespace GalviDex.Base.UI.Search {
	public class BoolValueCriterion : SimpleCriterion {
		public event EventHandler<ValueEventArgs<bool>> ValueChanged;
        protected virtual void OnValueChanged(bool Value) => ValueChanged?.Invoke(this, new ValueEventArgs<bool>(Value));

		protected virtual String FilterStringForTrue {
			get => "<>0";
			set => throw new NotImplementedException();
		}

		protected virtual String FilterStringForFalse {
			get => "=0";
			set => throw new NotImplementedException();
		}
		
		protected bool? LastValue;

		public BoolValueCriterion(string name) : base(name) {}

		public override void Set(object valueExpression) {
			var newVal = (bool) valueExpression;
			if (newVal != LastValue) {
				LastValue = newVal;
				FilterClause = newVal ? FilterStringForTrue : FilterStringForFalse;
				OnValueChanged(newVal);
			}
		}

		public override void Reset() {
			LastValue = null;
			base.Reset();
		}
	}
}
