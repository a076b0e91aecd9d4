/*
 * Boolean criterion where true adds no filter and false filters on "=0".
 */
namespace GalviDex.Base.UI.Search {
	public class SubsetReverseBoolCriterion : BoolValueCriterion {

		public SubsetReverseBoolCriterion(string name) : base(name) { }

		protected override string FilterStringForTrue => "";
	}
}
