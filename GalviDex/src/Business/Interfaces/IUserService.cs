/*
 * Contract for user administration: generic model get and refresh, password and user changes,
 * adding, checking, listing by role id and deleting users.
 */
using System.Collections.ObjectModel;
using GalviDex.Models;
using GalviDex.Shared.Enums;

namespace GalviDex.Business.Interfaces
{
  public interface IUserService
  {
    T GetModel<T>(params object[] list) where T : BaseModel;
    T Refresh<T>(T model) where T : BaseModel;
    /// <summary>
    /// Password and user changes report a PWDIssue: None, NewPwd or OldPwd.
    /// </summary>
    PWDIssue ChangePassword(ChangePasswordModel model);
    PWDIssue ChangeUser(ChangeUserModel model);
    AddUserModel AddUser(AddUserModel model);
    bool UserExists(string name);
    ObservableCollection<UserItemModel> GetUsers(int userRoleId);
    void DeleteUser(UserItemModel user);
  }
}
