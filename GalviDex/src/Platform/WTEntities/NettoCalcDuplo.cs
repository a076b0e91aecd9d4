/*
 * Models one tool duplo as handled by the netto calculation, together with the parts and inserts
 * that the tool needs. Links to the job, the next location, the location place and the tool list
 * entry are kept as IDs and loaded lazily through GetReferencedEntity, each with only the columns
 * its properties read. AssignTo writes the job link and then stores the add-ons that carry a
 * quantity. GetRequiredPartsList feeds RequiredPartsList.Load, which turns each summed part row
 * into a LogisticsPart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  public class NettoCalcDuplo : ToolDuplo, ICloneable
  {
    private Job _Job;
    private SimplestLocation _NextLocation;
    private LocationPlace _NextLocationPlace;
    private ToolListToolExt _ToolListTool;
    private DAction _dAction;
    private string _category;
    public int AlternativesCount;
    public int AvailableAlternativesCount;
    private NettoCalcJobAddOnList _additionalAddOnList;
    private RequiredPartsList requiredParts;
    private RequiredPartsList requiredInserts;


    public NettoCalcDuplo GetCopy()
    {
      return (NettoCalcDuplo) Clone();
    }

    #region Read only properties from linked Tool
    public string Descript
    {
      get { return Tool.Descript; }
    }

    public byte[] Drawing
    {
      get { return Tool.Drawing; }
    }

    public string Sort
    {
      get { return Tool.Sort; }
    }

    public TimeSpan OrgToolLife
    {
      get { return Tool.ToolLife; }
    }
    #endregion

    #region Helpers
    /// <summary>
    /// Formats a signed state for ToString. The sign is kept as a "-" prefix, and the absolute
    /// value becomes its OriginStates name when defined, otherwise its number. Null gives the entry
    /// for 0 with no sign, because null &lt; 0 is false.
    /// </summary>
    private static string GetOriginStatesString(short? state)
    {
      short absState = Math.Abs(state ?? (short)0);
      return (state < 0 ? "-" : "") + (Enum.IsDefined(typeof(OriginStates), absState)
               ? ((OriginStates) absState).ToString()
               : absState.ToString());
    }
    #endregion

    #region New properties
    public int JobId { get; set; }

    public Job Job
    {
      // Loaded on first access with only Status and Qty filled, which are the fields JobStatus and
      // RequiredToolLife read.
      get => GetReferencedEntity(JobId, ref _Job, (job) => (Job) job.FillSomeData("Status", "Qty"));
      set
      {
        _Job = value;
        // JobId is kept in step with the assigned job, so a later lazy load resolves to the same
        // entity.
        JobId = _Job.IDAsInt;
      }
    }

    public int JobStatus => Job?.Status ?? 0;

    public int NextLocationId { get; set; }


    public string NextLocationName => NextLocation?.Name;

    public SimplestLocation NextLocation
    {
      get => GetReferencedEntity(NextLocationId, ref _NextLocation, (loc) => (SimplestLocation) loc.FillSomeData("Name"));
      set
      {
        _NextLocation = value;
        // Assigning null leaves NextLocationId at 0.
        NextLocationId = (int) (_NextLocation?.LocationId ?? 0);
      }
    }

    private LocationPlace NextLocationPlace => GetReferencedEntity(NextLocationPlaceId, ref _NextLocationPlace,
                                                (place) => (LocationPlace) place.FillSomeData("Dim1", "Dim2", "Dim3", "DefTool", "DefDuploNr"), false);

    /// <summary>
    /// True when the next place defines this tool as its default and either allows any duplo
    /// (DefDuploNr 0) or names this one. With no place found, the null-conditional comparison gives
    /// false.
    /// </summary>
    public bool Fixed => NextLocationPlace?.DefTool == ToolNr && (NextLocationPlace.DefDuploNr == 0 || NextLocationPlace.DefDuploNr == DuploNr);

    public int? NextLocationPlaceId { get; set; }

    public int NextLocationPlaceDim1 => NextLocationPlace?.Dim1 ?? 0;

    public int NextLocationPlaceDim2 => NextLocationPlace?.Dim2 ?? 0;

    public int NextLocationPlaceDim3 => NextLocationPlace?.Dim3 ?? 0;

    public int ToolListToolNr { get; set; }

    private ToolListToolExt ToolListTool => GetReferencedEntity(ToolListToolNr, ref _ToolListTool,
                                              (tlt) => (ToolListToolExt) tlt.FillSomeData("Rem", "How", "Time", "OperatingTime", "ToolNr"));

    public string ToolListToolRem => ToolListTool?.Rem ?? "";

    public string ToolListToolHow => ToolListTool?.How ?? "";

    public short? DisassemblyState { get; set; }

    public DAction DAction
    {
      get => _dAction;
      set => SetField(ref _dAction, value);
    }

    public string Category
    {
      // Without an explicit category, the current DAction name is shown.
      get => _category ?? DAction.ToString();
      set => _category = value;
    }

    public int? RebuildToolNr { get; set; }

    public int? RebuildDuploNr { get; set; }

    public NettoCalcDuplo ReplacedDuplo { get; set; }

    public DuploRelationType RelationType { get; set; }

    public List<AlternativeTool> AlternativeTools { get; set; }

    public string AlternativeCounterString =>
      $"{AvailableAlternativesCount} ({AlternativesCount})";

    /// <summary>
    /// Scales the tool list entry's per-piece fraction by the job quantity. For example, 0.25 with
    /// Qty 4 gives 1.0. With no job, or a quantity of 0, the multiplier is 1.
    /// </summary>
    public float RequiredToolLife => (ToolListTool?.RequiredToolLife ?? 0) * (Job == null || Job.Qty == 0 ? 1 : Job.Qty);

    /// <summary>
    /// A negative value means the requirement exceeds the duplo's ToolLife.
    /// </summary>
    public float RemainingToolLife => ToolLife - RequiredToolLife;

    public float? OriginalToolLife { get; set; }

    public int? SiblingToolListToolNr { get; set; }

    public int? NewPlace => NextLocationPlaceId;

    public override string ToString()
    {
      return $"{GetType().Name}({ID}): JobId={JobId}, ToolNr='{ToolNr}', DuploNr={DuploNr}, {DAction}, " +
             $"OS={GetOriginStatesString(OriginState)}, DS={GetOriginStatesString(DisassemblyState)}";
    }
    #endregion

    /// <summary>
    /// A Size of 0 is treated as 1.
    /// </summary>
    public int UsableSize => Size == 0 ? 1 : Size;

    public string RequiredToolLifeString { get; set; }

    public MarkColor AmountMarkColor = MarkColor.Gray;


    public NettoCalcDuplo() { }

    public NettoCalcDuplo(WTDataProvider _wtdp = null, long duploId = 0L) : base(_wtdp, duploId) { }

    /// <summary>
    /// Copies by reflection every property of the source's runtime type that this class can write,
    /// matched by name. ToolNr is assigned explicitly, whether or not it is writable through
    /// reflection.
    /// </summary>
    public NettoCalcDuplo(ToolDuplo baseToBeCopied)
    {
      baseToBeCopied.GetType().GetProperties().ToList().ForEach(prop =>
      {
        ToolNr = baseToBeCopied.ToolNr;
        if (GetType().GetProperty(prop.Name).CanWrite)
          GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(baseToBeCopied, null), null);
      });
    }

    public NettoCalcJobAddOnList AdditionalAddOnList
    {
      get
      {
        // The list is built once, for the JobId and ToolNr at first access. Later changes to them
        // do not rebuild it.
        if (_additionalAddOnList == null)
          _additionalAddOnList = new NettoCalcJobAddOnList(JobId, ToolNr);

        // Possible add-ons are loaded only while a tool list entry is linked and the list is still
        // empty. Without an entry, any loaded add-ons are dropped.
        if (ToolListToolNr != 0 && !_additionalAddOnList.Any())
          _additionalAddOnList.LoadPossibleAddOns(true);
        else if (ToolListToolNr == 0 && _additionalAddOnList.Any())
          _additionalAddOnList.Clear();

        return _additionalAddOnList;
      }
    }

    public object Clone()
    {
      // Shallow copy: cached entities, the add-on list, the part lists and AlternativeTools are
      // shared between the copy and the original.
      return MemberwiseClone();
    }

    public RequiredPartsList RequiredParts
    {
      // Queried once and cached, using the ToolNr at first access.
      get { return requiredParts ?? (requiredParts = GetRequiredPartsList("Parts.MeasurePoint = 0 AND Parts.UActiv <> 0", ToolNr)); }
    }

    public RequiredPartsList RequiredInserts
    {
      get
      {
        return requiredInserts ??
          (requiredInserts = GetRequiredPartsList("Parts.Cutter <> 0 AND Parts.NameGiving = 0", ToolNr));
      }
    }


    private static RequiredPartsList GetRequiredPartsList(string whereClause, int toolNr, int? siteNr = null)
    {
      // Sums ToolParts.Nbr per part of the given tool. Stock and availability are joined from
      // SiteParts through a LEFT JOIN, so parts with no row for the site still appear, with empty
      // stock columns. When no site is passed, the current site is used.
      string q1 = "SELECT ToolParts.PartId, SUM(ToolParts.Nbr) AS Required, Parts.Descript, Stock, Available FROM (ToolParts INNER JOIN Parts ON Parts.Id = ToolParts.PartId) INNER JOIN ";
      string q2 = "(SELECT Parts.ID AS PartId, Stock, Available FROM Parts LEFT JOIN SiteParts ON (Parts.ID=SiteParts.PartId AND SiteParts.SiteNr = {0}) ) AS FSP ON FSP.PartId = Parts.Id ";
      string query = q1 + string.Format(q2, siteNr ?? Site.CurrentNr) +
                     $"WHERE {whereClause} AND ToolParts.ToolNr = {toolNr} " +
                     "GROUP BY ToolParts.PartId, Descript, Stock, Available";

      return new RequiredPartsList().Load(WTDataProvider.GetDefaultInstance().OpenDataTable(query));
    }
    
    public void AssignTo(Job job)
    {
      // A ToolListToolNr of 0 is stored as a null link.
      var newJobDuplo = new JobDuplos
      {
        JobId = (int) job.ID,
        DuploId = IDAsInt,
        ToolListTool = ToolListToolNr != 0 ? ToolListToolNr : (int?) null,
        How = How
      };
      // The row is saved first so that its ID exists before the add-ons reference it.
      newJobDuplo.DBUpdateOrInsert();

      // Only add-ons with a positive Nbr are attached to the new job duplo.
      if (AdditionalAddOnList.Exists(addOn => addOn.Nbr > 0))
        IncludeJobAddOns(AdditionalAddOnList.Where(addOn => addOn.Nbr > 0), newJobDuplo.IDAsInt);
    }

    private static void IncludeJobAddOns(IEnumerable<NettoCalcJobAddOn> addOnList, int? jobDuploId = null)
    {
      foreach (var addOn in addOnList)
      {
        addOn.JobDuploId = jobDuploId;
        // Each add-on takes one past GetMaxPos, read just before that add-on is saved.
        addOn.Pos = (short)(addOn.GetMaxPos() + 1);
        addOn.DBUpdateOrInsert();
      }
    }


  }

  public class LogisticsPart : BookingInfoBase
  {
    public int PartId { get; set; }

    /// <summary>
    /// Required is stored in the inherited Ordered field.
    /// </summary>
    public int Required
    {
      get => Ordered;
      set => Ordered = value;
    }

    public override string ToString()
    {
      return $"{GetType().Name}({PartId}): Stock={Stock}, Available={Available}, Required={Required}";
    }
  }

  public class RequiredPartsList : List<LogisticsPart>
  {
    public RequiredPartsList Load(DataTable dt)
    {
      // Expects the columns PartId, Required, Stock and Available, as produced by
      // GetRequiredPartsList. A cast failure is written to the console and rethrown, so rows added
      // before it stay in the list.
      foreach (DataRow row in dt.AsEnumerable())
      {
        try
        {
          Add(new LogisticsPart
          {
            Available = row.FValue<short>("Available"),
            Stock = row.FValue<short>("Stock"),
            PartId = row.Field<int>("PartId"),
            Required = row.FValue<int>("Required")
          });
        }
        catch (InvalidCastException e)
        {
          Console.WriteLine(e);
          throw;
        }
      }
      // Returns itself so the call can be chained after new.
      return this;
    }
  }
}
