/*
 * Contract for role administration: checking whether a role name exists, adding and deleting
 * roles, listing roles and user-role links, linking users to roles and changing role rights named
 * by a property.
 */
using System.Collections.ObjectModel;
using GalviDex.Models;

namespace GalviDex.Business.Interfaces
{
  public interface IRoleService
  {
    /// <summary>
    /// GetModel builds any BaseModel subtype from loose params arguments.
    /// </summary>
    T GetModel<T>(params object[] list) where T : BaseModel;
    T Refresh<T>(T model) where T : BaseModel;
    bool ExistRole(string name);
    void AddRole(RolesAddModel model);
    bool DeleteUserToRole(RolesModel model);
    ObservableCollection<UserToRoleItemModel> GetUserToRole(int userRoleId);
    ObservableCollection<RoleItemModel> GetRoles();
    void DeleteRole(RolesModel _model);
    void AddUserToRole(RoleItemModel role, UserItemModel user);
    void AddRemoveRoleRight(string propertyName, RoleRightModel model);
  }
}
