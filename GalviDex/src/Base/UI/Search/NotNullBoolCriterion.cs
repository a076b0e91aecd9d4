/*
 * When set true, filters on NOT Name IS NULL; false adds nothing.
 */
namespace GalviDex.Base.UI.Search {
	public class NotNullBoolCriterion : BoolExpressionCriterion {
		public NotNullBoolCriterion(string name) : base(name, "NOT {0} IS NULL") { }
	}
}
