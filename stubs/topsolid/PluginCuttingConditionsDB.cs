// Stand-in for TopSolid CAM's TopSolid.Cam.NC.Kernel.TX.Plugins.PluginCuttingConditionsDB: the base of a
// plug-in that gives the host a store of cutting conditions. The host (here: example/) makes it, calls
// StartSession, MakePropertiesStore, MakeCuttingConditionsDataStore, reads Count/CuttingConditions/
// GetIndex/DataSource, then FinalizeSession and EndSession.
using System;
using System.Collections;
using System.Collections.Generic;
using TopSolid.Kernel.SX.Protection;

namespace TopSolid.Cam.NC.Kernel.TX.Plugins
{
    public abstract class PluginCuttingConditionsDB
    {
        private readonly ObjectDictionary properties = new ObjectDictionary();

        public abstract LicenseModule License { get; }
        public abstract string Name { get; }
        public abstract string Provider { get; }
        public abstract Version Version { get; }
        public abstract string[] GetDescription();

        public virtual bool StartSession() => true;
        public virtual bool FinalizeSession() => true;
        public virtual void EndSession() { }

        /// <summary>The properties the plug-in asks the host for.</summary>
        public virtual ObjectDictionary Properties => properties;
        public abstract ObjectDictionary MakePropertiesStore();

        public abstract bool MakeCuttingConditionsDataStore();
        /// <summary>The rows of the store (the host binds it to its grid).</summary>
        public abstract object DataSource { get; }
        /// <summary>The number of rows of DataSource.</summary>
        public int Count => (DataSource as ICollection)?.Count ?? 0;
        public abstract ObjectDictionary GetIndex(int inIndex);
        public abstract IEnumerable<ObjectDictionary> CuttingConditions { get; }
    }
}
