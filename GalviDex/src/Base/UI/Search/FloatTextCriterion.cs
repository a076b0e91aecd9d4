/*
 * Validated with the numeric rules, after which every comma in the stored clause becomes a dot, so
 * "3,5" is stored as "3.5".
 */
namespace GalviDex.Base.UI.Search
{
	public class FloatTextCriterion : NumericTextCriterion
	{
		public FloatTextCriterion(string name) : base(name) { }

		public override void Set(object stringExpression)
		{
			base.Set(stringExpression);
			FilterClause = FilterClause.Replace(',', '.');
		}
	}
}
