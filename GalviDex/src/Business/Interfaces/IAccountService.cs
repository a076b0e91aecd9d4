/*
 * Defines the account service contract for reading, updating and resetting account balance,
 * statement and action models. It also keeps active selections set by numeric id, such as the
 * account, action, action type and role action account. The getters for the active action and the
 * role action account return nullable ints, so callers must handle null.
 */
using System.Collections.ObjectModel;
using GalviDex.Models;

namespace GalviDex.Business.Interfaces
{
  public interface IAccountService
  {
    void UpdateViewModel(AccountBalancePartModel model);
    void UpdateByInitialPartId(AccountBalancePartModel model);
    AccountStatementModel GetAccountStatementModel();
    ObservableCollection<AccountStatementItemModel> LoadTransactions(AccountStatementModel model);
    void SetActiveAccount(int id);
    void SetActiveAction(int id);
    int? GetActiveAction();
    ActionModel LoadAction(ActionModel model);
    void UpdateAction(ActionModel model);
    void SetActiveRoleActionAccount(int accountNr);
    int? GetActiveRoleActionAccount();
    void SetActiveActionType(int actionType);

    /// <summary>
    /// Action types are read and written per RoleActionAccountSelectModel as int arrays.
    /// </summary>
    int[] GetCurrentActionTypes(RoleActionAccountSelectModel model);
    void SetCurrentActionTypes(RoleActionAccountSelectModel model, int[] actionTypes);
    bool LoadData(RoleActionAccountSelectModel model);
    void ResetModel(AccountBalancePartModel model);
    void UpdateMID(ActionModel model);
    void UpdateDebitOnPlannedPurchase(ActionModel model);
  }
}
