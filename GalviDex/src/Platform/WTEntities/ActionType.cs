/*
 * Maps rows of the ActionTypes table, each with a caption and a color, and holds two fixed tables
 * that describe how an action type moves stock between account types. AccountsFrom gives the state
 * an action usually starts from and AccountsTo the state it ends in. Reading both for one action
 * gives a transition, such as Issue taking items from InStock to InUse. GetColor reads one color
 * straight from the database by number.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("", TableName = "ActionTypes", KeyName = "Nr")]
    public class ActionType : WTEntity, ITempSettingBound
    {
        public ActionType() : base(null, 0) { }

        public ActionType(WTDataProvider wtdp = null) : base(wtdp) { }

        string _Caption;
        [DBFieldString()]
        public string Caption
        {
            get { return _Caption; }
            set { SetField(ref _Caption, value); }
        }

        int _Color;
        [DBFieldInt()]
        public int Color
        {
            get { return _Color; }
            set { SetField(ref _Color, value); }
        }

        public bool Loaded => !Changed;

        /// <summary>
        /// Get the color that matches the given action type
        /// </summary>
        /// <param name="actionTypeNr">action type nr</param>
        /// <returns>color</returns>
        public static int GetColor(int actionTypeNr)
        {
            // The table name comes from this class's DBTable attribute, so the query follows the
            // mapping declared above rather than a hard-coded name.
            return WTDataProvider.WTDP.GetScalar<int>($"SELECT Color FROM {GetDBMeta(typeof(ActionType)).TableName} WHERE Nr={actionTypeNr}", 0);
        }

        /// <summary>
        /// Get the account type / state to which the given action type best matches in general
        /// </summary>
        /// <param name="actionType">action type</param>
        /// <returns>account type</returns>
        public static WTAccountTypes AccountsTo(WTActionTypes actionType)
        {
            // Paired with AccountsFrom. Purchase leads from Unavailable to Ordered, Receive from
            // Ordered to InStock, and Cancel from Ordered back to Unavailable, while Transfer and
            // Pass start and end in the same state. Any value not listed maps to NotDefined.
            switch (actionType)
            {
                case WTActionTypes.Issue: return WTAccountTypes.InUse;
                case WTActionTypes.Return: return WTAccountTypes.InStock;
                case WTActionTypes.Purchase: return WTAccountTypes.Ordered;
                case WTActionTypes.Receive: return WTAccountTypes.InStock;
                case WTActionTypes.IncreaseInventory: return WTAccountTypes.InStock;
                case WTActionTypes.ReduceInventory: return WTAccountTypes.SortedOut;
                case WTActionTypes.Cancel: return WTAccountTypes.Unavailable;
                case WTActionTypes.Extra: return WTAccountTypes.InStock;
                case WTActionTypes.Transfer: return WTAccountTypes.InStock;
                case WTActionTypes.Pass: return WTAccountTypes.InUse;
                case WTActionTypes.Scrap: return WTAccountTypes.SortedOut;
                case WTActionTypes.Service: return WTAccountTypes.Ordered;
                default: return WTAccountTypes.NotDefined;
            }
        }

        /// <summary>
        /// Get the account type / state from which the given action type best matches in general
        /// </summary>
        /// <param name="actionType">action type</param>
        /// <returns>account type</returns>
        public static WTAccountTypes AccountsFrom(WTActionTypes actionType)
        {
            // The counterpart of AccountsTo. For example, Return starts from InUse and ends in
            // InStock, the reverse of Issue, and Service starts from SortedOut and ends in
            // Ordered.
            switch (actionType)
            {
                case WTActionTypes.Issue: return WTAccountTypes.InStock;
                case WTActionTypes.Return: return WTAccountTypes.InUse;
                case WTActionTypes.Purchase: return WTAccountTypes.Unavailable;
                case WTActionTypes.Receive: return WTAccountTypes.Ordered;
                case WTActionTypes.IncreaseInventory: return WTAccountTypes.Unavailable;
                case WTActionTypes.ReduceInventory: return WTAccountTypes.InStock;
                case WTActionTypes.Cancel: return WTAccountTypes.Ordered;
                case WTActionTypes.Extra: return WTAccountTypes.Unavailable;
                case WTActionTypes.Transfer: return WTAccountTypes.InStock;
                case WTActionTypes.Pass: return WTAccountTypes.InUse;
                case WTActionTypes.Scrap: return WTAccountTypes.InUse;
                case WTActionTypes.Service: return WTAccountTypes.SortedOut;
                default: return WTAccountTypes.NotDefined;
            }
        }

        /// <summary>
        /// Returns the key that ITempSettingBound requires for this entity type.
        /// </summary>
        public string SettingName()
        {
            return "ActiveActionTypeNr";
        }
    }

}
