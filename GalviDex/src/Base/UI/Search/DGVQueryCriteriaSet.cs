/*
 * Inserts the base WHERE clause, or an empty string, into QueryTemplate at its {0} placeholder, so
 * QueryTemplate must be set before Query is read.
 */
namespace GalviDex.Base.UI.Search
{
	public class DGVQueryCriteriaSet : DGVQueryBaseCriteriaSet
	{
		public DGVQueryCriteriaSet(bool CombineWithOr = false) : base(CombineWithOr) { }

		public override string Query { get { return string.Format(QueryTemplate, base.Query); } }
	}
}
