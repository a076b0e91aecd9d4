/*
 * Lists the object types granted to one user through any of that user's roles, ordered by number.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  public class NCObjectTypesByUser : ForeignEntitiesList<NCObjectTypeBase>
  {
    public NCObjectTypesByUser(WTDataProvider wtdp, long UserId)
      : base(wtdp, (int)UserId)
    {
    }

    protected override string GetQuery()
    {
      WTEntity itemInstance = GetItemInstance();
      // The inner DISTINCT on the key collapses types granted by several roles, so each type
      // appears once. The constructor narrows the user id to int.
      return string.Format("SELECT {1} FROM {0} INNER JOIN (SELECT DISTINCT {2} AS NCOTNR FROM ({0} INNER JOIN NCRoleObjectTypes ON NCRoleObjectTypes.NCObjectTypeNr = NCObjectTypes.Nr) INNER JOIN AppUserRoleLinks ON AppUserRoleLinks.UserRoleId = NCRoleObjectTypes.UserRoleId WHERE AppUserRoleLinks.AppUserId = {3}) AS UNCOT ON {0}.{2} = UNCOT.NCOTNR ORDER BY NCObjectTypes.Nr", (object)itemInstance.TableName, (object)itemInstance.DBMeta.GetFieldsAsString(), (object)itemInstance.KeyName, (object)ParentId);
    }
  }
}
