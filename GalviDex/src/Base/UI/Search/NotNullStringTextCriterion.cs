/*
 * When no text is entered it still filters, requiring the field to be greater than an empty
 * string; otherwise it uses the LIKE filter.
 */
namespace GalviDex.Base.UI.Search
{
	public class NotNullStringTextCriterion : StringTextCriterion
	{
		public NotNullStringTextCriterion(
			string name,
			string stringWildCard = "*",
			string charWildCard = "?") : base(name, stringWildCard, charWildCard)
		{
		}

		public override string FilterString => HasValue ? base.FilterString : Name + ">''";
	}
}
