/*
 * Holds all object types and sorts them by caption, treating a null caption as an empty string.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  public class NCObjectTypesList : WTDataBoundList<NCObjectTypeBase>
  {
    public NCObjectTypesList(WTDataProvider wtdp)
      : base(wtdp)
    {
    }

    public override void DefaultSort() => SortByCaption();

    public void SortByCaption() => Sort((e1, e2) => (e1.Caption ?? "").CompareTo(e2.Caption ?? ""));
  }
}
