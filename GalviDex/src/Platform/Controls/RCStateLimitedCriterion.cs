/*
 * Boolean criterion whose false value keeps rows at or below a revision-state limit, Release by
 * default, including rows that have no state; a true value resets it.
 */
using GalviDex.Base;
using GalviDex.Base.UI.Search;

namespace GalviDex.Platform.Controls
{
    public class RCStateLimitedCriterion : BoolValueCriterion
    {
        public RCStateLimitedCriterion(string name, RevisionStates _RCStateIDLimit = RevisionStates.Release) : base(name)
        {
            this.RCStateIDLimit = _RCStateIDLimit;
        }

        private RevisionStates RCStateIDLimit { get; set; }

        public override void Set(object valueExpression)
        {
            if ((bool) valueExpression)
            {
                Reset();
            }
            else
            {
                FilterClause = string.Format("({0}<={1} OR {0} IS NULL)", "{0}", (int) RCStateIDLimit);
            }
        }

        public override string FilterString
        {
            // For column S and limit N the result is (S<=N OR S IS NULL); it is empty while no
            // value is held.
            get { return HasValue ? string.Format(FilterClause, Name) : ""; }
        }
    }
}
