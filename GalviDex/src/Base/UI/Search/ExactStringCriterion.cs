/*
 * Filters on an exact quoted string and doubles single quotes, so O'Neil gives ='O''Neil'.
 */
namespace GalviDex.Base.UI.Search {
	public class ExactStringCriterion : Criterion {
		public ExactStringCriterion(string name) : base(name) { }

		public override void Set(object valueExpression)
			=> FilterClause = $"='{valueExpression?.ToString().Replace("'", "''")}'";
	}
}
