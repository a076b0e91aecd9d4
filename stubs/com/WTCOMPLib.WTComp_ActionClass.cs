// Stand-in for WTCOMPLib.WTComp_ActionClass, the action object of the WTComp CAD/picture COM
// component. type() chooses the action, set() gives its settings, run(target) carries it out:
//  - run(another action): takes that action's settings as configuration (view, config file);
//  - run(WTCompClass): works on that component's picture;
//  - run(anything else): wtaLicense and wtaBLOBInfo, which need no picture.
// What each action does here (simple managed work, no CAD engine):
//  wtaLicense           checks that owner and key are given (there is no licence scheme to check against)
//  wtaGeneralConfig     stores the settings in the component (display flags, colours, conversion geometry)
//  wtaConfig            the same, when run on a component
//  wtaImageExport       renders the picture to Filename (format by extension, PNG by default) at Width x Height
//  wtaImageStreamExport renders it as JPEG into get("BlobArray")
//  wtaImageImport       takes the picture file Filename as the new BLOB
//  wtaDXFExport         writes a minimal DXF of the picture's outline (bounding rectangle, in mm)
//  wtaDXFImport         reads a DXF (lines, polylines, circles, arcs) and makes a PNG picture of it
//  wtaShapeFilter       cuts the blank margins off the picture
//  wtaBLOBInfo          reports "type" (85 picture, 92 DXF text, 0 unknown), "format", "size", "width", "height"
//  wtaClipboard         action=export puts the BLOB (format "WTComp") and the image on the clipboard; import takes it back
//  wtaTool              runs partlistquery on connection (OleDb), lays the parts' pictures side by side,
//                       and reports "assembling_results" (partsCount), "cutter_part", "namesgiving_part"
// Settings that only the real engine understands (BLOB_ForceConvertMetafile, BLOB_Write_OLD_Picture_Format,
// package_type, toolsquery, driver) are accepted and stored without effect.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WTCOMPLib
{
    public class WTComp_ActionClass : WTComp_Action
    {
        /// <summary>Clipboard format under which the BLOB bytes travel.</summary>
        public const string ClipboardFormat = "WTComp";

        private tagWTCompActionType actionType;
        private bool typed;
        private readonly Dictionary<string, object> settings = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, object> linked = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, object> results = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public virtual void type(tagWTCompActionType actionType)
        {
            this.actionType = actionType;
            typed = true;
            settings.Clear();
            results.Clear();
        }

        public virtual void set(string name, object value)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");
            settings[name] = value;
        }

        /// <summary>A result of the last run, or null when the run gave none of that name.</summary>
        public virtual object get(string name)
        {
            object v;
            return name != null && results.TryGetValue(name, out v) ? v : null;
        }

        public virtual void run(object target)
        {
            if (!typed)
                throw new InvalidOperationException("WTComp_Action: type() must be called before run().");
            if (target == null)
                throw new ArgumentNullException("target");

            var config = target as WTComp_ActionClass;
            if (config != null)
            {
                foreach (var s in config.linked)
                    linked[s.Key] = s.Value;
                foreach (var s in config.settings)
                    linked[s.Key] = s.Value;
                return;
            }

            var comp = target as WTCompClass;
            switch (actionType)
            {
                case tagWTCompActionType.wtaLicense:
                    License();
                    return;
                case tagWTCompActionType.wtaBLOBInfo:
                    BlobInfo(Own("blob") as byte[] ?? (comp != null ? comp.Blob : null));
                    return;
            }
            if (comp == null)
                throw new ArgumentException(string.Format("WTComp_Action {0} must be run on a WTComp object, not on {1}.", actionType, target.GetType().FullName));

            results.Clear();
            switch (actionType)
            {
                case tagWTCompActionType.wtaGeneralConfig:
                case tagWTCompActionType.wtaConfig:
                    comp.Configure(settings);
                    break;
                case tagWTCompActionType.wtaImageExport:
                    ImageExport(comp);
                    break;
                case tagWTCompActionType.wtaImageStreamExport:
                    ImageStreamExport(comp);
                    break;
                case tagWTCompActionType.wtaImageImport:
                    ImageImport(comp);
                    break;
                case tagWTCompActionType.wtaDXFExport:
                    DxfExport(comp);
                    break;
                case tagWTCompActionType.wtaDXFImport:
                    DxfImport(comp);
                    break;
                case tagWTCompActionType.wtaShapeFilter:
                    ShapeFilter(comp);
                    break;
                case tagWTCompActionType.wtaClipboard:
                    ClipboardAction(comp);
                    break;
                case tagWTCompActionType.wtaTool:
                    Tool(comp);
                    break;
                default:
                    throw new NotSupportedException("WTComp_Action type " + actionType + " is not supported by the stand-in.");
            }
        }

        #region settings

        /// <summary>A setting given to this action with set().</summary>
        private object Own(string name)
        {
            object v;
            return settings.TryGetValue(name, out v) && !(v is DBNull) ? v : null;
        }

        /// <summary>A setting given with set(), else one taken from a configuration action.</summary>
        private object Any(string name)
        {
            return Own(name) ?? (linked.ContainsKey(name) && !(linked[name] is DBNull) ? linked[name] : null);
        }

        private string OwnString(string name, bool required)
        {
            object v = Own(name);
            string s = v == null ? null : Convert.ToString(v, CultureInfo.InvariantCulture);
            if (required && string.IsNullOrEmpty(s))
                throw new ArgumentException(string.Format("WTComp_Action {0}: setting \"{1}\" is missing.", actionType, name));
            return s;
        }

        private int OwnInt(string name, int defaultValue)
        {
            object v = Own(name);
            if (v == null)
                return defaultValue;
            if (v is string)
            {
                int i;
                return int.TryParse(((string)v).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
            }
            return Convert.ToInt32(v, CultureInfo.InvariantCulture);
        }

        private static byte[] RequirePicture(WTCompClass comp)
        {
            if (comp.Blob == null)
                throw new InvalidOperationException("The WTComp object holds no picture.");
            return comp.Blob;
        }

        #endregion

        private void License()
        {
            if (string.IsNullOrEmpty(OwnString("owner", false)) || string.IsNullOrEmpty(OwnString("key", false)))
                throw new ArgumentException("WTComp licence: owner and key must be given.");
            results["licensed"] = true;
        }

        private void BlobInfo(byte[] blob)
        {
            results.Clear();
            WTCompBlobKind kind = WTCompPicture.Detect(blob);
            int typeCode = 0;
            if (kind == WTCompBlobKind.Dxf)
                typeCode = WTCompPicture.TypeDxfString;
            else if (kind != WTCompBlobKind.Empty && kind != WTCompBlobKind.Unknown)
                typeCode = WTCompPicture.TypeBitmap;
            results["type"] = typeCode;
            results["format"] = WTCompPicture.FormatName(kind);
            results["size"] = blob == null ? 0 : blob.Length;
            if (typeCode == WTCompPicture.TypeBitmap)
            {
                try
                {
                    using (Image img = WTCompPicture.Decode(blob))
                    {
                        results["width"] = img.Width;
                        results["height"] = img.Height;
                    }
                }
                catch (Exception ex) when (ex is ArgumentException || ex is ExternalException || ex is OutOfMemoryException)
                {
                    results["type"] = 0; // signature of a picture, but it does not decode
                }
            }
        }

        private Bitmap RenderPicture(WTCompClass comp, Color background)
        {
            if (comp.Blob == null) // an empty component (new byte[0], as designers set it) renders blank
                using (var empty = new Bitmap(1, 1)) return WTCompPicture.Render(empty, Math.Max(1, OwnInt("Width", 0)), Math.Max(1, OwnInt("Height", 0)), background);
            using (Image img = WTCompPicture.Decode(RequirePicture(comp)))
                return WTCompPicture.Render(img, OwnInt("Width", 0), OwnInt("Height", 0), background);
        }

        private void ImageExport(WTCompClass comp)
        {
            string fileName = OwnString("Filename", true);
            ImageFormat format = WTCompPicture.FormatForFile(fileName);
            using (Bitmap bmp = RenderPicture(comp, WTCompPicture.HasAlpha(format) ? Color.Transparent : Color.White))
            using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                WTCompPicture.Save(bmp, fs, format, OwnInt("Quality", 90));
        }

        private void ImageStreamExport(WTCompClass comp)
        {
            using (Bitmap bmp = RenderPicture(comp, Color.White))
                results["BlobArray"] = WTCompPicture.Encode(bmp, ImageFormat.Jpeg, OwnInt("Quality", 90));
        }

        private void ImageImport(WTCompClass comp)
        {
            string fileName = OwnString("Filename", true);
            byte[] bytes = File.ReadAllBytes(fileName);
            WTCompBlobKind kind = WTCompPicture.Detect(bytes);
            using (WTCompPicture.Decode(bytes))
            {
                // decodes: it is a picture
            }
            comp.SetPicture(bytes, false, null);
            results["format"] = WTCompPicture.FormatName(kind);
        }

        /// <summary>The picture's outline in mm: the conversion geometry if configured, else its own extent.</summary>
        private static RectangleF Outline(WTCompClass comp)
        {
            float w = comp.ConfigFloat("BLOB_MetafileConversion_Width"), h = comp.ConfigFloat("BLOB_MetafileConversion_Height");
            if (w > 0 && h > 0)
                return new RectangleF(comp.ConfigFloat("BLOB_MetafileConversion_Origin_X"), comp.ConfigFloat("BLOB_MetafileConversion_Origin_Y"), w, h);
            if (comp.DrawingBounds.HasValue)
                return comp.DrawingBounds.Value;
            byte[] blob = RequirePicture(comp);
            if (WTCompPicture.Detect(blob) == WTCompBlobKind.Dxf)
                return WTCompDxf.Parse(WTCompPicture.Latin1.GetString(blob), null, 1f).Bounds;
            using (Image img = WTCompPicture.Decode(blob))
                return new RectangleF(PointF.Empty, WTCompPicture.SizeMm(img));
        }

        private void DxfExport(WTCompClass comp)
        {
            string fileName = OwnString("Filename", true);
            RectangleF outline = Outline(comp);
            WTCompDxf.WriteOutline(fileName, outline, Convert.ToString(Any("view"), CultureInfo.InvariantCulture));
            results["width"] = outline.Width;
            results["height"] = outline.Height;
        }

        private void DxfImport(WTCompClass comp)
        {
            string fileName = OwnString("Filename", true);
            string unit = OwnString("Unit", false) ?? "metric";
            float toMm = unit.StartsWith("inch", StringComparison.OrdinalIgnoreCase) || unit.StartsWith("imperial", StringComparison.OrdinalIgnoreCase) ? 25.4f : 1f;
            WTCompDxf dxf = WTCompDxf.Parse(File.ReadAllText(fileName, WTCompPicture.Latin1), Convert.ToString(Any("view"), CultureInfo.InvariantCulture), toMm);
            using (Bitmap bmp = dxf.Render(0, 0))
                comp.SetPicture(WTCompPicture.Encode(bmp, ImageFormat.Png, 100), true, dxf.Bounds);
            results["entities"] = dxf.PathCount;
        }

        private void ShapeFilter(WTCompClass comp)
        {
            if (comp.Blob == null)
                return;
            using (Image img = WTCompPicture.Decode(comp.Blob))
            using (Bitmap trimmed = WTCompPicture.TrimToContent(img))
            {
                if (trimmed != null)
                    comp.SetPicture(WTCompPicture.Encode(trimmed, ImageFormat.Png, 100), comp.BuiltFromDrawing, comp.DrawingBounds);
            }
        }

        private void ClipboardAction(WTCompClass comp)
        {
            string action = OwnString("action", true);
            if (string.Equals(action, "export", StringComparison.OrdinalIgnoreCase))
            {
                byte[] blob = RequirePicture(comp);
                var data = new DataObject();
                data.SetData(ClipboardFormat, false, blob);
                try
                {
                    using (Image img = WTCompPicture.Decode(blob))
                        data.SetData(DataFormats.Bitmap, true, new Bitmap(img));
                }
                catch (Exception ex) when (ex is ArgumentException || ex is ExternalException || ex is InvalidDataException)
                {
                    // the BLOB alone goes on the clipboard
                }
                Clipboard.SetDataObject(data, true);
            }
            else if (string.Equals(action, "import", StringComparison.OrdinalIgnoreCase))
            {
                IDataObject data = Clipboard.GetDataObject();
                byte[] bytes = null;
                if (data != null && data.GetDataPresent(ClipboardFormat))
                {
                    object o = data.GetData(ClipboardFormat);
                    bytes = o as byte[] ?? (o is MemoryStream ? ((MemoryStream)o).ToArray() : null);
                }
                if (bytes == null && Clipboard.ContainsImage())
                {
                    using (Image img = Clipboard.GetImage())
                        bytes = WTCompPicture.Encode(img, ImageFormat.Png, 100);
                }
                if (bytes == null)
                    throw new InvalidOperationException("The clipboard holds no picture.");
                comp.SetPicture(bytes, false, null);
            }
            else
                throw new ArgumentException("WTComp clipboard action must be \"export\" or \"import\", not \"" + action + "\".");
        }

        #region wtaTool

        private static readonly string[] PictureColumns = { "PicDraft1", "PartShape", "PicDraft2" };

        private void Tool(WTCompClass comp)
        {
            string connection = OwnString("connection", true);
            string query = OwnString("partlistquery", true);
            var rows = new List<Dictionary<string, object>>();
            using (DbConnection con = new System.Data.OleDb.OleDbConnection(connection))
            {
                con.Open();
                using (DbCommand cmd = con.CreateCommand())
                {
                    cmd.CommandText = query;
                    using (DbDataReader reader = cmd.ExecuteReader())
                        while (reader.Read())
                        {
                            var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                            for (int i = 0; i < reader.FieldCount; i++)
                                if (!row.ContainsKey(reader.GetName(i)))
                                    row[reader.GetName(i)] = reader.GetValue(i);
                            rows.Add(row);
                        }
                }
            }

            var pictures = new List<Bitmap>();
            try
            {
                foreach (var row in rows)
                {
                    byte[] pic = null;
                    foreach (string column in PictureColumns)
                    {
                        object v;
                        if (row.TryGetValue(column, out v) && v is byte[] && ((byte[])v).Length > 0)
                        {
                            pic = (byte[])v;
                            break;
                        }
                    }
                    if (pic == null)
                        continue;
                    double lengthMm = Number(row, "Size1Z");
                    using (Image img = WTCompPicture.Decode(pic))
                        pictures.Add(WTCompPicture.Render(img, lengthMm > 0 ? (int)Math.Round(lengthMm * WTCompPicture.PixelsPerMm) : 0, 0, Color.Transparent));
                }
                if (pictures.Count > 0)
                {
                    int width = 0, height = 0;
                    foreach (Bitmap p in pictures)
                    {
                        width += p.Width;
                        height = Math.Max(height, p.Height);
                    }
                    using (var tool = new Bitmap(width, height, PixelFormat.Format32bppArgb))
                    {
                        using (Graphics g = Graphics.FromImage(tool))
                        {
                            g.Clear(Color.White);
                            int x = 0;
                            foreach (Bitmap p in pictures)
                            {
                                g.DrawImage(p, x, (height - p.Height) / 2, p.Width, p.Height);
                                x += p.Width;
                            }
                        }
                        if (Math.Abs(Number(settings, "axis_angle") - 180) < 0.5)
                            tool.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        comp.SetPicture(WTCompPicture.Encode(tool, ImageFormat.Png, 100), true, null);
                    }
                }
            }
            finally
            {
                foreach (Bitmap p in pictures)
                    p.Dispose();
            }

            results["assembling_results"] = new WTComp_CollectionClass(new[]
            {
                new KeyValuePair<string, object>("partsCount", rows.Count),
                new KeyValuePair<string, object>("picturesCount", pictures.Count),
            });
            results["cutter_part"] = new WTComp_CollectionClass(rows.Find(r => Number(r, "Cutter") != 0) ?? new Dictionary<string, object>());
            results["namesgiving_part"] = new WTComp_CollectionClass(rows.Find(r => Number(r, "NameGiving") != 0) ?? new Dictionary<string, object>());
        }

        private static double Number(IDictionary<string, object> row, string column)
        {
            object v;
            if (!row.TryGetValue(column, out v) || v == null || v is DBNull)
                return 0;
            if (v is string)
            {
                double d;
                return double.TryParse((string)v, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
            }
            try
            {
                return Convert.ToDouble(v, CultureInfo.InvariantCulture);
            }
            catch (InvalidCastException)
            {
                return 0;
            }
        }

        #endregion
    }
}
