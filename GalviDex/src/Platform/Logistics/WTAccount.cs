/*
 * Wraps an Account entity and answers stock questions about accounts. Balance passes the wrapped
 * account's number to the static part-amount query, and AccountHasActions checks both action
 * directions for an account number.
 */
using System.Linq;
using GalviDex.Base;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.Logistics
{
    /// <summary>
    /// Wrapper designed for accessing account entity and it's properties  
    /// </summary>
    public class WTAccount
    {

        public Account CurrentAccount;

        public WTAccount()
        { 
            CurrentAccount = new Account(WTApplication.WTDP); 
        }
        public static int PartsAvailableInAccount(int AccountNr, int PartID)
        {
            var lst = new PartsAvailableInAccountByInOutList(AccountNr, PartID);
            lst.Load();

            // Only the first loaded row is read; an empty result means the part has no stock there
            // and gives 0.
            return lst.Any() ? lst[0].Amount : 0;
        }
        public int Balance(int PartID)
        {
            //retrieving Stock amount in statistical account 
            switch (CurrentAccount.AccountType)
            {
                //stock type available only
                case WTAccountTypes.Stock:
                case WTAccountTypes.InUse:
                    return PartsAvailableInAccount(System.Convert.ToInt32(CurrentAccount.Nr), PartID);
                default:
                    // Any other account type throws instead of reporting a zero balance.
                    throw new System.NotImplementedException("Balance is available for Stock/InUse account types only");
            }
        }
        public static bool AccountHasActions(int AccountNr)
        {
            var fromActions = new WTActions(ActionDirection.FromAccount);
            fromActions.ConditionAdd("AccountNrFrom=" + AccountNr);
            fromActions.Load();
            bool fromEmpty = !fromActions.Empty;
         
            var toActions = new WTActions(ActionDirection.ToAccount);
            toActions.ConditionAdd("AccountNrTo=" + AccountNr);
            toActions.Load();
            bool toEmpty = !toActions.Empty;

            // Each flag is true when its list loaded at least one action, so the result is true if
            // the account is the source or the target of any action.
            return (toEmpty || fromEmpty);
        }
    }
}
