/*
 * Maps one row of ToolParts, identified by the compound key of ToolNr and Pos, which records how
 * many of a part (Nbr) a tool uses and with what adjustment values. NettoCalcDuplo sums these Nbr
 * values per part when it builds its required parts and inserts.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{

  [DBTable(TableName = "ToolParts", KeyName = "ToolNr, Pos")]
  public class ToolPartBase : WTDataBoundWithCompoundKey
  {
    private short _Nbr;
    private string _How;
    private float? _AdjDMVal;
    private float? _AdjZVal;
    private float? _AdjArcVal;
    private float? _AdjXVal;
    
    
    public ToolPartBase() : base(null) { }

    /// <summary>
    /// A call with only a provider binds to this overload, because C# prefers a candidate that
    /// needs no omitted optional arguments.
    /// </summary>
    public ToolPartBase(WTDataProvider wtdp) : base(wtdp) { }

    public ToolPartBase(WTDataProvider wtdp = null, int toolNr = 0, short pos = 0) : base(wtdp)
    {
      ToolNr = toolNr;
      Pos = pos;
    }
    
    #region DBCompoundKeyFields

    [DBFieldLong]
    public long ToolNr { get; set; }

    [DBFieldShort(DefaultValue = null)]
    public short Pos { get; set; }

    #endregion
    
    [DBFieldInt(DefaultValue = null)]
    public int PartID { get; set; }

    /// <summary>
    /// A new row defaults to a count of 1.
    /// </summary>
    [DBFieldShort(DefaultValue = (short) 1)]
    public short Nbr { get => _Nbr; set => SetField(ref _Nbr, value); }

    [DBFieldString(DefaultValue = null)]
    public string How { get => _How; set => SetField(ref _How, value); }

    [DBFieldFloat(DefaultValue = null)]
    public float? AdjDMVal { get => _AdjDMVal; set => SetField(ref _AdjDMVal, value); }

    [DBFieldFloat(DefaultValue = null)]
    public float? AdjZVal { get => _AdjZVal; set => SetField(ref _AdjZVal, value); }

    [DBFieldFloat(DefaultValue = null)]
    public float? AdjArcVal { get => _AdjArcVal; set => SetField(ref _AdjArcVal, value); }

    [DBFieldFloat(DefaultValue = null)]
    public float? AdjXVal { get => _AdjXVal; set => SetField(ref _AdjXVal, value); }


    public override string ToString()
    {
      return $"{base.ToString()}: ToolNr={ToolNr}, PartID={PartID}, Pos={Pos}";
    }
  }
}
