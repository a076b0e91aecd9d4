/*
 * Integer criterion on a revision-control state. A value of 0 clears it, and any other id filters
 * the named column to that state.
 */
using System;
using GalviDex.Base.UI.Search;

namespace GalviDex.Platform.Controls
{
    public class RCStateCriterion : IntValueCriterion
    {
        public int RCStateID
        {
            get { return this.Value; }
            set { this.Value = value; }
        }

        public bool AllStates
        {
            get { return this.All; }
            set { this.All = value; }
        }

        public RCStateCriterion(string name) : base(name)
        {
        }

        public override void Set(object valueExpression)
        {
            RCStateID = Convert.ToInt32(valueExpression);
            if (RCStateID == 0)
            {
                Reset();
            }
            else
            {
                // The clause keeps {0} as a placeholder for the column name, which FilterString
                // fills in. State 1 also matches NULL, so id 1 on column S yields (S=1 OR S IS
                // NULL), while id 4 yields (S=4).
                FilterClause = string.Format("({0}={1}{2})", "{0}", RCStateID,
                                             RCStateID == 1 ? " OR {0} IS NULL" : "");
            }
        }

        public override string FilterString
        {
            get { return HasValue ? string.Format(FilterClause, Name) : ""; }
        }
    }
}
