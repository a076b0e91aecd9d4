/*
 * Short-valued owner criterion where -1 means no owner is chosen. It counts as set only when an
 * owner is picked and the all-owners flag is off.
 */
using GalviDex.Base.UI.Search;

namespace GalviDex.Platform.Controls
{
    public class OwnerCriterion : ShortValueCriterion
    {
        public const short MissingOwnerNr = -1;
        public OwnerCriterion(string name) : base(name)
        {
            Value = MissingOwnerNr;
        }

        public override void Reset()
        {
            Value = -1;
            FilterClause = "";
        }

        public override bool HasValue
        {
            get { return !All && Value != MissingOwnerNr; }
        }
    }
}
