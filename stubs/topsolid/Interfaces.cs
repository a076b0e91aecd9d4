// Stand-in for the TopSolid CAM interfaces the cutting-conditions plug-in names. The plug-in only
// implements or passes them; no member of them is used, so here they are markers.
namespace TopSolid.Cam.NC.Kernel.TX.Tools.Interfaces
{
    /// <summary>Stands in for ICuttingConditionsDataStore: a plug-in that stores cutting conditions.</summary>
    public interface ICuttingConditionsDataStore
    {
    }

    /// <summary>Stands in for ICuttingConditionsChoice: a plug-in that lets the user choose cutting conditions.</summary>
    public interface ICuttingConditionsChoice
    {
    }
}

namespace TopSolid.Cam.NC.Kernel.TX.Tools.Data
{
    /// <summary>Stands in for IContextObjectDictionary: the host's context passed to ShowCuttingConditions.</summary>
    public interface IContextObjectDictionary
    {
    }
}
