/*
 * Boolean criterion whose false value restricts the named column to one revision state, Release by
 * default; a true value resets it.
 */
using GalviDex.Base;
using GalviDex.Base.UI.Search;

namespace GalviDex.Platform.Controls
{
    public class RCStateExactCriterion : BoolValueCriterion
    {
        public RCStateExactCriterion(string name, RevisionStates _RCStateID = RevisionStates.Release) : base(name)
        {
            this.RCStateID = _RCStateID;
        }

        private RevisionStates RCStateID { get; set; }

        public override void Set(object valueExpression)
        {
            if ((bool) valueExpression)
            {
                Reset();
            }
            else
            {
                // Stores "{0}=N", where N is the enum's integer value; FilterString substitutes
                // Name for {0}.
                FilterClause = string.Format("{0}={1}", "{0}", (int) RCStateID);
            }
        }

        public override string FilterString
        {
            get { return string.Format(FilterClause, Name); }
        }
    }
}
