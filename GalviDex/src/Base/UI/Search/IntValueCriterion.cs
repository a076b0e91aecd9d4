/*
 * Integer criterion: Set converts the input with Convert.ToInt32 into Value, then builds "=n";
 * zero, including after Reset, counts as no value.
 */
namespace GalviDex.Base.UI.Search {
	public class IntValueCriterion : TValueCriterion<int> {
		public IntValueCriterion(string name) : base(name) => Value = 0;

		public override void Reset() {
			Value = 0;
			base.Reset();
		}

		public override void Set(object valueExpression) {
			Value = System.Convert.ToInt32(valueExpression);
			base.Set(valueExpression);
		}
	} // class IntValueCriterion : TValueCriterion<int>
} // namespace GalviDex.Base.UI.Search
