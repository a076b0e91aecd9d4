/*
 * Entity for one row of the ToolList table, keyed by Nr, that places a tool (ToolNr) at a position
 * in a tool list. Its CustomData child rows are deleted along with it. The tool is loaded lazily
 * with only ToolLife and Size, which ToolListToolExt.RequiredToolLife uses as its fallback.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  [DBTable("ToolList", "ID", KeyName = "Nr")]
  [ChildRelation("CustomData", "ToolListNr", DeleteChild = true)]
  public class ToolListTool : WTEntity, ITempSettingBound
  {
    private int _ToolListNr;
    private int _ToolNr;
    private int _T;
    private int _Pos;
    private Tool _tool;
    public bool DuploFound;

    #region Database-stored properties
    [DBFieldLong(Copyable = false)]
    public int ToolListNr
    {
      get => _ToolListNr;
      set => SetField(ref _ToolListNr, value);
    }

    [DBFieldInt(Copyable = false)]
    public int ToolNr
    {
      get => _ToolNr;
      set => SetField(ref _ToolNr, value);
    }

    [DBFieldInt(Copyable = false)]
    public int T
    {
      get => _T;
      set => SetField(ref _T, value);
    }

    [DBFieldInt(Copyable = false)]
    public int Pos
    {
      get => _Pos;
      set => SetField(ref _Pos, value);
    }
    #endregion

    #region Non-database properties
    public Tool Tool => GetReferencedEntity(_ToolNr, ref _tool, (tool) => (Tool) tool.FillSomeData("ToolLife", "Size"));

    public ToolListTool() : base() { }

    public ToolListTool(WTDataProvider _wtdp = null, long _activeNr = 0L) : base(_wtdp, _activeNr) { }

    /// <summary>
    /// Checks that the row with this Nr still points to the current ToolNr in the database.
    /// </summary>
    public bool ToolExists => WTDP.ExecuteScalar($"SELECT TOP 1 Nr FROM ToolList WHERE Nr={Nr} AND ToolNr={ToolNr}", null) != null;

    /// <summary>
    /// True as soon as any JobDuplos row references this entry. NettoCalcDuplo.AssignTo writes such
    /// rows.
    /// </summary>
    public bool IsReferencedInJobs => WTDP.ExecuteScalar($"SELECT TOP 1 1 FROM JobDuplos WHERE ToolListTool={Nr}") != null;
    #endregion

    public override string ToString()
    {
      return $"{GetType().Name} instance: Nr={Nr}, ToolListNr='{ToolListNr}', ToolNr={ToolNr}, T={T}";
    }

    public string SettingName()
    {
      // Binds this entry to the TempSettings.ActiveToolListEntryNr setting.
      return nameof(TempSettings.ActiveToolListEntryNr);
    }
  }
}
