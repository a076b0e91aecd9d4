/*
 * Extends the selection criteria set so that its combined filter is given as a SQL WHERE clause,
 * and ToString shows that clause.
 */
namespace GalviDex.Base.UI.Search
{
	public class DGVQueryBaseCriteriaSet : DGVSelectionCriteriaSet
	{
		public string QueryTemplate;

		public DGVQueryBaseCriteriaSet(bool CombineWithOr = false) : base(CombineWithOr) { }

		/// <summary>
		/// When the filter is empty this returns an empty string, so callers can append it without
		/// checking; for example a filter of "A=1" gives " WHERE A=1".
		/// </summary>
		public virtual string Query => FilterString.Length > 0 ? " WHERE " + FilterString : "";

		public override string ToString()
		{
			return string.Format(
				"{0}('{1}':\"{2}\"), HasValue={3}",
				GetType().Name, Name, Query, HasValue);
		}
	}
}
