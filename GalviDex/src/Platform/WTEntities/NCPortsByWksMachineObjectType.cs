/*
 * Loads the ports that match one workstation, machine and object type, and sorts them by caption
 * with a null caption treated as empty.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  public class NCPortsByWksMachineObjectType : Foreign3XEntitiesList<NCPort>
  {
    public NCPortsByWksMachineObjectType(
      WTDataProvider wtdp,
      int WorkstationId,
      int NCMachineNr,
      int NCObjectTypeNr)
      : base(wtdp, WorkstationId, NCMachineNr, NCObjectTypeNr)
    {
    }

    protected override string GetQuery()
    {
      WTEntity itemInstance = GetItemInstance();
      // Nr is selected explicitly in addition to the mapped fields. The SQL has no ORDER BY, so
      // the order comes only from sorting in memory.
      return string.Format("SELECT Nr, {0} FROM {1} WHERE WorkstationId = {2} AND NCMachineNr = {3} AND NCObjectTypeNr = {4}", (object)itemInstance.DBMeta.GetFieldsAsString(), (object)itemInstance.TableName, ParentId, ParentId2, ParentId3);
    }

    public override void DefaultSort() => Sort((e1, e2) => (e1.Caption ?? "").CompareTo(e2.Caption ?? ""));
  }
}
