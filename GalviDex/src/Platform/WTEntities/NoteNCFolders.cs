/*
 * Note entity stored in the NoteNCFolders table, with its key and text from NoteBase.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  [DBTable("NoteNCFolders", "ID", KeyName = "Nr")]
  public class NoteNCFolders : NoteBase
  {
    public NoteNCFolders(WTDataProvider wtdp = null, long nr = 0)
      : base(wtdp, nr)
    {
    }
  }
}
