/*
 * Nullable integer criterion: a null input sets the clause " IS NULL", and any other value builds
 * "=n" through SimpleCriterion.
 */
namespace GalviDex.Base.UI.Search {
	public class NullableIntValueCriterion : TValueCriterion<int?> {
		public NullableIntValueCriterion(string name) : base(name) => Value = null;

		public override void Reset() {
			Value = null;
			base.Reset();
		}

		public override void Set(object valueExpression) {
			Value = (int?) valueExpression;
			if (Value == null) {
				FilterClause = " IS NULL";
			} else {
				base.Set(valueExpression);
			}
		}
	}
}
