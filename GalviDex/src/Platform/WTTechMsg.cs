using System.Runtime.CompilerServices;


namespace GalviDex.Platform
{
  /// <summary>
  /// this file defines generic, report relevant technical messages, IDs must correspond with: GENERIC.CNT
  /// </summary>
  public enum WTTechMsg : int
  {
    Create = 2,
    CreateEx = 3,
    Copy = 4,
    Header = 6,
    Delete = 7,
    SaveEx = 314,
    Total=33
  }
}
