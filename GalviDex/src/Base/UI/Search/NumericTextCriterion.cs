/*
 * Numeric criterion with an optional comparison operator, an optional minus sign and a dot or
 * comma fraction.
 */
using System.Text.RegularExpressions;

namespace GalviDex.Base.UI.Search
{
	public class NumericTextCriterion : TextCriterion
	{
		/// <summary>
		/// Lenient so that partial typing such as "-", "&gt;=" or "3," is accepted while the user
		/// types.
		/// </summary>
		protected override string MatchingRegExp => @"^\s*(=|==|>|<|>=|<=|<>)?\s*-?[0-9]*(\.|\,)?[0-9]*\s*$";

		/// <summary>
		/// Requires a final digit, so "3," passes input checks but produces no SQL.
		/// </summary>
		protected override string SQLMatchingRegExp => @"^\s*(=|==|>|<|>=|<=|<>)?\s*-?[0-9]*(\.|\,)?[0-9]+\s*$";

		protected virtual bool HasSign => Regex.IsMatch(FilterClause, @"^\s*(>|<|=)+");

		public NumericTextCriterion(string name) : base(name) { }

		/// <summary>
		/// With Name "Qty", "12" gives "Qty=12", "&gt;5" gives "Qty&gt;5" and "-5" gives "Qty=-5".
		/// A clause that fails the SQL pattern gives "".
		/// </summary>
		public override string FilterString
		{
			get
			{
				if (HasValue && TryParseAsSQL(FilterClause, out string filterExpression))
				{
					return Name + (HasSign ? "" : "=") + filterExpression;
				}
				return "";
			}
		}
	}
}
