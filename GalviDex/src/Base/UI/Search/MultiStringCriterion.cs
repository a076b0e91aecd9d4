/*
 * Builds one LIKE test per configured field and joins them with OR inside parentheses, so a match
 * in any field passes. Without a field list it uses the criterion's own name.
 */
using System.Linq;

namespace GalviDex.Base.UI.Search
{
	public class MultiStringCriterion : StringTextCriterion
	{
		private readonly string[] FilterFieldNames;

		public MultiStringCriterion(string name, string stringWildCard = "*", string charWildCard = "?", string[] filterFieldNames = null) : base(name, stringWildCard, charWildCard)
		{
			FilterFieldNames = filterFieldNames ?? new string[]
			{
				name
			};
		}

		public override string FilterString
		{
			get
			{
				if (!HasValue)
				{
					return base.FilterString;
				}
				// For fields A and B, input "x" and wildcard "*", this gives "(A LIKE '*x*' OR B
				// LIKE '*x*')".
				return "(" + string.Join(" OR ", (from s in FilterFieldNames select BuildFilterString(s)).ToArray()) + ")";
			}
		}
	}
}
