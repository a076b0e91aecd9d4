/*
 * Turns rows of cut data into TopSolid cutting-condition property dictionaries.
 * MakeCuttingConditionsDataStore builds the shared dataTable from CutDataSource, and it must run
 * before GetIndex, CuttingConditions or DataSource return data. GetIndex maps each known plugin
 * property key to a column name and copies only cells that hold a value. CuttingConditions calls
 * GetIndex for each index from 0 to Count - 1. Load and lookup errors are shown in a message box
 * and come back as false or null instead of being thrown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using TopSolid.Cam.NC.Kernel.TX;
using TopSolid.Cam.NC.Kernel.TX.Tools;
using TopSolid.Cam.NC.Kernel.TX.Tools.Data;
using TopSolid.Cam.NC.Kernel.TX.Tools.Interfaces;
using TopSolid.Cam.NC.Kernel.TX.Tools.Plugin;
using TopSolid.Cam.NC.Kernel.TX.Plugins;
using TopSolid.Kernel.SX.Protection;
using TopSolid.Kernel.SX.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Data;


namespace GalviDex.WTTopSolidCAM.Plugin.CuttingConditions
{
    [Guid("E7A0B9F0-2673-4477-8B21-B33E9355BAB5"), DebuggerDisplay("PlugIn ExternalToolDatabase CuttingConditionsDB")]
    public class CuttingConditionsDB : PluginCuttingConditionsDB, ICuttingConditionsDataStore
    {
		/// <summary>
		/// Using this store requires the CNC license module.
		/// </summary>
		public override LicenseModule License => LicenseModule.Cnc; 
		/// <summary>
		/// This stays null until MakeCuttingConditionsDataStore runs, and it is replaced on each
		/// call; GetIndex and DataSource both go through its DefaultView, so the view's order
		/// decides which row an index means.
		/// </summary>
		private DataTable dataTable;
		
        public override ObjectDictionary MakePropertiesStore()
        {
            // The base store is emptied and then holds the single key "*" with a null value; the
            // same store object is returned, not a copy.
            Properties.Clear();
            Properties.Add("*", null);
            return Properties;
        }

        public override bool MakeCuttingConditionsDataStore()
        {
            // Any exception from loading the cut data is shown to the user and the method returns
            // false.
            try
            {
                // The program's cut data, in the columns GetIndex maps (CutDataSource).
                return MakeCuttingConditionsDataStore(CutDataSource.Load());
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Plugin CuttingCondition Method SelectCuttingConditions");
                return false;
            }
        }

        /// <summary>A store of the given cut data (LanrinorCuttingConditions maps the chosen row through it).</summary>
        internal bool MakeCuttingConditionsDataStore(System.Collections.Generic.IEnumerable<GalviDex.Platform.WTEntities.CutData> cutData)
        {
            // Any previous table is replaced, and true is returned whenever MakeTable returns
            // without throwing.
            dataTable = CutDataSource.MakeTable(cutData);
            return true;
        }

        public override System.Collections.Generic.IEnumerable<ObjectDictionary> CuttingConditions
        {
            get
            {
                // Each dictionary is built only when the enumerator reaches it, and GetIndex
                // returns null on error, so the sequence can contain null entries.
                for (int i = 0; i < Count; i++)
                {
                    yield return GetIndex(i);
                }
                yield break;
            }
        }

        /// <summary>
        /// Builds a dictionary with only the properties that have a value in the row at inIndex;
        /// for example, a row with Vc = 120, an empty Ap and no Ae column gives one entry, the
        /// cutting-speed key set to 120.
        /// </summary>
        public override ObjectDictionary GetIndex(int inIndex)
        {
            // build objectdictionary mit vorhandenen cutting conditions properties matching
            try
            {
                // The index is a position in the DefaultView, not in the table itself; an index
                // out of range throws and falls to the catch below.
                DataRow row = dataTable.DefaultView[inIndex].Row;
                // source lists every plugin property key with a template value, and its keys drive
                // the loop.
                ObjectDictionary source = PluginProperties.MakeEmptyProperties(0);
                ObjectDictionary inProperties = new ObjectDictionary();
                foreach (string key in source.Keys)
                {
                    string propertyString;
                    switch (key)
                    {
                        case "TopSolid.Cam.NC.Kernel.TX.Tools.Plugin.CuttingSpeed@SpindleOfPower":
                            propertyString = "Vc";
                            break;
                        case "TopSolid.Cam.NC.Kernel.TX.Tools.Plugin.RevolutionPerMinute@SpindleOfPower":
                            propertyString = "N";
                            break;
                        case "TopSolid.Cam.NC.Kernel.TX.Tools.Plugin.FeedRate@RateOfSpeed":
                            propertyString = "Vf";
                            break;
                        case "TopSolid.Cam.NC.Kernel.TX.Tools.Plugin.FeedPerRevolution@RateOfSpeed":
                            propertyString = "Fn";
                            break;
                        case "TopSolid.Cam.NC.Kernel.TX.Tools.Plugin.FeedPerTooth@RateOfSpeed":
                            propertyString = "Fz";
                            break;
                        case "TopSolid.Cam.NC.Kernel.TX.Tools.Plugin.AxialCuttingDepth":
                            propertyString = "Ap";
                            break;
                        case "TopSolid.Cam.NC.Kernel.TX.Tools.Plugin.RadialCuttingDepth":
                            propertyString = "Ae";
                            break;
                        case "TopSolid.Cam.NC.Kernel.TX.Tools.Plugin.Coolant":
                            propertyString = "Coolant";
                            break;
                        case "TopSolid.Cam.NC.Kernel.TX.Tools.Plugin.CoolantMode":
                            propertyString = "CoolantMode";
                            break;
                        case "TopSolid.Cam.NC.Kernel.TX.Tools.Plugin.CoolantPressure":
                            propertyString = "CoolantPressure";
                            break;
                        default:
                            // Keys without a mapped column name are never copied.
                            propertyString = string.Empty;
                            break;
                    }
                    // A table without one of the mapped columns simply leaves that property out.
                    if (dataTable.Columns.Contains(propertyString))
                    {
                        object obj2 = row[propertyString];
                        // DBNull cells are treated as absent, and so are empty strings in the next
                        // check; values that are not strings are always copied.
                        if ((obj2 != null) && (obj2 != DBNull.Value))
                        {
                            if (!(obj2 is string) || !string.IsNullOrEmpty((string) obj2))
                            {
                                // The entry first gets the template value from source, and
                                // UpdateProperty then sets it to the cell value.
                                inProperties.Add(key, source[key]);
                                PluginProperties.UpdateProperty(inProperties, key, obj2);
                            }
                        }
                    }
                }
                return inProperties;
            }
            catch (Exception exception)
            {
                // On any error the message is shown and null is returned, so callers must handle a
                // null dictionary.
                MessageBox.Show(exception.Message, "Plugin Tool Method GetCuttingConditions");
                return null;
            }
        }
        
	    public override Object DataSource
	    {
		    get
		    {			
			    // Before the store is made there is nothing to bind, so null is returned.
			    if(dataTable == null)
			    {	
				    return null;
			    }
			    else
			    {
				    // This is the same view that GetIndex indexes, so a row position in a grid
				    // bound to it matches the index passed to GetIndex.
				    return dataTable.DefaultView;
			    }
		    }		
	    }
	    
	    public override ObjectDictionary Properties
	    {
		    get{
			    return base.Properties;
		    }
	    }
    	
	    public override string Provider 
	    {
		    get
		    {
			    return "Lanrinor AG";
		    }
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
		    get 
		    {
			    return "LanriNor";
		    }
	    }
	    
	    /// <summary>
	    /// The description has one entry, the plugin name.
	    /// </summary>
	    public override string[] GetDescription()
	    {
		    return new string[] { this.Name };
	    }
	    
	    /// <summary>
	    /// Sessions need no setup here, so starting and finalizing always succeed.
	    /// </summary>
	    public override bool StartSession()
	    {
		    return true;
	    }
    	
	    public override bool FinalizeSession() 
	    {
		    return true;
	    }
    	
	    /// <summary>
	    /// Nothing is held per session, so there is nothing to release.
	    /// </summary>
	    public override void EndSession() 
	    {}
    }
}
