/*
 * Accepts only unsigned digits, with no comparison sign or decimal mark; typing allows an empty
 * digit run, but SQL output needs at least one digit.
 */
namespace GalviDex.Base.UI.Search
{
	public class DecimalTextCriterion : NumericTextCriterion
	{
		public DecimalTextCriterion(string name) : base(name) { }

		protected override string MatchingRegExp => @"^\s*[0-9]*\s*$";

		protected override string SQLMatchingRegExp => @"^\s*[0-9]+\s*$";
	}
}
