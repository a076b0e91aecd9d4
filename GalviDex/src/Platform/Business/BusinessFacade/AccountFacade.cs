/*
 * Account-related business operations for the UI models: finding every account with a nonzero
 * balance for a part, building and filtering account statement transaction lists, loading and
 * saving an action with field locks and visibility flags set by license mode, action type and
 * state, and listing role action accounts for chosen action types. Selection state is kept in the
 * static SelectedEntity and ActiveEntity key slots, so SetActiveAction must run before LoadAction
 * or UpdateAction. SetActiveActionType must also run before GetCurrentActionTypes whenever the
 * model carries no types. Queries are built as SQL strings, several with a current-site condition,
 * and run through WTApplication.WTDP; AutoMapper turns the rows and entities into models.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Generic;
using AutoMapper;
using GalviDex.Base;
using GalviDex.Business.Interfaces;
using GalviDex.Forms.WinForms;
using GalviDex.Models;
using GalviDex.Models.Base;
using GalviDex.Platform.Business.BusinessFacade;
using GalviDex.Platform.Logistics;
using GalviDex.Platform.WTEntities;
using System.Data;
using System.Drawing;

namespace GalviDex.Platform.Business.BusinessFacade
{
    public class AccountFacade : BaseBusinessFacade, IAccountService
    {
        /// <summary>
        /// Resolves the filter text to a part, then fills the model from that part and lists every
        /// account of type 1 or 2 in the current site whose balance for the part is nonzero,
        /// ordered by caption. If no part matches, message 191 is added to ExMessages and the table
        /// keeps its previous rows. Empty or whitespace filter text does nothing.
        /// </summary>
        public void UpdateViewModel(AccountBalancePartModel model)
        {
            if (model is null) model = new AccountBalancePartModel();
            WTDataProvider dataProvider = WTApplication.WTDP;
            WTPart wtpart = new WTPart();
            Account account = new Account();
            WTAccount wtAccount = new WTAccount();
            if (!string.IsNullOrWhiteSpace(model.FilterText))
            {
                // Short-circuit order: a numeric filter such as "42" is tried as a UNr first and
                // falls back to a UID lookup only when LoadUNr fails, while non-numeric text goes
                // straight to the UID lookup.
                if ((int.TryParse(model.FilterText, out int result) && wtpart.LoadUNr(result))
                    || wtpart.LoadUID(model.FilterText))
                {
                    string accountsQuery = "SELECT Accounts.Nr FROM Accounts WHERE (AccountTypeNr=" + 2 + " OR AccountTypeNr=" + 1 + ") "
                        + Site.CurrentSiteSQLWhere(nextWhereInExpression: true)
                        + " Order by Accounts.Caption";

                    DataTable accountsTable = dataProvider.OpenDataTable(accountsQuery);
                    Mapper.Map(wtpart.CurrentPart, model);
                    // Cleared only after a part was found, so a failed lookup leaves the earlier
                    // results in place.
                    model.TableItems.Clear();
                    foreach (DataRow accountRow in accountsTable.Rows)
                    {
                        // The same Account and WTAccount instances serve every row: each pass
                        // overwrites Nr and refills the data before the balance for the found
                        // part's ID is read. A new item is mapped only for nonzero balances.
                        account.Nr = long.Parse(accountRow["Nr"].ToString());
                        account.FillData();
                        wtAccount.CurrentAccount = account;
                        int balance = wtAccount.Balance(wtpart.CurrentPart.ID);
                        if (balance != 0)
                        {
                            AccountBalancePartItemModel tableItem = Mapper.Map<AccountBalancePartItemModel>(account);
                            tableItem.AccountBalance = balance;
                            model.TableItems.Add(tableItem);
                        }
                    }
                }
                else
                {
                    model.ExMessages.Add(WTApplication.WTLang.GetMsg(191));
                }
            }
        }



        /// <summary>
        /// Returns the model to its empty state, clearing messages, filter, rows and part
        /// identifiers; model must not be null here.
        /// </summary>
        public void ResetModel(AccountBalancePartModel model)
        {
            model.ExMessages.Clear();
            model.FilterText = "";
            model.TableItems.Clear();
            model.UClass = default;
            model.UNr = 0;
            model.InitialPartId = default;
        }

        /// <summary>
        /// Prefills the filter from InitialPartId, which must have a value because .Value is read
        /// directly. When the part loaded for the current site has a UClass, FilterText is set to
        /// its UNr (or empty) and UClass is copied, so that a later UpdateViewModel call can
        /// resolve the part.
        /// </summary>
        public void UpdateByInitialPartId(AccountBalancePartModel model)
        {
            if (model is null) model = new AccountBalancePartModel();
            ActionPart wtPart = new ActionPart(WTApplication.WTDP, Site.CurrentNr, model.InitialPartId.Value);
            if (wtPart != null)
            {

                if (wtPart.UClass.HasValue)
                {
                    model.FilterText = wtPart.UNr.HasValue ? wtPart.UNr.ToString() : "";
                    model.UClass = wtPart.UClass.Value;
                }
            }
        }

        /// <summary>
        /// Builds the account picker from the Accounts logistics query with the current-site
        /// condition, one item per row, with Nr as Id and Caption as Text; int.Parse throws if an
        /// Nr does not fit in an int.
        /// </summary>
        private ObservableCollection<SelectListItem> GetAccountList()
        {
            DataTable accounts = WTApplication.WTDP.OpenDataTable(
                WTControls.WTLogistics.LogisticsQueries.Accounts, Site.CurrentSiteSQLWhere(false));

            ObservableCollection<SelectListItem> returnvalue = new ObservableCollection<SelectListItem>();

            foreach (DataRow dr in accounts.Rows)
            {
                returnvalue.Add(new SelectListItem { Id = int.Parse(dr["Nr"].ToString()), Text = dr["Caption"].ToString() });
            }
            return returnvalue;
        }

        /// <summary>
        /// Seeds the statement view from saved choices: the select-all flag from AppUserSelections,
        /// the site's accounts, the previously selected account when one is set, and OnlyActive on
        /// by default.
        /// </summary>
        public AccountStatementModel GetAccountStatementModel()
        {
            var viewModel = new AccountStatementModel();
            viewModel.SelectAll = AppUserSelections.GetInstance().SelAccountsAll;
            viewModel.Accounts = GetAccountList();
            if (SelectedEntity<Account>.KeyValue != null)
                viewModel.SelectedAccount = SelectedEntity<Account>.KeyValue.Value;
            viewModel.OnlyActive = true;

            return viewModel;
        }

        public void SetActiveAccount(int id)
        {
            SelectedEntity<Account>.KeyValue = id;
        }

        public void SetActiveAction(int id)
        {
            ActiveEntity<Action>.KeyValue = id;
        }

        public int? GetActiveAction()
        {
            return ActiveEntity<Action>.KeyValue;
        }

        /// <summary>
        /// Translates the statement filters into one SQL condition joined with AND. For example,
        /// OnlyActive with account 7 and SelectFilter "42" gives (State &gt; 0) AND (AccountNrFrom
        /// = 7 OR (AccountNrTo =7)) AND (Parts.UNr = 42 OR Parts.UID = '42'). Non-numeric text
        /// yields only the UID test, with single quotes doubled.
        /// </summary>
        public ObservableCollection<AccountStatementItemModel> LoadTransactions(AccountStatementModel model)
        {
            List<string> filterList = new List<string>();
            int anInt = 0;
            List<string> list2 = new List<string>();
            if (model.OnlyActive)
            {
                filterList.Add("(" + "State" + " > " + 0 + ")");
            }
            if (!model.SelectAll)
            {
                filterList.Add("(AccountNrFrom = " + model.SelectedAccount + " OR (AccountNrTo =" + model.SelectedAccount + "))");
            }
            if (!string.IsNullOrWhiteSpace(model.SelectFilter))
            {
                if (int.TryParse(model.SelectFilter, out anInt))
                {
                    list2.Add("Parts.UNr = " + model.SelectFilter);
                }
                list2.Add("Parts.UID = '" + model.SelectFilter.Replace("'", "''") + "'");
                filterList.Add("(" + string.Join(" OR ", list2) + ")");
            }
            // An empty list joins to an empty string, which the overload treats as no filter.
            return LoadTransactions(string.Join(" AND ", filterList));
        }

        /// <summary>
        /// Combines the caller's filter with a site condition that applies only in multi-site mode.
        /// It then puts either "WHERE ..." or nothing into placeholder {0} of the statement query
        /// and maps each returned row to an item.
        /// </summary>
        protected ObservableCollection<AccountStatementItemModel> LoadTransactions(string filter)
        {
            var query = WTControls.WTLogistics.LogisticsQueries.AccountStatement_Transactions;
            string filterForSite = LanriNorApp.IsMultiSiteMode ? string.Format("(AccountsFrom.SiteNr={0} OR AccountsTo.SiteNr={0})", Site.CurrentNr) : "";
            // With filter "(State > 0)" and site 3 in multi-site mode this gives (State > 0) AND
            // (AccountsFrom.SiteNr=3 OR AccountsTo.SiteNr=3); when both parts are empty, no WHERE
            // is added.
            string filterAdd = string.IsNullOrEmpty(filter) ? filterForSite : filter + (filterForSite.Length == 0 ? "" : " AND " + filterForSite);

            WTDataSet dataSet = WTApplication.WTDP.OpenDataset(
                string.IsNullOrEmpty(filterAdd)
                ? string.Format(query, string.Empty)
                : string.Format(query, "WHERE " + filterAdd)
                , null, null);

            var observableCollection = new ObservableCollection<AccountStatementItemModel>();

            foreach (DataRow row in dataSet.GetRows())
            {
                observableCollection.Add(Mapper.Map<DataRow, AccountStatementItemModel>(row));
            }

            return observableCollection;
        }

        /// <summary>
        /// Looks up the part by model.UNr and, if found, sets model.MID to the MID of the newest
        /// action by DateStart for that part and address. The model is left unchanged when the part
        /// or any matching action is missing.
        /// </summary>
        public void UpdateMID(ActionModel model)
        {
            ActionPart actionPart = new ActionPart(WTApplication.WTDP, 0, 0);
            actionPart.UNr = model.UNr;
            
            if (!actionPart.LoadByUNr()) return;

            string query = "SELECT MID FROM Actions WHERE Actions.PartID=" + actionPart.ID + " AND Actions.AddressNr=" + model.AddressNr + " ORDER BY Actions.DateStart DESC;";
            System.Data.DataTable dataTable = WTApplication.WTDP.OpenDataTable(query);
                        
            if (dataTable.Rows.Count == 0) return;

            model.MID = WTDataProvider.GetFieldValue<string>(dataTable.Rows[0], "MID");           
        }
        
        /// <summary>
        /// Builds the edit view for the active action, returning the model untouched when no action
        /// is active. Otherwise it fills the model from the action and its commission caption and
        /// takes the caption text and color from the first matching role action account. It then
        /// reloads the address list and finally sets the field locks and visibility flags.
        /// </summary>
        public ActionModel LoadAction(ActionModel model)
        {
            if (!GetActiveAction().HasValue) return model;
            if (model is null) model = new ActionModel();

            Action action = new Action(WTApplication.WTDP, GetActiveAction().Value);
            action.FillData();
            Commission commission = null;
            if (action.CommissionNr != null)
            {
                commission = new Commission();
                commission.FillData(action.CommissionNr.Value, false);
                model.CommissionCaption = commission.Caption;
            }

            // The lock and visibility rules below read WTActionType and WTActionState from the
            // model after this mapping.
            Mapper.Map(action, model);

            //set Text and Color from RoleActionAccounts
            WTRoleActionAccounts rActionAccData = new WTRoleActionAccounts(action.AccountNrFrom);
            // The conditions narrow the search to role action accounts matching this action's type
            // and both of its accounts; when none is allowed, the caption text is blanked and the
            // color keeps its prior value.
            rActionAccData.ConditionAdd("ActionTypeNr=" + (int)action.ActionType);
            rActionAccData.ConditionAdd("AccountNrTo=" + action.AccountNrTo);
            rActionAccData.ConditionAdd("AccountNrFrom=" + action.AccountNrFrom);
            if (rActionAccData.Allows())
            {
                model.CaptionColor = ColorTranslator.FromOle(rActionAccData.GetFirstItem().ActionTypeColor);
                model.CaptionText = rActionAccData.GetFirstItem().CurrentRoleActionAccount.Caption;
            }
            else
            {
                model.CaptionText = "";
            }

            WTDataSet dataSet = WTApplication.WTDP.OpenDataset(WTControls.WTLogistics.LogisticsQueries.Addresses, null, null);

            model.Addresses.Clear();
            foreach (DataRow row in dataSet.GetRows())
            {
                // Read by position: column 0 is the address number and column 1 its display text.
                model.Addresses.Add(new SelectListItem { Id = int.Parse(row[0].ToString()), Text = row[1].ToString() });
            }

            // ValueLock starts true and is released only for a planned purchase or purchase offer
            // in Professional mode. In Professional mode, other action types leave MIDLock and
            // AddressLock at their prior model values.
            model.ValueLock = true;

            // -----------------------------------------
            // Sperren und Entsperren der Felder
            // -----------------------------------------

            if (WTLicense.WTLicenseMode == WTKeyLicense.Professional)
            {
                switch (model.WTActionType)
                {
                    case 3: // Purchase
                    case 12: // Purchase Offer
                        if (model.WTActionState == 1) // Planned
                        {
                            // alles aktiv
                            model.ValueLock = false;
                            model.MIDLock = false;
                            model.AddressLock = false;
                        }
                        else
                        {
                            model.MIDLock = true;
                            model.AddressLock = true;
                        }
                        break;

                    case 4: // Sale
                        model.MIDLock = true;
                        model.AddressLock = true;
                        break;
                }

                model.TextLock = false;
                model.PriceLock = false;
            }
            else
            {
                model.TextLock = true;
                model.MIDLock = true;
                model.AddressLock = true;
                model.PriceLock = true;
            }

            // Exactly one of the three state visibilities is true for states 0, 1 and 2, and any
            // other state hides all three.
            model.PlannedVisibility = model.WTActionState == 1;
            model.ActiveVisibility = model.WTActionState == 2;
            model.DoneVisibility = model.WTActionState == 0;
            model.CommissionDataVisibility = model.WTActionType == 3 || model.WTActionType == 4 || model.WTActionType == 12;
            return model;
        }

        /// <summary>
        /// Requires an active action: it reloads the action, overwrites its fields from the model,
        /// saves it and notifies observers by id that it was modified.
        /// </summary>
        public void UpdateAction(ActionModel model)
        {
            Action wtEntity = new Action(WTApplication.WTDP, GetActiveAction().Value);
            wtEntity.FillData();
            Mapper.Map(model, wtEntity);
            wtEntity.DBUpdate();

            WTEntityChangeObserver.GetInstance().NotifyActionChanged(wtEntity, wtEntity.NrAsInt, UpdateMode.ById, EntityState.Modified);
        }

        /// <summary>
        /// Copies Value into Debit only for a planned purchase; every other type or state leaves
        /// Debit unchanged.
        /// </summary>
        public void UpdateDebitOnPlannedPurchase(ActionModel model)
        {
            if (model.WTActionType == (int)WTActionTypes.Purchase && //set debt on PURCHASE
                model.WTActionState == (int)WTActionStates.Planned)
                model.Debit = model.Value;
        }

        /// <summary>
        /// Falls back to the single active action type when the model holds none;
        /// ActiveEntity&lt;ActionType&gt;.KeyValue must then be set, or .Value throws.
        /// </summary>
        public int[] GetCurrentActionTypes(RoleActionAccountSelectModel model)
        {
            var actionTypes = model.CurrentActionTypes;
            if (actionTypes == null)
                actionTypes = new int[] { ActiveEntity<ActionType>.KeyValue.Value };

            return actionTypes;
        }

        public void SetCurrentActionTypes(RoleActionAccountSelectModel model, int[] actionTypes)
        {
            model.CurrentActionTypes = actionTypes;
        }

        /// <summary>
        /// Refills TableItems with the role action accounts for the current action types and
        /// caption filter. When GetRoleActionAccounts rejects the condition set, it returns false
        /// with error code 233 and an empty table.
        /// </summary>
        public bool LoadData(RoleActionAccountSelectModel model)
        {
            model.TableItems.Clear();
            model.ErrorCodes.Clear();

            //Query using actionTypes
            WTRoleActionAccounts wtRAA = GetRoleActionAccounts(model);
            if (wtRAA == null)
            {
                model.ErrorCodes.Add(233);
                return false;
            }

            var dataTable = WTApplication.WTDP.OpenDataTable(
                RoleActionAccountList.GetRoleActionAccountsSelect(
                "RoleActionAccounts.Caption AS Caption, RoleActionAccounts.Nr AS Nr, Color, ActionTypeNr") + wtRAA.SQL());

            foreach (DataRow row in dataTable.Rows)
            {
                // Columns follow the select list order: 0 Caption, 1 Nr, 2 Color, 3 ActionTypeNr.
                model.TableItems.Add(new ActionSelectListItem()
                {
                    Id = int.Parse(row[1].ToString()),
                    Text = row.Field<string>(0),
                    OleCaptionColor = row.Field<int>(2),
                    ActionTypeNr = row.Field<int>(3)
                });
            }
            return true;
        }

        private WTRoleActionAccounts GetRoleActionAccounts(RoleActionAccountSelectModel model)
        { 
            int[] actionTypes = GetCurrentActionTypes(model);

            WTRoleActionAccounts wtRAA = new WTRoleActionAccounts();
            wtRAA.OrderBy = LogisticsSortOrder.Caption;

            // Types [3, 4] become the single condition ActionTypeNr=3 OR ActionTypeNr=4.
            wtRAA.ConditionAdd(string.Join(" OR ", actionTypes.Select(aType => "ActionTypeNr=" + aType)));

            if (!string.IsNullOrWhiteSpace(model.TxtFilter))
            {
                // Matches captions containing the filter text anywhere, with single quotes
                // doubled.
                wtRAA.ConditionAdd("(RoleActionAccounts.Caption LIKE '%" + model.TxtFilter.Replace("'", "''") + "%')");                
            }

            if (!wtRAA.Allows())
            { 
                    return null;
            }

            return wtRAA;
        }

        public void SetActiveRoleActionAccount(int accountNr)
        {
            ActiveEntity<RoleActionAccount>.KeyValue = accountNr;
        }

        public int? GetActiveRoleActionAccount()
        {
            return ActiveEntity<RoleActionAccount>.KeyValue;
        }

        public void SetActiveActionType(int actionType)
        {
            ActiveEntity<ActionType>.KeyValue = actionType;
        }

        public void SelectRAANr(RoleActionAccountSelectModel model, int index)
        {
            // An index at or beyond Count selects 0 instead of throwing.
            model.SelectedRoleActionAccountNr = model.TableItems.Count > index ? model.TableItems[index].Id : 0;
        }
    }
}
