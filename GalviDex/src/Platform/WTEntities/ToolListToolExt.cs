/*
 * Extends a tool list entry with its remaining ToolList columns and read-only columns from the
 * joined Tools row. The private meta descriptor loads one entry by Nr. ToolListToolExtList loads
 * all entries of a tool list with the same joined columns. ToolListToolExtByToolAndDuploNr selects
 * entries by tool and by S, within tool lists flagged as job tool lists. RequiredToolLife relates
 * operating time to cycle time or tool life, and NettoCalcDuplo multiplies it by the job quantity.
 */
using System;
using System.Drawing;
using System.Globalization;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  [DBMetaDescriptor(typeof(ToolListToolExtMetaDescriptor))]
  public class ToolListToolExt : ToolListTool
  {
    private int _S;
    private int _Revolver;
    private int _Speed;
    private int? _D;
    private int? _H;
    private int? _D2;
    private int? _H2;
    private int? _D3;
    private int? _H3;
    private int? _Station;
    private int? _Orientation;
    private string _Rem;
    private string _How;
    private TimeSpan _Time;
    private float _Size;
    private float _ToolQuantity;
    private TimeSpan _OperatingTime;
    private float? _Feed;

    public ToolListToolExt() : base() { }

    public ToolListToolExt(WTDataProvider _wtdp = null, long _activeNr = 0L) : base(_wtdp, _activeNr) { }

    #region ToolList-Tabelle (DB)
    [DBFieldInt(Copyable = false)]
    public int S
    {
      get => _S;
      set => SetField(ref _S, value);
    }

    [DBFieldInt]
    public int Revolver
    {
      get => _Revolver;
      set => SetField(ref _Revolver, value);
    }

    [DBFieldInt]
    public int Speed
    {
      get => _Speed;
      set => SetField(ref _Speed, value);
    }

    [DBFieldInt]
    public int? D
    {
      get => _D;
      set => SetField(ref _D, value);
    }

    [DBFieldInt]
    public int? H
    {
      get => _H;
      set => SetField(ref _H, value);
    }

    [DBFieldInt]
    public int? D2
    {
      get => _D2;
      set => SetField(ref _D2, value);
    }

    [DBFieldInt]
    public int? H2
    {
      get => _H2;
      set => SetField(ref _H2, value);
    }

    [DBFieldInt]
    public int? D3
    {
      get => _D3;
      set => SetField(ref _D3, value);
    }

    [DBFieldInt]
    public int? H3
    {
      get => _H3;
      set => SetField(ref _H3, value);
    }

    [DBFieldInt]
    public int? Station
    {
      get => _Station;
      set => SetField(ref _Station, value);
    }

    [DBFieldInt]
    public int? Orientation
    {
      get => _Orientation;
      set => SetField(ref _Orientation, value);
    }

    [DBFieldString(DBFieldName = "[Rem]")]
    public string Rem
    {
      get => _Rem;
      set => SetField(ref _Rem, value);
    }

    [DBFieldString]
    public string How
    {
      get => _How;
      set => SetField(ref _How, value);
    }

    [DBFieldTimeSpan(DBFieldName = "[Time]", DefaultValue = null)]
    public TimeSpan Time
    {
      get => _Time;
      set => SetField(ref _Time, value);
    }

    public string TimeString
    {
      get => Time.ToDisplayString("s");
      // Text that cannot be parsed is ignored, and Time keeps its previous value.
      set { if (WTTimeSpanFormatter.TryParse(value, "s", out TimeSpan tsp)) Time = tsp; }
    }

    public float TimeSeconds => (float) Time.TotalSeconds;

    [DBFieldFloat(DBFieldName = "[Size]")]
    public float Size
    {
      get => _Size;
      set => SetField(ref _Size, value);
    }

    [DBFieldFloat]
    public float ToolQuantity
    {
      get => _ToolQuantity;
      set => SetField(ref _ToolQuantity, value);
    }

    [DBFieldTimeSpan(DefaultValue = null)]
    public TimeSpan OperatingTime
    {
      get => _OperatingTime;
      set => SetField(ref _OperatingTime, value);
    }

    public string OperatingTimeString
    {
      get => OperatingTime.ToDisplayString("s");
      // Unparseable text leaves OperatingTime unchanged.
      set { if (WTTimeSpanFormatter.TryParse(value, "s", out TimeSpan tsp)) OperatingTime = tsp; }
    }

    public float OperatingTimeSeconds => (float) OperatingTime.TotalSeconds;

    /// <summary>
    /// Fraction of a cycle spent operating: OperatingTime divided by Time. When Time is zero, the
    /// tool's ToolLife is used as the divisor, and when both are zero the result is 0. For example,
    /// 30 s operating with a 120 s Time gives 0.25.
    /// </summary>
    public float RequiredToolLife
    {
      get
      {
        float timeElapsed;
        if (Time != TimeSpan.Zero)
          timeElapsed = TimeSeconds;
        else if (Tool != null && Tool.ToolLife != TimeSpan.Zero)
          timeElapsed = (float) Tool.ToolLife.TotalSeconds;
        else
          return 0f;
        return OperatingTimeSeconds / timeElapsed;
      }
    }

    /// <summary>
    /// Formats as a whole-number percentage in the current culture, so 0.25 gives 25 percent.
    /// </summary>
    public string RequiredToolLifeString => RequiredToolLife.ToString("P0", CultureInfo.CurrentCulture);

    [DBFieldFloat]
    public float? Feed
    {
      get => _Feed;
      set => SetField(ref _Feed, value);
    }
    #endregion

    #region Tools-Tabelle (DB)
    /// <summary>
    /// Filled from the Tools join and marked ReadOnly, so it is not part of the ToolList row's own
    /// fields.
    /// </summary>
    [DBFieldBLOB(ReadOnly = true)]
    public byte[] Drawing { get; set; }

    [DBFieldFloat(ReadOnly = true)]
    public float DMC { get; set; }

    [DBFieldFloat(ReadOnly = true)]
    public float CLength { get; set; }

    [DBFieldFloat(ReadOnly = true)]
    public float CRadius { get; set; }

    [DBFieldFloat(ReadOnly = true)]
    public float CMainArc { get; set; }

    [DBFieldString(ReadOnly = true)]
    public string Design { get; set; }

    [DBFieldString(ReadOnly = true)]
    public string Descript { get; set; }

    [DBFieldString(ReadOnly = true)]
    public string Sort { get; set; }
    #endregion

    private class ToolListToolExtMetaDescriptor : WTDataBoundMetaDescriptor
    {
      public ToolListToolExtMetaDescriptor(WTDataProvider wtdp = null) : base(wtdp) { }

      protected override string GetSelectQuery()
      {
        // The Tools size is aliased TSize, so Size maps from ToolList.[Size], and the other Tools
        // columns are aliased to the read-only properties.
        return "SELECT ToolList.Nr AS Nr, ToolNr, ToolListNr, Pos, T, S, Revolver, Speed, ToolList.[Size], D, H, D2, H2, D3, H3, Station, " +
               "ToolList.Orientation, ToolList.Rem, How, Time, OperatingTime, Feed, ToolQuantity, " +
               "Tools.[Size] AS TSize, Tools.Descript AS Descript, Tools.Design AS Design, Tools.DMC AS DMC, Tools.Sort AS Sort, " +
               "Tools.CLength AS CLength, Tools.CRadius AS CRadius, Tools.CMainArc AS CMainArc, Tools.Drawing AS Drawing " +
               "FROM (ToolList INNER JOIN Tools ON ToolList.ToolNr = Tools.Nr) " +
               "WHERE ToolList.Nr = @Nr";
      }
    }
  }


  
  public class ToolListToolExtList : EntitiesList<ToolListToolExt>
  {
    readonly int toolListNr;
    /// <summary>
    /// Shared select of the ToolList and Tools columns. Subclasses append their own WHERE clause.
    /// </summary>
    internal const string QueryBase = "SELECT ToolList.Nr AS Nr, ToolNr, ToolListNr, Pos, T, S, Revolver, Speed, ToolList.[Size], D, H, D2, H2, D3, H3, Station, " +
                                      "ToolList.Orientation, ToolList.Rem, How, Time, OperatingTime, Feed, ToolQuantity, " +
                                      "Tools.[Size] AS TSize, Tools.Descript AS Descript, Tools.Design AS Design, Tools.DMC AS DMC, Tools.Sort AS Sort, " +
                                      "Tools.CLength AS CLength, Tools.CRadius AS CRadius, Tools.CMainArc AS CMainArc, Tools.Drawing AS Drawing " +
                                      "FROM (ToolList INNER JOIN Tools ON ToolList.ToolNr = Tools.Nr)";

    public ToolListToolExtList(WTDataProvider wtdp = null, int _toolListNr = 0) : base(wtdp)
    {
      this.toolListNr = _toolListNr;
    }

    protected override string GetQuery()
    {
      // Entries come in list order: Pos first, then T.
      return QueryBase + $" WHERE ToolListNr = {this.toolListNr} ORDER BY Pos, T;";
    }
  }
  
  
  public class ToolListToolExtByToolAndDuploNr : ToolListToolExtList
  {
    readonly int _duploNr;
    readonly int _toolNr;

    /// <summary>
    /// The tool list number of 0 passed to the base is not used, because this class supplies its
    /// own query.
    /// </summary>
    public ToolListToolExtByToolAndDuploNr(int toolNr, int duploNr) : base(null, 0)
    {
      _duploNr = duploNr;
      _toolNr = toolNr;
    }

    protected override string GetQuery()
    {
      // Matches entries whose S equals the duplo number, in any tool list where IsJobToolList is
      // nonzero. No ORDER BY is given, so the row order is not fixed.
      return "SELECT ToolList.Nr AS Nr, ToolNr, ToolListNr, Pos, T, S, Revolver, Speed, ToolList.[Size], D, H, D2, H2, D3, H3, Station, " +
             "ToolList.Orientation, ToolList.Rem, How, Time, OperatingTime, Feed, ToolQuantity, " +
             "Tools.[Size] AS TSize, Tools.Descript AS Descript, Tools.Design AS Design, Tools.DMC AS DMC, Tools.Sort AS Sort, " +
             "Tools.CLength AS CLength, Tools.CRadius AS CRadius, Tools.CMainArc AS CMainArc, Tools.Drawing AS Drawing " +
             "FROM (ToolList INNER JOIN Tools ON ToolList.ToolNr = Tools.Nr) INNER JOIN ToolLists ON ToolLists.Nr = ToolList.ToolListNr " +
             $"WHERE NOT (IsJobToolList = 0) AND ToolNr = {_toolNr} AND S = {_duploNr}";
    }
  }
}
