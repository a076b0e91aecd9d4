/*
 * Note entity stored in the NoteParts table; all of its fields come from NoteBase.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  [DBTable("NoteParts", "ID", KeyName = "Nr")]
  public class NoteParts : NoteBase
  {
    public NoteParts(WTDataProvider wtdp = null, long nr = 0)
      : base(wtdp, nr)
    {
    }
  }
}
