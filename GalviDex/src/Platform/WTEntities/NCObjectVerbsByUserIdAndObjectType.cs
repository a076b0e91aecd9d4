/*
 * Lists the verbs a user may apply to one object type. These are the verbs linked to the type
 * whose type-verb link is granted to any role the user holds.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  public class NCObjectVerbsByUserIdAndObjectType : Foreign2XEntitiesList<NCObjectVerb>
  {
    public NCObjectVerbsByUserIdAndObjectType(
      WTDataProvider wtdp,
      long UserId,
      long ObjectTypeId)
      : base(wtdp, (int)UserId, (int)ObjectTypeId)
    {
    }

    protected override string GetQuery()
    {
      WTEntity itemInstance = GetItemInstance();
      // {3} is the user id and {4} the object type id, both narrowed to int by the constructor.
      // DISTINCT removes repeats when several roles grant the same verb.
      return string.Format("SELECT DISTINCT {1}, {0}.{2} FROM (({0} INNER JOIN NCObjectTypeVerbs ON NCObjectVerbs.Nr = NCObjectTypeVerbs.NCObjectVerbNr) INNER JOIN NCRoleObjectTypeVerbs ON NCRoleObjectTypeVerbs.NCObjectTypeVerbNr = NCObjectTypeVerbs.Nr) INNER JOIN AppUserRoleLinks ON AppUserRoleLinks.UserRoleId = NCRoleObjectTypeVerbs.UserRoleId WHERE NCObjectTypeNr = {4} AND AppUserRoleLinks.AppUserId = {3} ORDER BY NCObjectVerbs.Nr", itemInstance.TableName, itemInstance.DBMeta.GetFieldsAsString(), (object)itemInstance.KeyName, (object)ParentId, (object)ParentId2);
    }
  }
}
