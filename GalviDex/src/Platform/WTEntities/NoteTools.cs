/*
 * Note entity stored in the NoteTools table; all of its fields come from NoteBase.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  [DBTable("NoteTools", "ID", KeyName = "Nr")]
  public class NoteTools : NoteBase
  {
    public NoteTools(WTDataProvider wtdp = null, long nr = 0)
      : base(wtdp, nr)
    {
    }
  }
}
