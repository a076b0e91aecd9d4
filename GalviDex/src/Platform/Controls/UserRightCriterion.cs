/*
 * Boolean criterion tied to a named user right. A null Set falls back to the current application
 * user's value for that right, and the held clause is appended directly after the column name, so
 * the expressions are written as suffixes such as "=0".
 */
using GalviDex.Base.UI.Search;

namespace GalviDex.Platform.Controls
{
    public class UserRightCriterion : BoolValueCriterion
    {
        protected string RightName;

        public UserRightCriterion(string name, string rightName, string falseExpression = "", string trueExpression = "") : base(name)
        {
            RightName = rightName;
            _filterStringForFalse = falseExpression;
            _filterStringForTrue = trueExpression;
        }

        private string _filterStringForFalse;
        protected override string FilterStringForFalse {
            get { return _filterStringForFalse; }
            set { _filterStringForFalse = value; }
        }
        private string _filterStringForTrue;
        protected override string FilterStringForTrue {
            get { return _filterStringForTrue; }
            set { _filterStringForTrue = value; }
        }

        public override string FilterString
        {
            get
            {
                // No separator is inserted, so a clause of "=0" on OwnerNr gives "OwnerNr=0".
                return !HasValue ? "" : string.Format("{0}{1}", Name, FilterClause);
            }
        }

        public override void Set(object valueExpression)
        {
            base.Set(valueExpression ?? WTTechApplication.appUser.GetRight(RightName));
        }
    }

    /// <summary>
    /// Right for user to edit tools parts catalog.
    /// </summary>
    public class ToolPartsCatalogUserRightCriterion : UserRightCriterion
    {
        /// <summary>
        /// Supplies "=0" as the false expression and an empty true expression for column OwnerNr,
        /// checked against the ToolPartsCatalog right.
        /// </summary>
        public ToolPartsCatalogUserRightCriterion() : base(
            "OwnerNr", "ToolPartsCatalog", "=0", "") { }
    }
}
