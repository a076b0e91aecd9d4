/*
 * Note entity stored in the NoteToolLists table, with its key and text from NoteBase.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  [DBTable("NoteToolLists", "ID", KeyName = "Nr")]
  public class NoteToolLists : NoteBase
  {
    public NoteToolLists(WTDataProvider wtdp = null, long nr = 0)
      : base(wtdp, nr)
    {
    }
  }
}
