/*
 * Loads every verb row, selecting the mapped fields plus the key column and ordering by number;
 * the table name is written literally in FROM.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  public class NCObjectVerbsAll : EntitiesList<NCObjectVerb>
  {
    public NCObjectVerbsAll(WTDataProvider wtdp)
      : base(wtdp)
    {
    }

    protected override string GetQuery()
    {
      WTEntity itemInstance = GetItemInstance();
      return string.Format("SELECT {1}, {0}.{2} FROM NCObjectVerbs ORDER BY NCObjectVerbs.Nr", itemInstance.TableName, itemInstance.DBMeta.GetFieldsAsString(), (object)itemInstance.KeyName);
    }
  }
}
