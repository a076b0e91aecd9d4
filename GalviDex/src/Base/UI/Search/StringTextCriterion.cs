/*
 * Turns free text into an SQL LIKE test, with user "*" and "?" mapped to configurable wildcards
 * and implicit wildcards at both ends.
 */
using System.Text.RegularExpressions;
using GalviDex.Base.General;

namespace GalviDex.Base.UI.Search
{
	public class StringTextCriterion : TextCriterion
	{
		protected string StringWildCard;

		protected string CharWildCard;

		public StringTextCriterion(
			string name,
			string stringWildCard = "*",
			string charWildCard = "?") : base(name)
		{
			StringWildCard = stringWildCard;
			CharWildCard = charWildCard;
		}

		/// <summary>
		/// The wildcard may appear only at the start and/or end, so "*ab*" is accepted and "a*b" is
		/// rejected when the wildcard is "*".
		/// </summary>
		protected override string MatchingRegExp => string.Format(@"^\{0}?[^\{0}]*\{0}?$", StringWildCard);

		protected override string SQLMatchingRegExp => string.Format(@"^\{0}?[^\{0}]*\{0}?$", StringWildCard);

		public override string FilterString
		{
			get
			{
				// A lone "*" matches everything, so no filter is emitted.
				if (!HasValue || FilterClause.Equals("*"))
				{
					return "";
				}
				return BuildFilterString(Name);
			}
		}

		/// <summary>
		/// Brackets and percent signs are wrapped in [] before the wildcards are substituted, so
		/// the user's "%" stays literal while the mapped wildcards do not. Quotes are doubled,
		/// trailing whitespace is trimmed, and a wildcard is added at each end unless one is
		/// already there. For example, "ab%" gives "Name LIKE '*ab[%]*'".
		/// </summary>
		protected string BuildFilterString(string token)
		{
			var expression = Regex.Replace(FilterClause, "(?<chr>[\\[\\]%])", "[${chr}]").TrimEnd(new char[0]);
			expression = expression.Replace("'", "''").Replace("*", StringWildCard).Replace("?", CharWildCard);
			
			return token + " LIKE '" + (expression.StartsWith(StringWildCard) ? string.Empty : StringWildCard) + expression + (expression.EndsWith(StringWildCard) ? "'" : StringWildCard + "'");
		}
	}
}
