/*
 * Gives the note tables a shared shape of one key and one text; the subclasses only choose the
 * table through their DBTable attribute.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  public abstract class NoteBase : WTEntity
  {
    /// <summary>
    /// Unlike the other entities here, Nr is kept in its own backing field instead of forwarding to
    /// the base, and its mapping sets no Autonumber flag.
    /// </summary>
    [DBFieldLong]
    public override long Nr
    {
      get;
      set;
    }

    [DBFieldString(DefaultValue = null)]
    public string NoteText
    {
      get;
      set;
    }

    protected NoteBase()
      : base((WTDataProvider)null, 0L)
    {
    }

    public NoteBase(WTDataProvider wtdp = null, long nr = 0)
      : base(wtdp, nr)
    {
    }
  }
}
