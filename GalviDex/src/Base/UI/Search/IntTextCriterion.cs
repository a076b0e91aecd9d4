/*
 * Whole numbers only, with an optional comparison operator: ">= 10" is accepted and "1.5" is
 * rejected.
 */
namespace GalviDex.Base.UI.Search
{
	public class IntTextCriterion : NumericTextCriterion
	{
		public IntTextCriterion(string name) : base(name) { }

		protected override string MatchingRegExp => @"^\s*(=|==|>|<|>=|<=|<>)?\s*[0-9]*\s*$";

		protected override string SQLMatchingRegExp => @"^\s*(=|==|>|<|>=|<=|<>)?\s*[0-9]+\s*$";
	}
}
