/*
 * Treats a positive value as the default condition: when the inherited value check finds no input,
 * the filter is "Name > 0", for example "Qty > 0".
 */
namespace GalviDex.Base.UI.Search
{
	public class PositiveIntTextCriterion : IntTextCriterion
	{
		public PositiveIntTextCriterion(string name) : base(name) { }

		public override bool HasValue => !All;

		public override string FilterString => base.HasValue ? base.FilterString : Name + " > 0";
	}
}
