using GalviDex.Base;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.WTProcess
{
  /// <summary>
  /// marks all actions singular in relation to the parts, movements or tooling
  /// </summary>
  public enum COMPLETION : int
  {
    Done, ToDo
  }
}
