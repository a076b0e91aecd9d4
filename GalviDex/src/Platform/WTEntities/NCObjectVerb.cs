/*
 * Maps a row of NCObjectVerbs. The row number doubles as the NCVerb value, so Verb is simply Nr
 * cast to that enum.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  [DBTable("NCObjectVerbs", "ID", KeyName = "Nr")]
  public class NCObjectVerb : WTEntity
  {
    [DBFieldString(DefaultValue = null)]
    public string Name
    {
      get;
      set;
    }

    [DBFieldString(DefaultValue = null)]
    public string Descript
    {
      get;
      set;
    }

    public NCVerb Verb => (NCVerb)(int)Nr;

    public NCObjectVerb()
      : base((WTDataProvider)null, 0L)
    {
    }

    /// <summary>
    /// Nr is set after the base call, which received key 0.
    /// </summary>
    public NCObjectVerb(WTDataProvider _wtdp, int VerbNr)
      : base(_wtdp, 0L)
    {
      Nr = VerbNr;
    }
  }
}
