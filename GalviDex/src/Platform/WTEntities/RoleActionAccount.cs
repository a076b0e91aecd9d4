/*
 * Maps rows of RoleActionAccounts, each tying a user role and an action type to a source and a
 * target account, with a caption. NewDefaultCaption numbers captions the same way
 * Account.NewDefaultCaption does, using the same base message but counting against this table.
 * CaptionExists tests a caption against all other rows. RoleActionAccountList loads such rows
 * through a select that joins both accounts and the action type, with a caller-supplied Filter
 * appended.
 */
using System;
using System.Data;
using System.Windows.Forms;
using GalviDex.Base;
using System.Collections.Generic;

namespace GalviDex.Platform.WTEntities
{

    /// <summary>
    /// List and manage allowed user role actions
    /// </summary>
    [DBTable("", TableName = "RoleActionAccounts", KeyName = "Nr")]
    public class RoleActionAccount : WTEntity, ITempSettingBound
    {
        /// <summary>
        /// Set only when NewDefaultCaption runs.
        /// </summary>
        private WTLanguage wtl;

        public RoleActionAccount() : base(null, 0) { }

        public RoleActionAccount(WTDataProvider wtdp = null) : base(wtdp) { }

        int _ActionTypeNr;
        [DBFieldInt()]
        public int ActionTypeNr
        {
            get { return _ActionTypeNr; }
            set { SetField(ref _ActionTypeNr, value); }
        }

        public WTActionTypes ActionType
        {
            get { return (WTActionTypes)ActionTypeNr; }
            set { ActionTypeNr = (int)value; }
        }

        int _UserRoleId;
        [DBFieldInt()]
        public int UserRoleId
        {
            get { return _UserRoleId; }
            set { SetField(ref _UserRoleId, value); }
        }

        int _AccountNrTo;
        [DBFieldInt()]
        public int AccountNrTo
        {
            get { return _AccountNrTo; }
            set { SetField(ref _AccountNrTo, value); }
        }

        int _AccountNrFrom;
        [DBFieldInt()]
        public int AccountNrFrom
        {
            get { return _AccountNrFrom; }
            set { SetField(ref _AccountNrFrom, value); }
        }

        string _Caption;
        [DBFieldString()]
        public string Caption
        {
            get { return _Caption; }
            set { SetField(ref _Caption, value); }
        }

        public override string ToString()
        {
            return $"{base.ToString()}, ActionTypeNr={ActionTypeNr}({ActionType}), UserRoleId={UserRoleId}, AccountNrFrom={AccountNrFrom}, AccountNrTo={AccountNrTo}";
        }

        public string SettingName()
        {
            return "ActiveRoleActionAccountNr";
        }

        public string NewDefaultCaption()
        {
            wtl = WTApplication.WTLang;
            var rootCaption = wtl.GetMsg(187);
            try
            {
                // Single quotes in the root text are doubled so it can sit inside the SQL string
                // literal, and the trailing % matches any suffix.
                var dt = WTDP.OpenDataTable($"SELECT Nr, Caption FROM RoleActionAccounts WHERE Caption LIKE '{rootCaption?.Replace("'", "''")}%' ORDER BY Caption");
                if (dt.Rows.Count == 0)
                    return rootCaption;
                var rootLength = rootCaption?.Length ?? 0;
                int max = -1;
                foreach (DataRow row in dt.Rows)
                {
                    var caption = row.Field<string>("Caption");
                    int s;
                    // The bare root counts as 0 and a numeric suffix as its value, so rows 'Root'
                    // and 'Root 02' produce 'Root 03'.
                    if (caption == rootCaption)
                        max = Math.Max(max, 0);
                    else if (int.TryParse((caption?.Length > rootLength) ? caption.Substring(rootLength) : "", out s))
                        max = Math.Max(max, s);
                }
                if (max >= 0)
                    return $"{rootCaption} {(max + 1):00}";
                // Fallback when no matching caption has a numeric suffix: the highest Nr in the
                // table plus one.
                return $"{rootCaption} {WTDP.OpenDataTable($"SELECT MAX(Nr) AS MaxNr FROM RoleActionAccounts").Rows[0].Field<int>("MaxNr") + 1}";

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static bool CaptionExists(WTDataProvider wtdp, RoleActionAccount roleActionAccount)
        {
            // Excludes the record's own Nr, so a saved record that keeps its caption is not
            // reported as a duplicate. The result has the opposite sense of
            // Account.IsCaptionUnique.
            using (var dt = wtdp.OpenDataTable($"{"SELECT Nr FROM RoleActionAccounts WHERE Caption = '"}{roleActionAccount.Caption?.Replace("'", "''")}{"' AND Not (Nr = "}{roleActionAccount.Nr}{")"}"))
            {
                return dt.Rows.Count > 0;
            }
        }

        public bool Loaded => !Changed;
    }

    public class RoleActionAccountList : EntitiesList<RoleActionAccount>
    {
        /// <summary>
        /// Appended to the select text as is, so it must start with a space, e.g. ' WHERE
        /// RoleActionAccounts.UserRoleId=3'.
        /// </summary>
        public string Filter;

        public RoleActionAccountList(WTDataProvider wtdp) : base(wtdp) { }

        public static string GetRoleActionAccountsSelect(string csvFields = "RoleActionAccounts.*")
        {
            // Inner joins drop any row whose source account, target account or action type has no
            // match. The aliases frm_acc and to_acc let csvFields pick columns from either
            // account.
            return $"SELECT {csvFields}"
          + $" FROM ((RoleActionAccounts"
          + $" INNER JOIN Accounts frm_acc ON frm_acc.Nr = RoleActionAccounts.AccountNrFrom)"
          + $" INNER JOIN Accounts to_acc ON to_acc.Nr = RoleActionAccounts.AccountNrTo)"
          + $" INNER JOIN ActionTypes ON RoleActionAccounts.ActionTypeNr=ActionTypes.Nr";
        }

        protected override string GetQuery()
        {
            return GetRoleActionAccountsSelect() + Filter;
        }
    }
}
