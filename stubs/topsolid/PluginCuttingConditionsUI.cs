// Stand-in for TopSolid CAM's TopSolid.Cam.NC.Kernel.TX.Plugins.PluginCuttingConditionsUI: the base of a
// plug-in that lets the user choose cutting conditions. The host calls ShowCuttingConditions and, on OK,
// reads SelectedCuttingConditions.
using System;
using System.Drawing;
using System.Windows.Forms;
using TopSolid.Cam.NC.Kernel.TX.Tools.Data;
using TopSolid.Kernel.SX.Protection;

namespace TopSolid.Cam.NC.Kernel.TX.Plugins
{
    public abstract class PluginCuttingConditionsUI
    {
        public abstract LicenseModule License { get; }
        public abstract string Name { get; }
        public abstract string Provider { get; }
        public abstract Version Version { get; }
        public abstract string[] GetDescription();

        public virtual bool StartSession() => true;
        public virtual bool FinalizeSession() => true;
        public virtual void EndSession() { }

        public virtual Icon Icon => null;

        public abstract DialogResult ShowCuttingConditions(IWin32Window inOwner, ObjectDictionary inProperties, string inFilter, string inSort, IContextObjectDictionary inContext);
        public abstract ObjectDictionary SelectedCuttingConditions { get; }
    }
}
