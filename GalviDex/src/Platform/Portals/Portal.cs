/*
 * Describes the tiles a user can open. Each subfolder of the application's Portals directory that
 * holds a Portal.xml is deserialized into Root, and SetProperties copies its header name, type and
 * picture onto a Portal. Access then launches either the header's executable or the local import
 * archive, depending on Type. Legacy catalog portals are built from Groups rows instead, with no
 * XML and a picture rendered from stored bytes. PortalList gathers both kinds, folder-based
 * portals first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using GalviDex.Base;
using GalviDex.Platform.Portals.XMLNodes;

namespace GalviDex.Platform.Portals
{
    /// <summary>
    /// Target of the &lt;local&gt; element in Portal.xml, naming the local import archive file and
    /// the folder that holds it.
    /// </summary>
    [System.Serializable()]
    public class Local
    {
        [XmlElement("file")]
        public string FileName { get; set; }

        [XmlElement("path")]
        public string Path { get; set; }
    }

    public class Portal
    {
        /// <summary>
        /// XML parsing root node objects from LocalImport.Portal.xml file
        /// </summary>
        public Root RootXml { get; private set; }
        /// <summary>
        /// Internal name of the portal parsed from RootXml
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// Type of current portal: Specific, CompleteData or Local
        /// </summary>
        public PortalType? Type { get; private set; }
        /// <summary>
        /// Picture to be shown in UI
        /// </summary>
        public Bitmap Picture { get; private set; }
        /// <summary>
        /// The indicator whether local import is available
        /// </summary>
        public bool HasLocalImport { get { return (Type is null || Type == PortalType.Local) 
                                                    && RootXml.HeaderXml.LocalOption; } }        
        
        /// <summary>
        /// Point to the portal directory (where xml is)
        /// </summary>
        public string PortalPath { get; }
        /// <summary>
        /// Point to executable to call when focus on the tile and double-click or press double Enter
        /// </summary>
        public string PortalExePath
        {
            // Catalog portals have no RootXml, so this getter works only on portals loaded from a
            // folder.
            get
            {
                return System.IO.Path.Combine(PortalPath, RootXml.HeaderXml.FileName);
            }
        }
        /// <summary>
        /// Point to local import archive file: .lip
        /// </summary>
        public string LocalImportPath
        {
            get
            {
                // Null unless the type is unset or Local and the header enables the local option;
                // Access relies on this to skip launching.
                if (!HasLocalImport)
                {
                    return null;
                }
                else
                {
                    // A missing path falls back to the application root, e.g. file import.lip with
                    // no path resolves to that root joined with import.lip.
                    return System.IO.Path.Combine(RootXml.LocalXml.Path ?? WTIO.WTApplicationRootDirectory, RootXml.LocalXml.FileName);
                }
            }
        }

        /// <summary>
        /// Default constuctor
        /// </summary>
        public Portal() { }

        /// <summary>
        /// Create an instance and retrieve all properties
        /// </summary>
        public Portal(string path)
        {
            // PortalPath must be set first because LoadXml builds the XML path from it, and
            // SetProperties reads the RootXml that LoadXml fills.
            PortalPath = path;
            LoadXml();
            SetProperties();
        }

        private void LoadXml()
        {
            string LiTempXmlFile = System.IO.Path.Combine(PortalPath, "Portal.xml");

            // A missing or malformed file throws here, and the exception reaches the caller.
            XmlSerializer serializer = new XmlSerializer(typeof(Root));
            using (StreamReader reader = new StreamReader(LiTempXmlFile))
            {
                RootXml = (Root)serializer.Deserialize(reader);
            }
        }

        public void SetProperties()
        {
            Name = RootXml.HeaderXml.Name;
            if (!(RootXml.HeaderXml.TypeString is null))
            {
                PortalType pt;
                // TryParse is case-sensitive and its result is not checked. An unknown string
                // leaves pt at the enum's default value and Type is still assigned, so Type is
                // null only when the type element is absent.
                System.Enum.TryParse(RootXml.HeaderXml.TypeString, out pt);
                Type = pt;
            }

            if (!(RootXml.HeaderXml.PicName is null))
            {
                string picPath = System.IO.Path.Combine(PortalPath, RootXml.HeaderXml.PicName);

                Picture = new Bitmap(picPath);
            }
        }

        public void Access()
        {
            // Specific and CompleteData run the header's executable, Local opens the import
            // archive, and an unset type or any other value, such as Catalog, does nothing.
            switch (Type)
            {
                case PortalType.Specific:
                    if (string.IsNullOrEmpty(PortalExePath))
                    {
                        return;
                    }

                    var launcher = new WTAppLauncher(PortalExePath);
                    launcher.LaunchApp("");

                    break;
                case PortalType.Local:
                    // LocalImportPath is null when local import is not enabled, so this guard ends
                    // the call without launching.
                    if (string.IsNullOrEmpty(LocalImportPath))
                    {
                        return;
                    }
                    var importLauncher = new WTAppLauncher(LocalImportPath);
                    importLauncher.LaunchApp("");

                    break;
                case PortalType.CompleteData:
                    if (string.IsNullOrEmpty(PortalExePath))
                    {
                        return;
                    }
                    var launcherCompleteData = new WTAppLauncher(PortalExePath);
                    launcherCompleteData.LaunchApp("");
                    break;
                case null:
                default:
                    break;
            }
        }
        #region Real catalog - Legacy
        /// <summary>
        /// Second name used in catalog pictures
        /// </summary>
        public string Name2 { get; private set; }
        /// <summary>
        /// Dedicated to images tayloring
        /// </summary>
        public int GroupID { get; private set; }        
        /// <summary>
        /// Catalog(Portal) list item creation
        /// </summary>
        public Portal(string Name, string Name2, byte[] picValue, int GroupID)
        {
            // Catalog portals have no folder or XML: PortalPath is empty and RootXml stays null.
            Type = PortalType.Catalog;

            this.Name = Name;
            this.Name2 = Name2;
            this.GroupID = GroupID;

            Picture = GetBitmap(picValue);
            PortalPath = "";
        }
        //help method - Legacy
        private Bitmap GetBitmap(byte[] picVal)  
        {
            var comp = new WTComp();

            comp.setConfigForGroupPics();

            comp.set_bin_data(picVal);

            // The stored bytes go to WTComp, configured for group pictures, and come back as an 88
            // by 66 PNG.
            using (var ms = new MemoryStream(comp.get_png(88, 66, 100)))
            using (var img = new Bitmap(ms))
            {
                // Copying into a new Bitmap detaches the result from the MemoryStream, which GDI+
                // would otherwise need kept open for the image's lifetime.
                return new Bitmap(img);
            }
            
        }
        #endregion
    }

    public class PortalList : List<Portal>
    {
        /// <summary>
        /// application launch constructor
        /// </summary>
        public void LoadAvailablePortals()
        {
            // Clearing first lets the list be reloaded without duplicating portals.
            Clear();

            string portalsFolder = System.IO.Path.Combine(WTIO.WTApplicationRootDirectory, "Portals");
            if (Directory.Exists(portalsFolder))
            {
                foreach (string innerDir in Directory.GetDirectories(portalsFolder))
                {
                    // Folders without Portal.xml are skipped; a folder whose XML or picture can't
                    // be read throws and stops the whole load.
                    if (File.Exists(System.IO.Path.Combine(innerDir, "Portal.xml")))
                    {
                        Portal portal = new Portal(innerDir);
                        Add(portal);
                    }
                }
            }

            LoadAvailableCatalogs(); //Legacy
        }
        //help method for catalogs - Legacy
        private void LoadAvailableCatalogs()
        {
            // Selects rows with a null GroupID and a non-zero OwnerNr; the columns are read by
            // position below.
            var dtCatalogs = WTApplication.WTDP.OpenDataset(@"Select Name1, Name2, Pic, ID From Groups WHERE GroupID IS NULL AND OwnerNr<>0 ;").GetRows();

            foreach (DataRow row in dtCatalogs)
            {
                // Null names become empty strings, while Pic and ID are cast directly, so a null
                // picture or ID throws InvalidCastException.
                Add(new Portal(
                    row.ItemArray[0] is DBNull ? "" : (string)row.ItemArray[0],
                    row.ItemArray[1] is DBNull ? "" : (string)row.ItemArray[1],
                    (byte[])row.ItemArray[2],
                    (int)row.ItemArray[3]));
            }
        }
    }
}
