/*
 * Collects the role-action-account entries that the current user's roles allow for a given
 * direction between sites. The constructor builds three conditions: one site on the current site,
 * the other on licensed sites, and one on the user's roles. SQL joins these into a WHERE and ORDER
 * clause that Load assigns as the list's filter. Allows, FirstItemID and GetFirstItem read the
 * loaded list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalviDex.Base;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.Logistics
{
    public class WTRoleActionAccounts
    {
        public readonly RoleActionAccountList CurrentRoleActionAccountList;

        private readonly List<string> mConditions;

        public WTRoleActionAccounts(int AccountFrom_Nr = 0)
        {
            // A zero or negative account number keeps the default, treating the transaction as
            // starting at the current site.
            bool TransactionFromCurrentSite = true;
            if (AccountFrom_Nr > 0)
                TransactionFromCurrentSite = (Site.CurrentNr == Account.GetSiteNr(AccountFrom_Nr));

            CurrentRoleActionAccountList = new RoleActionAccountList(WTApplication.WTDP);
            mConditions = new List<string>();
            // When the transaction starts here, the from-account must be at the current site and
            // the to-account at a licensed site; otherwise the two sides swap.
            ConditionAdd_CurrentSite(TransactionFromCurrentSite);
            ConditionAdd_LicencedSites(TransactionFromCurrentSite);
            ConditionAdd_RolesByUser();
        }

        private void ConditionAdd_LicencedSites(bool TransactionFromCurrentSite)
        {
            mConditions.Add(((TransactionFromCurrentSite) ? "to_acc." : "frm_acc.") + Site.LicensedSitesSqlWhere(false));
        }

        private void ConditionAdd_CurrentSite(bool TransactionFromCurrentSite)
        {
            mConditions.Add(((TransactionFromCurrentSite) ? "frm_acc." : "to_acc.") + Site.CurrentSiteSQLWhere(false));
        }

        public void ConditionAdd(string Condition)
        {
            // Conditions containing "%%" are dropped without notice.
            if (!Condition.Contains("%%"))
                mConditions.Add(Condition);
        }

        private void ConditionAdd_RolesByUser()
        {
            // Example: roles 3 and 7 give "UserRoleId=3 OR UserRoleId=7". A user with no roles
            // gets a condition on -1 instead, so the list is never left without a role condition.
            string condition = (WTTechApplication.appUser.AppUserRoles.Count > 0) ?
                string.Join(" OR ", WTTechApplication.appUser.AppUserRoles.Select(role => $"{nameof(RoleActionAccount.UserRoleId)}={role.UserRoleId}")) : $"({nameof(RoleActionAccount.UserRoleId)} =-1)";
            mConditions.Add($"({condition})");
        }

        public LogisticsSortOrder OrderBy { get; set; }

        /// <summary>
        /// Returns only the WHERE and ORDER BY text, not a full statement. Any OrderBy other than
        /// ID or Caption adds no ordering.
        /// </summary>
        public string SQL()
        {
            string where = " WHERE " + string.Join(" AND ", mConditions.Select(c => "(" + c + ")").ToArray());
            string order = string.Empty;
            switch (OrderBy)
            {
                case LogisticsSortOrder.ID: order = $" Order by RoleActionAccounts.{nameof(RoleActionAccount.Nr)}"; break;
                case LogisticsSortOrder.Caption: order = $" Order by RoleActionAccounts.{nameof(RoleActionAccount.Caption)}"; break;
            }

            return where + order;
        }

        /// <summary>
        /// Reloads on every call and reports whether any entry matched.
        /// </summary>
        public bool Allows()
        {
            Load();
            return CurrentRoleActionAccountList.Count > 0;
        }
        public void Load()
        {
            CurrentRoleActionAccountList.Filter = SQL();
            CurrentRoleActionAccountList.Load();
        }

        /// <summary>
        /// Reads the list as last loaded, so Load or Allows must run first.
        /// </summary>
        public int? FirstItemID => (CurrentRoleActionAccountList.Count == 0) ? (int?)null : Convert.ToInt32(CurrentRoleActionAccountList[0].Nr);

        public WTRoleActionAccount GetFirstItem()
            => (CurrentRoleActionAccountList.Count == 0) ? null : WTRoleActionAccount.GetLoadedInstance(FirstItemID);

        /// <summary>
        /// Lists the raw conditions joined with " &amp;&amp; ", such as "WTRoleActionAccounts(2): a
        /// &amp;&amp; b".
        /// </summary>
        public override string ToString()
            => $"{GetType().Name}({CurrentRoleActionAccountList.Count}): {string.Join(" && ", mConditions.ToArray())}";
    }
}
