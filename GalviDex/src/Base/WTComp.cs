using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using GalviDex.Base;
using GalviDex.Base.UI.Components;
using WTCOMPLib;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// Contains extern classes for component functionality.
/// </summary>
namespace GalviDex.Base
{
    /// <summary>
    /// Class for convenient WTComp object handling.
    /// </summary>
    public class WTComp
    {
        /// <summary>
        /// Default warning size of an WTComp stream.
        /// </summary>
        public const int WTOLEWarningSize = 256000;

        /// <summary>
        /// Default limit size of an WTComp stream.
        /// </summary>
        public const int WTOLELimitSize = 512000;

        /// <summary>
        /// File name of the WTComp configuration file.
        /// </summary>
        public const string XMLConfigFileName = "WTComp.xml";

        private readonly WTComp_Action wtc_license;

        private readonly WTCOMPLib.WTComp wtc;

        /// <summary>
        /// Sets or gets the internal value of this instance
        /// </summary>
        public object value
        {
            get { return this.wtc.value; }
            set { this.wtc.value = value; }
        }

        /// <summary>
        /// Sets the wtcomp.xmll config to GroupPics
        /// </summary>
        public void setConfigForGroupPics()
        {
            set_config_by_view(this.wtc, WTCompViewType.GroupPic, null);
        }

