/*
 * Lets the user pick cutting conditions for the plugin. ShowCuttingConditions passes the current
 * properties to LanrinorCuttingConditions.GetCuttingConditions and keeps the result in
 * selectedCuttingConditions, which SelectedCuttingConditions then exposes. A null result becomes
 * Cancel and any other result becomes OK. Errors are shown to the user and also become Cancel. The
 * remaining members return fixed identity values or do nothing.
 */
using System;
using GalviDex.WTTopSolidCAM.Plugin.Logging;
using System.Windows.Forms;
using GalviDex.WTModell.Tests;
using GalviDex.WTModell.Factories;
using GalviDex.WTModell.Commands;
using GalviDex.WTModell.SearchFilter;
using GalviDex.WTTopSolidCAM.Plugin.Dialogs;
using GalviDex.WTModell.Models;
using System.Diagnostics;
using System.Runtime.InteropServices;
using TopSolid.Cam.NC.Kernel.TX;
using TopSolid.Cam.NC.Kernel.TX.Tools;
using TopSolid.Cam.NC.Kernel.TX.Tools.Interfaces;
using TopSolid.Cam.NC.Kernel.TX.Tools.Plugin;
using TopSolid.Cam.NC.Kernel.TX.Plugins;
using TopSolid.Cam.NC.Kernel.TX.Tools.Data;
using TopSolid.Kernel.SX;
using TopSolid.Kernel.SX.Protection;
using WTGlobal;


namespace GalviDex.WTTopSolidCAM.Plugin.CuttingConditions
{
    [Guid("DA3B09E1-A75A-4890-9374-456761C3AE43"), DebuggerDisplay("PlugIn ExternalToolDatabase CuttingConditionsUI")]
    public class CuttingConditionsUI : PluginCuttingConditionsUI, ICuttingConditionsChoice
    {
	    /// <summary>
	    /// Using this dialog requires the CNC license module.
	    /// </summary>
	    public override LicenseModule License => LicenseModule.Cnc; 

        public CuttingConditionsUI()
        {
            
        }
        
        /// <summary>
        /// This is null until the first selection, and it is set again on every call that returns
        /// without throwing.
        /// </summary>
        private ObjectDictionary selectedCuttingConditions = null;
        
	    public override System.Windows.Forms.DialogResult ShowCuttingConditions(IWin32Window inOwner, ObjectDictionary inProperties, string inFilter, string inSort, IContextObjectDictionary inContext)
	    {	
			try
			{

                selectedCuttingConditions = LanrinorCuttingConditions.GetCuttingConditions(inProperties);
                // A null result means nothing was chosen, which is reported as Cancel.
                if (selectedCuttingConditions == null)
                    return System.Windows.Forms.DialogResult.Cancel;
                else
		            return System.Windows.Forms.DialogResult.OK;
			
		    }
		    catch (Exception ex)
		    {
			    // Any exception is shown with an error icon and treated as a cancelled choice.
			    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return System.Windows.Forms.DialogResult.Cancel;
            }
        }

        public override System.Drawing.Icon Icon
        {
            get
            {
                // If the icon resource cannot be loaded, null is returned instead of an exception.
                try
                {
                    return GalviDex.WTTopSolidCAM.Plugin.Properties.Resources.WT_CAM;
                }
                catch
                {
                    return null;
                }

            }
        }

        public override TopSolid.Cam.NC.Kernel.TX.ObjectDictionary SelectedCuttingConditions
        {
            get
            {
                // This returns whatever the last ShowCuttingConditions call stored, including
                // null.
                return selectedCuttingConditions;
            }
        }


        public override string Provider
        {
            get { return "Lanrinor AG"; }
        }

        public override Version Version
        {
            get
            {
                return new Version(1, 0, 0);
            }
        }

        public override string Name
        {
                get { return "LanriNor"; }
        }

        /// <summary>
        /// The description has one entry, the plugin name.
        /// </summary>
        public override string[] GetDescription()
        {
            return new string[] { this.Name };
        }

        /// <summary>
        /// Sessions need no setup, so both start and finalize always report success.
        /// </summary>
        public override bool StartSession()
        {
            return true;
        }
        
        public override bool FinalizeSession()
        {
            return true;
        }

        public override void EndSession()
        { }
    }
}
