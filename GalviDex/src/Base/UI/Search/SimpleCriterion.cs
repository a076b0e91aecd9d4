/*
 * Sets an equality clause "=value"; a null or empty input clears the clause instead.
 */
namespace GalviDex.Base.UI.Search {
	public class SimpleCriterion : Criterion {
		public SimpleCriterion(string name) : base(name) { }

		public override void Set(object valueExpression) {
			var str = $"={valueExpression}";
			FilterClause = (str == "=") ? "" : str;
		}
	}
}
