/*
 * Builds and runs queries over Actions joined to Accounts, and posts stock movements for parts. An
 * instance collects WHERE conditions that always begin with the current-site condition; Limit and
 * OrderBy shape the query, and Load rebuilds and runs it. TransStart inserts a new action and
 * moves the part's available and stock counts, mirroring transfers onto the target site's part.
 * TransEnd books a return or receipt against a source action, lowers its Debit, and closes the
 * transaction once TransBalance reaches zero. TransBalance and TransDone both load every action
 * that shares a TID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalviDex.Base;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.Logistics
{
    public class WTActions
    {
        /// <summary>
        /// Filled by Load; the indexer reads from whatever was last loaded.
        /// </summary>
        private readonly ActionList actionList;
        public ActionBase this[int i] => actionList[i];

        /// <summary>
        /// Each entry is wrapped in parentheses and joined with AND; the current-site condition is
        /// always the first entry.
        /// </summary>
        private readonly List<String> mConditions;
        /// <summary>
        /// The Actions column joined to Accounts.Nr, fixed by the constructor's direction argument.
        /// </summary>
        private readonly string AccountField;
        /// <summary>
        /// Zero means no TOP clause; a value of 1 makes the query start with "SELECT TOP 1".
        /// </summary>
        public int Limit = 0;

        /// <summary>
        /// Any value other than ID, Caption or ID_Desc orders by Actions.DateStart.
        /// </summary>
        public LogisticsSortOrder OrderBy { private get; set; }

        public WTActions(ActionDirection actionDirection = ActionDirection.FromAccount)
        {
            actionList = new ActionList(WTApplication.WTDP);
            mConditions = new List<string>();
            ConditionAdd_CurrentSite();
            AccountField = (actionDirection == ActionDirection.FromAccount) ? "AccountNrFrom" : "AccountNrTo";
        }

        void ConditionAdd_CurrentSite()
        {
            mConditions.Add(Site.CurrentSiteSQLWhere(false));
        }

        public void ConditionAdd(string Condition)
        {
            mConditions.Add(Condition);
        }

        public void ConditionsRemoveAll()
        {
            mConditions.Clear();
            // The site condition is re-added so that it survives a clear.
            ConditionAdd_CurrentSite();
            if (actionList != null)
                actionList.Loaded = false;
        }

        /// <summary>
        /// Example: Limit 1, conditions [site, "TID=5"] and OrderBy ID_Desc give "SELECT TOP 1
        /// Actions.* FROM Actions INNER JOIN Accounts ON Actions.AccountNrFrom=Accounts.Nr WHERE
        /// (site) AND (TID=5) ORDER BY Actions.Nr DESC".
        /// </summary>
        private string SQL
            => $"SELECT{SQL_Limit} Actions.* FROM Actions INNER JOIN Accounts ON Actions.{AccountField}=Accounts.Nr{SQL_Where}{SQL_Order}";

        private string SQL_Limit => (Limit != 0) ? $" TOP {Limit}" : "";

        private string SQL_Where => $" WHERE {string.Join(" AND ", mConditions.Select(c => $"({c})"))}";
        
        private string   SQL_Order =>
            OrderBy switch
            {
                LogisticsSortOrder.ID => " ORDER BY Actions.Nr",
                LogisticsSortOrder.Caption => " ORDER BY Actions.Text",
                LogisticsSortOrder.ID_Desc => " ORDER BY Actions.Nr DESC",
                _ => " ORDER BY Actions.DateStart",
            };
            
        public void Load()
        {
            // The SQL is rebuilt on every call, so conditions added after an earlier load take
            // effect.
            actionList.Select = SQL;
            actionList.Load();
        }

        private bool Loaded => actionList.Loaded;
        public bool Empty => !Loaded || actionList.Count == 0;

        public int Sum(string fieldName)
        {
            if (!Loaded)
                Load();
            // The int Sum uses checked arithmetic and throws OverflowException on overflow; an
            // empty result gives 0.
            return (!Empty) ? actionList.Sum(action => Convert.ToInt32(Reflection.GetPropertyValue(action, fieldName))) : 0;
        }

        /// <summary>
        /// Only the eight listed action types are accepted; any other type shows a message and
        /// returns null. The action is inserted before the part counts change.
        /// </summary>
        public static ActionBase TransStart(WTRoleActionAccount wtRAA, ActionPart part, int value, string text, float? price = null, int? addressNr = null, string partMID = null)
        {
            RoleActionAccount roleActionAccount = wtRAA.CurrentRoleActionAccount;

            if (!roleActionAccount.ActionType.IsOneOf(WTActionTypes.Issue, WTActionTypes.Purchase, WTActionTypes.IncreaseInventory, WTActionTypes.ReduceInventory, WTActionTypes.Transfer, WTActionTypes.Pass, WTActionTypes.Scrap, WTActionTypes.Service))
            {
                WTForms.ShowInfoMessageBox("Invalid ActionType");
                return null;
            }

            // The second quantity is set only for Purchase and Service: a Purchase of 10 passes
            // 10, while an Issue of 10 passes 0.
            int valueX = roleActionAccount.ActionType.IsOneOf(WTActionTypes.Purchase, WTActionTypes.Service) ? value : 0;

            part.FillData(false);

            var action = ActionBase.GetNewInstance(roleActionAccount.AccountNrFrom, roleActionAccount.AccountNrTo, addressNr, null, part, WTActionStates.Active, null, roleActionAccount.ActionType, text, value, valueX, partMID);

            if (action == null)
                return null;

            action.Price = price ?? part.Price;
            action.DBInsert();

            int currentSiteNr = Account.GetSiteNr(roleActionAccount.AccountNrFrom);
            int siteNrTo = Account.GetSiteNr(roleActionAccount.AccountNrTo);
            bool isSiteToSite = siteNrTo != currentSiteNr;

            // Convert.ToInt16 throws if a delta is outside short range. Example: Issue 5 gives
            // available -5 and stock 0, while ReduceInventory 5 gives -5 for both.
            short deltaStock = Convert.ToInt16(DeltaStock(action));
            short deltaAvailable = Convert.ToInt16(DeltaAvailable(action));
            part.Available += deltaAvailable;
            part.Stock += deltaStock;

            // PSUsed is set for every type except ReduceInventory, Scrap, and transfers whose From
            // and To accounts lie at different sites.
            if (!roleActionAccount.ActionType.IsOneOf(WTActionTypes.ReduceInventory, WTActionTypes.Scrap) &&
                !(roleActionAccount.ActionType == WTActionTypes.Transfer && isSiteToSite))
                part.PSUsed = true;

            part.DBUpdate();

            if (roleActionAccount.ActionType == WTActionTypes.Transfer)
            {
                // The target site's part record is fetched or created, then takes the negated
                // deltas: a source delta of -5 adds 5 at the target.
                SitePart selectedPart =
                    part.GetPart(false).GetSitePart(siteNrTo, false, false) ??  // <- Bestand beim Ziel
                    part.GetPart(false).CreateNewSitePart(part, siteNrTo);      // <- Bestand beim Ziel neu anlegen
                selectedPart.Available -= deltaAvailable;
                selectedPart.Stock -= deltaStock;
                selectedPart.PSUsed = true;

                selectedPart.DBUpdate();

                WTEntityChangeObserver.GetInstance().NotifyPartLogisticsDataChange(selectedPart, selectedPart.PartID, UpdateMode.ById, EntityState.Modified);
            }

            // Purchases stay open until TransEnd balances them; every other type is closed at
            // once.
            if (roleActionAccount.ActionType != WTActionTypes.Purchase)
                TransDone(action.TID);

            WTEntityChangeObserver.GetInstance().NotifyPartLogisticsDataChange(part, part.PartID, UpdateMode.ById, EntityState.Modified);

            return action;
        }

        /// <summary>
        /// Purchase is accepted only with a source action whose Value is 0; it creates no action,
        /// returns null, and only updates price and PSUsed. Return and Receive insert a new action
        /// that is linked to the source, or close it at once when there is no source.
        /// </summary>
        public static ActionBase TransEnd(WTRoleActionAccount wtRoleActionAccount, ActionBase srcAction, ActionPart part, int value = 0, string text = "")
        {
            ActionBase action = null;
            RoleActionAccount roleActionAccount = wtRoleActionAccount.CurrentRoleActionAccount;

            part.FillData(false);

            bool isPurchase = srcAction != null && srcAction.Value == 0;

            switch (roleActionAccount.ActionType)
            {
                case WTActionTypes.Purchase:
                    if (!isPurchase)
                    {
                        WTForms.ShowInfoMessageBox("Unzulässiger ActionType");
                        return null;
                    }
                    break;
                case WTActionTypes.Return:
                case WTActionTypes.Receive:
                    action = ActionBase.GetNewInstance(roleActionAccount.AccountNrFrom, roleActionAccount.AccountNrTo,
                        srcAction?.AddressNr, srcAction, part, WTActionStates.Active, null, roleActionAccount.ActionType,
                        text, value, 0, null);
                    action.CommissionNr = srcAction?.CommissionNr;
                    action.DBInsert();
                    if (srcAction == null)
                        TransDone(action.TID);
                    break;

                default:
                    WTForms.ShowInfoMessageBox("Unzulässiger ActionType");
                    return null;
            }

            if (srcAction != null)
                part.Price = srcAction.Price;

            // The source Debit drops by the booked value: Debit 10 with value 4 leaves 6. Receive
            // 4 adds 4 to both counts, while Return 4 adds only to available.
            if (!isPurchase)
            {
                if (srcAction != null)
                {
                    srcAction.Debit -= Convert.ToInt32(value);
                    srcAction.DBUpdate();
                }

                part.Available += Convert.ToInt16(DeltaAvailable(action));
                part.Stock += Convert.ToInt16(DeltaStock(action));
            }

            part.PSUsed = true;
            part.DBUpdate();

            // A zero balance closes every action of the source transaction.
            if (srcAction != null && TransBalance(srcAction.TID) == 0)
                TransDone(srcAction.TID);

            WTEntityChangeObserver.GetInstance().NotifyPartLogisticsDataChange(part, part.ID, UpdateMode.ById, EntityState.Modified);

            return action;
        }

        /// <summary>
        /// Returns the change to the part's available count; types not listed return 0.
        /// </summary>
        private static int DeltaAvailable(ActionBase action)
        {
            switch (action.ActionType)
            {
                case WTActionTypes.Return:
                case WTActionTypes.Receive:
                case WTActionTypes.IncreaseInventory:
                    return action.Value;

                case WTActionTypes.Issue:
                case WTActionTypes.ReduceInventory:
                    return -action.Value;

                case WTActionTypes.Transfer:
                    if (action.IsSiteToSite())
                        return -action.Value;
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Unlike DeltaAvailable, Issue and Return leave stock unchanged, while Scrap lowers it.
        /// </summary>
        private static int DeltaStock(ActionBase action)
        {
            switch (action.ActionType)
            {
                case WTActionTypes.Receive:
                case WTActionTypes.IncreaseInventory:
                    return action.Value;

                case WTActionTypes.ReduceInventory:
                case WTActionTypes.Scrap:
                    return -action.Value;

                case WTActionTypes.Transfer:
                    if (action.IsSiteToSite())
                        return -action.Value;
                    break;
            }
            return 0;
        }

        private static int TransBalance(int actionTID)
        {
            WTActions wtActions = new WTActions();
            wtActions.ConditionAdd($"TID={actionTID}");
            wtActions.Load();

            // Purchase counts as -Value because DeltaAvailable returns 0 for it. Example: Purchase
            // 10, Receive 6 and Receive 4 give -10 + 6 + 4 = 0.
            return wtActions.actionList.Sum(action => (action.ActionType == WTActionTypes.Purchase ? -action.Value : DeltaAvailable(action)));
        }

        /// <summary>
        /// Marks every action loaded for the TID, within the current site, as Done with the current
        /// time, saving each one separately.
        /// </summary>
        public static void TransDone(int actionTID)
        {
            WTActions wtActions = new WTActions();
            wtActions.ConditionAdd($"TID={actionTID}");
            wtActions.Load();

            foreach (var action in wtActions.actionList)
            {
                action.ActionState = WTActionStates.Done;
                action.DateEnd = DateTime.Now;
                action.DBUpdate();
            }
        }
    }
}
