/*
 * Short integer criterion: Set converts with Convert.ToInt16 into Value and builds "=n"; zero
 * counts as no value, and input outside the Int16 range throws.
 */
namespace GalviDex.Base.UI.Search {
	public class ShortValueCriterion : TValueCriterion<short> {
		public ShortValueCriterion(string name) : base(name) => Value = 0;

		public override void Reset() {
			Value = 0;
			base.Reset();
		}

		public override void Set(object valueExpression) {
			Value = System.Convert.ToInt16(valueExpression);
			base.Set(valueExpression);
		}
	} // class ShortValueCriterion : TValueCriterion<short>
} // namespace GalviDex.Base.UI.Search
