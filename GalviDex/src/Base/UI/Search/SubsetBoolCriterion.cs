/*
 * Boolean criterion where false adds no filter, so only true narrows results.
 */
namespace GalviDex.Base.UI.Search {
	public class SubsetBoolCriterion : BoolValueCriterion {
		public SubsetBoolCriterion(string name) : base(name) { }

		protected override string FilterStringForFalse => "";
	}
}
