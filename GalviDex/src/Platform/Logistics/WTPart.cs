/*
 * Holds the current site's logistics record for one part and answers action queries about it. Load
 * fetches the record by id, inserting it and notifying observers if it does not yet exist; LoadUNr
 * and LoadUID look it up by other keys instead. The remembered id lets Load run again without an
 * argument. GetLastSimilarAction and Ordered build WTActions queries filtered on the current
 * part's ID.
 */
using GalviDex.Base;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.Logistics
{
    public class WTPart
    {
        /// <summary>
        /// Starts as an unloaded placeholder until one of the Load methods replaces it.
        /// </summary>
        public ActionPart CurrentPart;
        /// <summary>
        /// The last id that loaded successfully; a failed UNr or UID lookup resets it to null.
        /// </summary>
        private int? id = null;

        public WTPart()
        {
            CurrentPart = new ActionPart(null, 0, 0)
            {
                WTDP = WTApplication.WTDP
            };
        }

        public void Load(int? _id = null)
        {
            // Throws when there is neither an argument nor a remembered id.
            if (!(_id.HasValue || id.HasValue))
                throw new WTWrongArgumentsException(WTLanguage.GetDefaultInstance().GetMsg(186));
            id = _id ?? id;
            CurrentPart = new ActionPart(WTApplication.WTDP, Site.CurrentNr, id.Value);
            // The record is keyed by Site.CurrentNr, so a part missing at this site gets a new row
            // here.
            if (!CurrentPart.Exists(true))
            {
                CurrentPart.DBInsert();
                WTEntityChangeObserver.GetInstance().NotifyPartLogisticsDataChange(CurrentPart, CurrentPart.PartID, UpdateMode.ById, EntityState.Modified);
            }
            // Set even after an insert, so Loaded() reports true either way.
            CurrentPart.Loaded = true;
        }

        public bool Loaded()
        {
            return CurrentPart != null && CurrentPart.Loaded;
        }

        public bool LoadUNr(int UNr)
        {
            ActionPart actionPart = new ActionPart(WTApplication.WTDP, Site.CurrentNr, 0)
            {
                UNr = UNr
            };
            if (actionPart.LoadByUNr())
            {
                CurrentPart = actionPart;
                // The remembered id takes the part's PartID.
                id = actionPart.PartID;
                return true;
            }
            id = null;
            return false;
        }

        public bool LoadUID(string UID)
        {
            ActionPart actionPart = new ActionPart(WTApplication.WTDP, Site.CurrentNr, 0)
            {
                UID = UID
            };
            if (actionPart.LoadByUID())
            {
                CurrentPart = actionPart;
                // The remembered id takes the part's ID.
                id = actionPart.ID;
                return true;
            }
            id = null;
            return false;
        }

        public ActionBase GetLastSimilarAction(int actionTypeNr)
        {
            // TOP 1 with Nr descending returns the newest matching action, or null when none
            // exists.
            var wtActions = new WTActions
            {
                Limit = 1,
                OrderBy = LogisticsSortOrder.ID_Desc
            };

            wtActions.ConditionAdd($"{nameof(ActionPart.PartID)} = {CurrentPart.ID}");
            wtActions.ConditionAdd($"{nameof(ActionBase.ActionTypeNr)} ={actionTypeNr}");
            wtActions.Load();

            return (wtActions.Empty) ? null : wtActions[0];
        }

        /// <summary>
        /// Sums Debit over active Purchase and Service actions for this part at the current site;
        /// Debits of 10 and 4 give 14, and no rows gives 0.
        /// </summary>
        public int Ordered()
        {
            var wtActions = new WTActions();

            wtActions.ConditionAdd($"({nameof(ActionBase.ActionTypeNr)} = {(int)WTActionTypes.Purchase} OR {nameof(ActionBase.ActionTypeNr)} = {(int)WTActionTypes.Service})");
            wtActions.ConditionAdd($"Actions.PartID = {CurrentPart.ID}");
            wtActions.ConditionAdd($"Actions.State = {(int)WTActionStates.Active}");

            return wtActions.Sum(nameof(ActionBase.Debit));
        }
    }
}
