/*
 * Boolean criterion whose true filter is a template: FilterString formats Name into it, so "NOT
 * {0} IS NULL" with Name "X" gives "NOT X IS NULL", while false adds no filter.
 */
namespace GalviDex.Base.UI.Search {
	public class BoolExpressionCriterion : SubsetBoolCriterion {
		private string _FilterStringForTrue = null;

		protected override string FilterStringForTrue {
			get => _FilterStringForTrue;
			set => _FilterStringForTrue = value;
		}

		public BoolExpressionCriterion(string name, string trueExpression) : base(name)
			=> _FilterStringForTrue = trueExpression;

		public override string FilterString => HasValue ? string.Format(FilterClause, Name) : "";
	}
}
