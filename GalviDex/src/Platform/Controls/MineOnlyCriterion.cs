/*
 * Boolean criterion that, when turned on, keeps only rows whose User column is non-empty; it
 * rewrites its clause and raises a value-changed notification only when the flag actually flips.
 */
using System.Reflection;
using GalviDex.Base;
using GalviDex.Base.UI.Search;

namespace GalviDex.Platform.Controls
{
    public class MineOnlyCriterion : BoolValueCriterion
    {
        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, LogDestination.None, "%date %exacttime [%pid-%thread] %level %class - %message", null);

        public MineOnlyCriterion(string name) : base(name)
        {
        }

        public override void Set(object valueExpression)
        {
            var v = (bool) valueExpression;
            // Skipping unchanged values means that repeated sets of the same flag neither rewrite
            // the clause nor fire OnValueChanged.
            if (v != LastValue)
            {
                LastValue = v;
                FilterClause = v ? "Len(User)>0" : "";
                OnValueChanged((bool) valueExpression);
            }
        }

        public override string FilterString
        {
            get { return !HasValue ? "" : FilterClause; }
        }
    }
}
