/*
 * Base owner record with a key supplied by the caller, a name, a description, a date, and a group
 * count that is read only when the row provides it. ReleaseDescription is worked out once from
 * GroupsCount and ODate, using localized texts when a language instance is set, and is then
 * cached.
 */
using System;
using System.Data;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  [DBTable("Owner", "ID", KeyName = "Nr")]
  public class OwnerBase : WTDataBoundWithNoAutoKey
  {
    public const int GalviDex_OWNERNR = 1;

    public WTLanguage wtl;

    private string _ReleaseDescription;

    [DBFieldInt(Autonumber = true)]
    public int Nr
    {
      get;
      set;
    }

    [DBFieldString]
    public string Description
    {
      get;
      set;
    }

    [DBFieldString]
    public string OName
    {
      get;
      set;
    }

    [DBFieldDateTime(DefaultValue = null)]
    public DateTime? ODate
    {
      get;
      set;
    }

    public int GroupsCount
    {
      get;
      set;
    }

    private string _ReleaseDescriptionSymbolOnly => wtl != null ? wtl.GetMsgSafe(140, "Symbol Only") : "Symbol Only";

    private string _ReleaseDescriptionRelease => wtl != null ? wtl.GetMsgSafe(141, "Release") : "Release:";

    public string ReleaseDescription
    {
      get
      {
        // An empty string means the text has not been computed yet, and once it is set, later
        // changes to GroupsCount or ODate do not change it. For GroupsCount 2 the result is the
        // symbol-only text. For 3 it is the release text, a space and the date, with nothing after
        // the space when ODate is null.
        if (_ReleaseDescription == "")
        {
          if (GroupsCount < 3)
            _ReleaseDescription = _ReleaseDescriptionSymbolOnly;
          else
            _ReleaseDescription = string.Format("{0} {1}", _ReleaseDescriptionRelease, (object)ODate);
        }
        return _ReleaseDescription;
      }
    }

    public OwnerBase()
      : base((WTDataProvider)null)
    {
      _ReleaseDescription = "";
    }

    public OwnerBase(WTDataProvider _wtdp, int _activeNr)
      : base(_wtdp)
    {
      Nr = _activeNr;
      wtl = WTLanguage.GetInstance("WTT");
      _ReleaseDescription = "";
    }

    public override void FillDataFromSource(DataRow dr)
    {
      Nr = WTDataProvider.GetFieldValue<int>(dr, "Nr");
      OName = WTDataProvider.GetFieldValue<string>(dr, "OName");
      Description = WTDataProvider.GetFieldValue<string>(dr, "Description");
      // ODate is wrapped in a nullable here, so after this read it is never null.
      ODate = new DateTime?(WTDataProvider.GetFieldValue<DateTime>(dr, "ODate"));
      try
      {
        // If reading GroupsCount throws an ArgumentException, the exception is ignored and the
        // previous count is kept.
        GroupsCount = WTDataProvider.GetFieldValue<int>(dr, "GroupsCount");
      }
      catch (ArgumentException ex)
      {
      }
    }

    public override string ToString() => string.Format("{0} instance: Nr={1}, OName='{2}', Description='{3}', ODate={4}", GetType().Name, Nr, OName, Description, ODate);

    /// <summary>
    /// Compares with the literal 1, which is the same value as the owner number constant above;
    /// passing a null owner throws a NullReferenceException.
    /// </summary>
    public static bool IsGalviDex(OwnerBase owner) => owner.Nr == 1;
  }
}
