/*
 * Subset criterion that, when true, appends a match on the current site number to the base true
 * clause; when false it contributes no filter.
 */
using GalviDex.Base.UI.Search;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.Controls
{
    public class PreferredCriterion : SubsetBoolCriterion
    {
        public PreferredCriterion(string name) : base(name)
        {
        }

        protected override string FilterStringForTrue
        {
            get
            {
                const string criterionName = "SiteParts.SiteNr";

                var value = Site.CurrentNr;

                // Builds "{0}=N" with the site number inlined, so site 3 gives "{0}=3", and then
                // {0} is filled with SiteParts.SiteNr.
                var filterClause = string.Format("{0}={1}", "{0}", value);

                var r = string.Concat(base.FilterStringForTrue, " AND ", string.Format(filterClause, criterionName));

                return r;
            }
        }

        protected override string FilterStringForFalse
        {
            get { return ""; }
        }
    }
}
