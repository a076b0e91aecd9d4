using System;

namespace GalviDex.Platform.WTEntities
{
  /// <summary>
  /// The part main structure when created maintained by PDManViewControl(s)
  /// holds one row as defined as root, associated with 'PDMAN'
  /// followed by records assigned to types I, at least one,
  /// M,P about zero to many, followed by records assigned to 
  /// upper level M,P at least one...
  /// this enumeration is used to indicate the level of current data
  /// see WTDbEnums.cs
  /// </summary>
  public enum PDTREE_LEVEL : int
  {
    ROOT, PART, MASK, SUBMASK
  }

  /// <summary>
  /// nc editor server relevant
  /// </summary>
  public enum SERVER_APP_TYPE : int
  {
    Internal = 1,
    OLE = 2,
    External = 3,
  }

  /// <summary>
  /// Possible for points with kind <see cref="GEO.KindConstants.KIND_5_3D"/>,
  /// indicates whether the measurement is valid as measured in tooling or
  /// whether it is recommended to change preset values of the axis_... properties
  /// and the point is to be rebuild constructively first.
  /// </summary>
  public enum OriginStates : short // Flags
  {
    Measure = 1, Adjust = 2, Change = 3, ChangeAndAdjust = 4
  }

#region: Enumerations constants completing related
  /// <summary>
  /// hoeters with possibly conflicted identifiers
  /// </summary>
  public enum LocationType : int
  {
    Group = 1,
    ToolCrib = 2,
    Machine = 3,
    Stock = 4,
    StockSection = 5,
    Section = StockSection,
    MachineLoc = Machine
  } // enum LocationType
#endregion: Enumerations constants completing related
}
