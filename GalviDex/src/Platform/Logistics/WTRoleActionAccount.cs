using GalviDex.Base;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.Logistics
{
    /// <summary>
    /// Wrapper designed for accessing a role action account (what a role may book from which account
    /// to which) and the colour of its action type
    /// </summary>
    public class WTRoleActionAccount
    {
        public RoleActionAccount CurrentRoleActionAccount;

        public WTRoleActionAccount()
        {
            CurrentRoleActionAccount = new RoleActionAccount(WTApplication.WTDP);
        }

        /// <summary>The wrapper of the role action account nr, read from the database; null for no nr.</summary>
        public static WTRoleActionAccount GetLoadedInstance(int? nr)
        {
            if (!nr.HasValue) return null;
            var wtRAA = new WTRoleActionAccount();
            wtRAA.CurrentRoleActionAccount.Nr = nr.Value;
            wtRAA.CurrentRoleActionAccount.FillData(true);
            return wtRAA;
        }

        /// <summary>OLE colour of the action type.</summary>
        public int ActionTypeColor => ActionType.GetColor(CurrentRoleActionAccount.ActionTypeNr);
    }
}
