// Stand-in for TopSolid CAM's TopSolid.Cam.NC.Kernel.TX.ObjectDictionary: the property bag the host and
// its plug-ins exchange (property key -> value). The plug-in uses new(), Clear, Add, Keys and the indexer.
using System;
using System.Collections.Generic;

namespace TopSolid.Cam.NC.Kernel.TX
{
    public class ObjectDictionary : Dictionary<string, object>
    {
        public ObjectDictionary() : base(StringComparer.Ordinal)
        {
        }
    }
}