        /// <summary>
        /// Sets the wtcomp.xmll config to Bitmaps
        /// </summary>
        public void setConfigForBitmaps()
        {
            set_config_by_view(this.wtc, WTCompViewType.Bitmap, null);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~WTComp()
        {
            if (this.wtc_license != null)
                Marshal.ReleaseComObject(wtc_license);
            if (this.wtc != null)
                Marshal.ReleaseComObject(wtc);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public WTComp()
        {
            // instantiate WTComp system and perform licensing
            try
            {
                wtc_license = new WTComp_ActionClass();
                this.wtc_license.type(tagWTCompActionType.wtaLicense);
                this.wtc_license.set("owner", "LICENSE_OWNER"); // owner of license
                this.wtc_license.set("key", "LICENSE_KEY"); // license number
                object param = new object();
                this.wtc_license.run(param);

                wtc = new WTCompClass();
            }
            catch (Exception ex)
            {
                throw new WTCompException("Error while instantiating WTComp object", ex);
            }
        }

        /// <summary>
        /// Sets binary part program data from a binary array.
        /// </summary>
        /// <param name="data">Required, part program as byte array.</param>
        /// <exception cref="GalviDex.Base.WTCompException">Thrown when a processing error occurs.</exception>
        public void set_bin_data(byte[] data)
        {
            try
            {
                this.wtc.putBLOB(data);
            }
            catch (Exception ex)
            {
                throw new WTCompException("Error while filling WTComp buffer", ex);
            }
        }

        /// <summary>
        /// Writes the part program image as png into a file.
        /// </summary>
        /// <param name="filename">Required,file path and name to save png file</param>
        /// <param name="width">Required,Width of png file in pixel</param>
        /// <param name="height">Required.Height of png file in pixel</param>
        /// <param name="quality">Required,Quality of png file in percent</param>
        /// <exception cref="GalviDex.Base.WTCompException">Thrown when a processing error occurs.</exception>
        public void write_png(String filename, int width, int height, int quality)
        {
            WTComp_Action wtc_action = null;
            try
            {
                //First use forceConvert = false
                wtc_action = new WTComp_ActionClass();
                wtc_action.type(tagWTCompActionType.wtaGeneralConfig);
                wtc_action.set("BLOB_ForceConvertMetafile", false);
                wtc_action.run(this.wtc);

                wtc_action.type(tagWTCompActionType.wtaImageExport);
                wtc_action.set("Filename", filename);
                wtc_action.set("Width", width.ToString());
                wtc_action.set("Height", height.ToString());
                wtc_action.set("Quality", quality.ToString());

                wtc_action.run(this.wtc);
            }
            catch (Exception ex)
            {
                throw new WTCompException("Error while writing png from WTComp object", ex);
            }
            finally
            {
                Marshal.ReleaseComObject(wtc_action);
            }
        }

        /// <summary>
        /// Sets config depending on view type.
        /// </summary>
        /// <param name="view">View type of interest (e.g. DXF1, DXF2, Picshape...)</param>
        /// <param name="metafileGeometry">Metafile attribute for x,y, width and height</param>
        public void set_config_by_view(WTCompViewType view, IMetafileGeometry metafileGeometry)
        {
            set_config_by_view(this.wtc, view, metafileGeometry);
        }

        /// <summary>
        /// Sets config depending on view type of given "wtcomp object"
        /// </summary>
        /// <param name="wtc">WTComp object to set config for</param>
        /// <param name="view">View type of interest (e.g. DXF1, DXF2, Picshape...)</param>
        public static void set_config_by_view(WTCOMPLib.WTComp wtc, WTCompViewType view, IMetafileGeometry metafileGeometry)
        {
            WTComp_ActionClass wtc_action = null;
            try
            {
                wtc_action = new WTComp_ActionClass();
                wtc_action.type(tagWTCompActionType.wtaGeneralConfig);

                switch (view)
                {
                    case WTCompViewType.Bitmap:
                        wtc_action.set("ActiveXDisplay_Flags", 5);
                        wtc_action.set("BLOB_ForceConvertMetafile", false);
                        break;

                    case WTCompViewType.DXF1:
                    case WTCompViewType.DXF2:
                    case WTCompViewType.PartShape:
                        wtc_action.set("BLOB_MetafileConversion_Default_View", (int)view);
                        if (metafileGeometry != null && metafileGeometry.OriginX > 0.0)
                        {
                            wtc_action.set("BLOB_MetafileConversion_Origin_X", metafileGeometry.OriginX);
                            wtc_action.set("BLOB_MetafileConversion_Origin_Y", metafileGeometry.OriginY);
                            wtc_action.set("BLOB_MetafileConversion_Width", metafileGeometry.Width);
                            wtc_action.set("BLOB_MetafileConversion_Height", metafileGeometry.Height);
                        }
                        break;
                    case WTCompViewType.GroupPic:
                        wtc_action.set("ActiveXDisplay_Flags", 6);
                        wtc_action.set("BLOB_ForceConvertMetafile", false);
                        break;
                }

                wtc_action.run(wtc);
            }
            finally
            {
                Marshal.ReleaseComObject(wtc_action);
            }
        }

        /// <summary>
        /// Writes the part program as dxf partshape into a file.
        /// </summary>
        /// <param name="filename">Required, full path to destination file.</param>
        /// <param name="xmlLocation">Location of the WTComp config file.</param>
        public void write_partshape_dxf(string filename, string xmlLocation)
        {
            WTComp_ActionClass action = null;
            WTComp_ActionClass config = null;
            try
            {
                this.set_config_by_view(WTCompViewType.PartShape, null);

                action = new WTComp_ActionClass();
                action.type(tagWTCompActionType.wtaDXFExport);
                action.set("Filename", filename);
                config = new WTComp_ActionClass();
                config.type(tagWTCompActionType.wtaConfig);
                config.set("Filename", xmlLocation);
                config.set("view", "PartShape");

                action.run(config);

                action.run(this.wtc);
            }
            finally
            {
                Marshal.ReleaseComObject(action);
                Marshal.ReleaseComObject(config);
            }
        }

        /// <summary>
        /// Writes the part program as dxf into a file.
        /// </summary>
        /// <param name="filename">Required, full path to destination file.</param>
        /// <param name="xmlLocation">Location of the WTComp config file.</param>
        public void write_dxf(string filename, string xmlLocation, IMetafileGeometry metaFileGeometry)
        {
            WTComp_ActionClass action = null;
            WTComp_ActionClass config = null;
            try
            {
                this.set_config_by_view(WTCompViewType.DXF1, metaFileGeometry);

                action = new WTComp_ActionClass();
                action.type(tagWTCompActionType.wtaDXFExport);
                action.set("Filename", filename);
                config = new WTComp_ActionClass();
                config.type(tagWTCompActionType.wtaConfig);
                config.set("Filename", xmlLocation);
                config.set("view", "PicDraft1");

                action.run(config);

                action.run(this.wtc);
            }
            finally
            {
                Marshal.ReleaseComObject(action);
                Marshal.ReleaseComObject(config);
            }
        }

        /// <summary>
        /// Write tool drawing into dxf file
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="xmlLocation"></param>
        public void write_tool_dxf(string filename, string xmlLocation)
        {
            WTComp_ActionClass action = null;
            WTComp_ActionClass config = null;
            try
            {
                action = new WTComp_ActionClass();
                action.type(tagWTCompActionType.wtaDXFExport);
                action.set("Filename", filename);
                config = new WTComp_ActionClass();
                config.type(tagWTCompActionType.wtaConfig);
                config.set("Filename", xmlLocation);
                config.set("view", "Tool");

                action.run(config);

                action.run(this.wtc);
            }
            finally
            {
                Marshal.ReleaseComObject(action);
                Marshal.ReleaseComObject(config);
            }
        }

        /// <summary>
        /// Reads a dxf file into the current part program.
        /// </summary>
        /// <param name="filename">Required, DXF fie path.</param>
        /// <param name="viewName">Required, View name of DXF block to be imported</param>
        /// <param name="xmlLocation">Location of "wtcomp.xml"</param>        
        /// <exception cref="GalviDex.Base.WTCompException">Thrown when a processing error occurs.</exception>
        public object read_dxf(string filename, DXFViewConfig viewName, string xmlLocation)
        {
            return this.read_dxf(filename, viewName.ToString(), xmlLocation);
        }

        /// <summary>
        /// Reads a dxf file into the current part program.
        /// </summary>
        /// <param name="filename">Required, DXF fie path.</param>
        /// <param name="viewName">Required, View name of DXF block to be imported</param>
        /// <param name="xmlLocation">Location of "wtcomp.xml"</param>        
        /// <exception cref="GalviDex.Base.WTCompException">Thrown when a processing error occurs.</exception>
        public object read_dxf(String filename, String viewName, String xmlLocation)
        {
            object result = null;
            WTComp_Action dxfImport = null;
            WTComp_Action config = null;
            WTComp_Action shapeFilter = null;
            try
            {
                dxfImport = new WTComp_ActionClass();
                dxfImport.type(tagWTCompActionType.wtaDXFImport);
                dxfImport.set("Filename", filename);
                dxfImport.set("Unit", "metric");

                config = new WTComp_ActionClass();
                config.type(tagWTCompActionType.wtaConfig);
                config.set("Filename", xmlLocation);
                config.set("view", viewName);
                dxfImport.run(config);

                dxfImport.run(this.wtc);

                shapeFilter = new WTComp_ActionClass();
                shapeFilter.type(tagWTCompActionType.wtaShapeFilter);
                shapeFilter.run(config);
                shapeFilter.run(this.wtc);

                result = this.wtc.value;
            }

            catch (Exception ex)
            {
                throw new WTCompException("Error while reading dxf to WTComp object", ex);
            }
            finally
            {
                Marshal.ReleaseComObject(dxfImport);
                Marshal.ReleaseComObject(config);
                Marshal.ReleaseComObject(shapeFilter);
            }

            return result;
        }

        /// <summary>
        /// Reads a picture file (JPEG or BMP) using WTComp.
        /// </summary>
        /// <param name="filename">Required, full path to picture file.</param>
        /// <exception cref="GalviDex.Base.WTCompException">Thrown when a processing error occurs.</exception>
        public byte[] read_picture(string filename)
        {
            byte[] picture = null;
            WTComp_Action wtOLEAction = null;
            try
            {
                wtOLEAction = new WTComp_ActionClass();
                wtOLEAction.type(tagWTCompActionType.wtaImageImport);
                wtOLEAction.set("Filename", filename);
                wtOLEAction.run(this.wtc);
                picture = (byte[])this.wtc.value;
            }
            catch (Exception ex)
            {
                throw new WTCompException("Error while reading picture to WTComp object", ex);
            }
            finally
            {
                Marshal.ReleaseComObject(wtOLEAction);
            }

            return picture;
        }

        /// <summary>
        /// Reads a picture file (JPEG or BMP) using WTComp.
        /// </summary>
        /// <param name="filename">Required, full path to picture file.</param>
        /// <exception cref="GalviDex.Base.WTCompException">Thrown when a processing error occurs.</exception>
        public void read_tool_picture(string filename)
        {
            WTComp_Action wtOLEAction = null;
            try
            {
                wtOLEAction = new WTComp_ActionClass();
                wtOLEAction.type(tagWTCompActionType.wtaGeneralConfig);
                wtOLEAction.set("BLOB_ForceConvertMetafile", false);
                wtOLEAction.run(this.wtc);
                wtOLEAction.type(tagWTCompActionType.wtaImageImport);
                wtOLEAction.set("Filename", filename);
                wtOLEAction.run(this.wtc);
            }
            catch (Exception ex)
            {
                throw new WTCompException("Error while reading picture to WTComp object", ex);
            }
            finally
            {
                Marshal.ReleaseComObject(wtOLEAction);
            }
        }

        /// <summary>
        /// Writes currently represented part program as JPEG image into a byte array.
        /// </summary>
        /// <param name="width">Required, image width in pixel</param>
        /// <param name="height">Required, image height in pixel.</param>
        /// <param name="quality">Required, image quality in percent</param>
        /// <returns>a byte array of jpg image</returns>
        /// <exception cref="GalviDex.Base.WTCompException">Thrown when a processing error occurs.</exception>
        public byte[] get_jpeg(int width, int height, int quality)
        {
            byte[] jpegPicture = null;
            WTComp_Action wtOLEAction = null;
            try
            {
                wtOLEAction = new WTComp_ActionClass();
                wtOLEAction.type(tagWTCompActionType.wtaImageStreamExport);
                wtOLEAction.set("Width", width.ToString());
                wtOLEAction.set("Height", height.ToString());
                wtOLEAction.set("Quality", quality.ToString());
                wtOLEAction.run(this.wtc);
                jpegPicture = (byte[])wtOLEAction.get("BlobArray");
            }
            catch (Exception ex)
            {
                throw new WTCompException("Error while getting jpg from WTComp object", ex);
            }
            finally
            {
                Marshal.ReleaseComObject(wtOLEAction);
            }

            return jpegPicture;
        }

        /// <summary>
        /// Writes given picture into file system
        /// </summary>
        /// <param name="picture">Required, picture as byte array.</param>
        /// <param name="filePathName">Required, full path to destination file.</param>
        /// <exception cref="GalviDex.Base.WTCompException">Thrown when a processing error occurs.</exception>
        public void exportPicture(byte[] picture, string filePathName)
        {
            try
            {
                using (FileStream stream = new FileStream(filePathName, FileMode.Create, FileAccess.Write))
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(picture);
                    writer.Close();
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                throw new WTCompException("Error while exporting a picture from WTComp object", ex);
            }
        }

        /// <summary>
        /// Gets current part program as png.
        /// </summary>
        /// <param name="width">Required, </param>
        /// <param name="height">Required</param>
        /// <param name="quality">Required</param>
        /// <returns>Binary png</returns>
        public byte[] get_png(int width, int height, int quality)
        {
            string filename = null;
            try
            {
                filename = Path.GetTempFileName();
                File.Delete(filename);
                filename = filename + ".png";
                write_png(filename, width, height, quality);

                byte[] result = new byte[0];
                FileStream fs = File.Open(filename, FileMode.Open, FileAccess.Read);
                result = new byte[fs.Length];
                fs.Read(result, 0, (int)fs.Length);
                fs.Close();

                return result;
            }
            catch (Exception ex)
            {
                throw new WTCompException("Error while writing png from WTComp object", ex);
            }
            finally
            {
                if (filename != null)
                {
                    File.Delete(filename);
                }
            }
        }

        /// <summary>
        /// Gets the binary data type of requested LanriNor generated blob. The function uses WTComp's "blob property inspector" (wtaBLOBInfo action type). 
        /// </summary>
        /// <param name="wtcomp_bytes">Required, A WTComp object in byte array format.</param>
        /// <returns>Each WTComp object is of a distinctive type - then returning just this type. According to LanriNor's data schema the integer can be: 
        /// sReportBuild = 80,sBitmap = 85,sDXFString = 92,sPartListQuery = 150,sToolQuery = 151,sPartMarkQuery = 152,
        /// sPunchParameter = 130,sLaserParamsLong = 131,sLaserParamsShort = 132,sMachineName = 140,sSoftwareCode = 142,
        /// sPunchParameterFromGender = 133,sGenderData = 134</returns>
        public object GetWTCompType(byte[] wtcomp_bytes)
        {
            WTComp_Action wtOLEAction = null;
            try
            {
                wtOLEAction = new WTComp_ActionClass();
                wtOLEAction.type(tagWTCompActionType.wtaBLOBInfo);
                wtOLEAction.set("blob", wtcomp_bytes);
                wtOLEAction.run(new object());
                return wtOLEAction.get("type");
            }
            catch (Exception ex)
            {
                throw new WTCompException("Error while executing GetType()", ex);
            }
            finally
            {
                Marshal.ReleaseComObject(wtOLEAction);
            }
        }

        /// <summary>
        /// Copy to clipboard with WTComp format
        /// </summary>
        /// <param name="wtcomp_bytes">WTComp byte array</param>
        public void CopyToClipboard(byte[] wtcomp_bytes)
        {
            WTComp_Action wtOLEAction = null;
            try
            {
                this.set_bin_data(wtcomp_bytes);
                wtOLEAction = new WTComp_ActionClass();
                wtOLEAction.type(tagWTCompActionType.wtaClipboard);
                wtOLEAction.set("package_type", "wtcomp_compressed");
                wtOLEAction.set("action", "export");
                wtOLEAction.run(this.wtc);
            }
            catch (Exception ex)
            {
                throw new WTCompException("Error while executing CopyToClipboard(WTComp)", ex);
            }
            finally
            {
                Marshal.ReleaseComObject(wtOLEAction);
            }
        }

        /// <summary>
        /// Gets the WTComp object form the clipboard
        /// </summary>
        /// <returns>WTComp object</returns>
        public byte[] PasteFromClipboard()
        {
            WTComp_Action wtOLEAction = null;
            try
            {
                wtOLEAction = new WTComp_ActionClass();
                wtOLEAction.type(tagWTCompActionType.wtaGeneralConfig);
                wtOLEAction.set("BLOB_Write_OLD_Picture_Format", true);
                wtOLEAction.run(this.wtc);

                wtOLEAction.type(tagWTCompActionType.wtaClipboard);
                wtOLEAction.set("action", "import");
                wtOLEAction.run(this.wtc);

                return (byte[])this.wtc.value;

            }
            catch (Exception ex)
            {
                throw new WTCompException("Error while executing PasteFromClipboard()", ex);
            }
            finally
            {
                Marshal.ReleaseComObject(wtOLEAction);
            }
        }

        /// <summary>
        /// Gets part pictures (cutter and namesgiving views) from query results of an TopSolidCam DataProvider; Any
        /// PartPicture record has to support this WTComp functiuon
        /// </summary>
        /// <param name="wtdp"></param>
        /// <param name="originL"></param>
        /// <param name="toolNr"></param>
        /// <param name="xmlLocation"></param>
        /// <param name="valueCollections"></param>
        /// <returns></returns>
        public byte[] partPicsBuild(WTDataProvider wtdp, bool originL, long toolNr, string xmlLocation,
            out WTComp.WTCompDictionary[] valueCollections)
        {
            WTComp_Action wtOLEAction = null;
            WTComp_Action config = null;
            try
            {
                string oleConnection;
                if (wtdp is WTOleDbDataProvider)
                    oleConnection = wtdp.ConnectionString;
                else
                    oleConnection = wtdp.ConnectionStringFromLinkSource;

                string partListQuery = wtdp.GetQuery.S_PartListQuery(toolNr);

                wtOLEAction = new WTComp_ActionClass();
                config = new WTComp_ActionClass();
                config.type(tagWTCompActionType.wtaConfig);
                config.set("filename", xmlLocation);
                wtOLEAction.type(tagWTCompActionType.wtaTool);
                wtOLEAction.set("driver", "ADO");
                wtOLEAction.set("connection", oleConnection);
                wtOLEAction.set("toolsquery", "aString");

                if (originL)
                {
                    wtOLEAction.set("axis_angle", 180);
                }

                wtOLEAction.set("partlistquery", partListQuery);
                wtOLEAction.run(config);
                wtOLEAction.run(this.wtc);

                WTCompDictionary values = new WTCompDictionary(wtOLEAction.get("assembling_results"));
                if (values.GetSingle("partsCount") > 0)
                {
                    valueCollections = new WTCompDictionary[3];
                    valueCollections[0] = new WTCompDictionary(wtOLEAction.get("cutter_part"));
                    valueCollections[1] = new WTCompDictionary(wtOLEAction.get("namesgiving_part"));
                    valueCollections[2] = values;
                }
                else
                {
                    valueCollections = null; // no parts
                }

                return (byte[])this.wtc.value;

            }
            catch (Exception ex)
            {
                throw new WTCompException("Error while executing partPicsBuild()", ex);
            }
            finally
            {
                Marshal.ReleaseComObject(wtOLEAction);
                Marshal.ReleaseComObject(config);
            }
        }

        /// <summary>
        /// Converts BLOB Fields of a defined DataTable to a defined format.
        /// </summary>
        /// <param name="dTable">Required, The DataTable with data to convert.</param>
        /// <param name="wtCompFields">Required, The list of BlobFieldDescription to identify fields to be converted.</param>
        /// <param name="outputFormat">Required, The target format to convert data into.</param>
        /// <param name="progressIndicator">Required, An instance to manage the progress bar</param>
        /// <exception cref="GalviDex.Base.WTCompException">Thrown when a processing error occurs.</exception>
        public static void WTCompConvert(DataTable dTable, List<BlobFieldDescription> wtCompFields, WTCompOutputFormat outputFormat, IProgressIndicator progressIndicator)
        {
            Exception wtCompException = null;
            if (wtCompFields.Count == 0)
            {
                return;
            }

            WTComp wtComp = new WTComp();

            if (dTable.Rows.Count > 0)
            {
                progressIndicator.Show();
                progressIndicator.Init(1, dTable.Rows.Count, 1, 1);

                foreach (DataRow r in dTable.Rows)
                {
                    foreach (BlobFieldDescription BlobField in wtCompFields)
                    {
                        if (r[BlobField.Name] != DBNull.Value)
                        {
                            try
                            {
                                wtComp.set_bin_data((byte[])r[BlobField.Name]);
                                switch (outputFormat)
                                {
                                    case WTCompOutputFormat.Jpg:
                                        r[BlobField.Name] = wtComp.get_jpeg(BlobField.Width, BlobField.Height, 100);
                                        break;
                                    case WTCompOutputFormat.Png:
                                        r[BlobField.Name] = wtComp.get_png(BlobField.Width, BlobField.Height, 100);
                                        break;
                                }
                            }
                            catch (Exception ex)
                            {
                                wtCompException = ex;
                            }
                        }
                    }
                    progressIndicator.PerformStep(1);
                }
                progressIndicator.Hide();
            }
            if (wtCompException != null)
            {
                throw wtCompException;
            }
        }

        /// <summary>
        /// Converts WTComp byte array to a defined format.
        /// </summary>
        /// <param name="WTComp_object">Required, The WTComp byte array to be converted.</param>
        /// <param name="outputFormat">Required, The target format to convert data into.</param>
        /// <exception cref="GalviDex.Base.WTCompException">Thrown when a processing error occurs.</exception>
        /// <returns>Returns a byte array converted in the desired format</returns>
        public static byte[] WTCompConvert(byte[] WTComp_object, WTCompOutputFormat outputFormat)
        {
            byte[] returnArr = new byte[0];
            WTComp wtComp = new WTComp();
            try
            {
                wtComp.set_bin_data(WTComp_object);

                switch (outputFormat)
                {
                    case WTCompOutputFormat.Jpg:
                        returnArr = wtComp.get_jpeg(0, 0, 100);
                        break;
                    case WTCompOutputFormat.Png:
                        returnArr = wtComp.get_png(91, 69, 100);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return returnArr;
        }


        /// <summary>
        /// Class to get a std. dictionary provided by the "wtaConfig" action 
        /// </summary>
        public class WTCompDictionary
        {
            private readonly WTCOMPLib.WTComp_Collection collection;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="coll"></param>
            public WTCompDictionary(object coll)
            {
                this.collection = (WTComp_Collection)coll;
            }

            /// <summary>
            /// Method for comfortable reading of configuration values; returns values as single
            /// </summary>
            /// <param name="name">Required, the name of the config value</param>
            /// <returns>The value as single</returns>
            public float GetSingle(string name)
            {
                return Convert.ToSingle(GetValue(name, 0));
            }

            /// <summary>
            /// Method for comfortable reading of configuration values; returns values as Nullable single
            /// </summary>
            /// <param name="name">Required, the name of the config value</param>
            /// <returns>The value as single</returns>
            public Nullable<float> GetNullableSingle(string name)
            {
                object value = GetValue(name, null);
                if (value == null)
                    return null;
                return Convert.ToSingle(value);
            }

            /// <summary>
            /// Method for comfortable reading of configuration values; returns values as short
            /// </summary>
            /// <param name="name">Required, the name of the config value</param>
            /// <returns>The value as short</returns>
            public short GetShort(string name)
            {
                return Convert.ToInt16(GetValue(name, 0));
            }

            /// <summary>
            /// Method for comfortable reading of configuration values; returns values as Nullable int
            /// </summary>
            /// <param name="name">Required, the name of the config value</param>
            /// <returns>The value as Nullable int</returns>
            public Nullable<int> GetNullableInt(string name)
            {
                object value = GetValue(name, null);
                if (value == null)
                    return null;
                return Convert.ToInt32(value);
            }

            /// <summary>
            /// Method for comfortable reading of configuration values; returns values as bool
            /// </summary>
            /// <param name="name">Required, the name of the config value</param>
            /// <returns>The value as bool</returns>
            public bool GetBool(string name)
            {
                return Convert.ToBoolean(GetValue(name, false));
            }

            /// <summary>
            /// Method for comfortable reading of configuration values
            /// </summary>
            /// <param name="name">Required, the name of the config value</param>
            /// <returns></returns>
            public String GetString(string name)
            {
                object value = GetValue(name, null);
                if (value == null)
                    return null;
                return value.ToString();
            }

            /// <summary>
            /// Method for comfortable reading of configuration values
            /// </summary>
            /// <param name="name">Required, the name of the config value</param>
            /// <param name="defValue">Required, the default value to return if value is not existing in collection</param>
            /// <returns></returns>
            protected object GetValue(string name, object defValue)
            {
                try
                {
                    if (this.collection[name] == System.Convert.DBNull)
                        return defValue;
                    return this.collection[name];
                }
                catch (Exception)
                {
                    throw new WTException(string.Format("Value \"{0}\" not found in WTComp_Collection", name));
                }
            }

            /// <summary>
            /// Returns the count elements
            /// </summary>
            public int Count
            {
                get { return this.collection.Count; }
            }

            /// <summary>
            /// Destructor
            /// </summary>
            ~WTCompDictionary()
            {
                Marshal.ReleaseComObject(this.collection);
            }
        }

        /// <summary>
        /// Checks if actual TSC drawing is there or Tool Info Image
        /// </summary>
        public bool isDrawing
        {
            get { return wtc.isDrawing(); }
        }
    }
}
