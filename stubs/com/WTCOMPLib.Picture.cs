// Stand-in helper for WTCOMPLib (the WTComp CAD/picture COM component): how the managed stand-in
// reads a BLOB. A BLOB is taken to be the bytes of a picture file (PNG, JPEG, BMP, GIF, TIFF, EMF,
// WMF), possibly inside an Access "OLE object" wrapper, or DXF text. Decoding and rendering use
// System.Drawing; DXF is read and written by the small WTCompDxf below (no CAD engine).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;

namespace WTCOMPLib
{
    internal enum WTCompBlobKind
    {
        Empty,
        Png,
        Jpeg,
        Bmp,
        Gif,
        Tiff,
        Emf,
        Wmf,
        Dxf,
        Unknown,
    }

    internal static class WTCompPicture
    {
        /// <summary>Blob type codes of GalviDex's data schema (see GalviDex.Base.WTComp.GetWTCompType).</summary>
        public const int TypeBitmap = 85;
        public const int TypeDxfString = 92;

        /// <summary>Resolution used when a drawing (DXF) is turned into pixels.</summary>
        public const float PixelsPerMm = 4f;

        private const int MaxSide = 4096;

        public static WTCompBlobKind Detect(byte[] b, out int offset)
        {
            offset = 0;
            if (b == null || b.Length == 0)
                return WTCompBlobKind.Empty;
            WTCompBlobKind kind = DetectAt(b, 0);
            if (kind != WTCompBlobKind.Unknown)
                return kind;
            if (IsDxfText(b))
                return WTCompBlobKind.Dxf;
            // Access OLE object wrapper (starts 0x15 0x1C): the picture file follows its headers.
            if (b.Length > 4 && b[0] == 0x15 && b[1] == 0x1C)
            {
                int end = Math.Min(b.Length - 4, 4096);
                for (int i = 2; i < end; i++)
                {
                    kind = DetectAt(b, i);
                    if (kind != WTCompBlobKind.Unknown)
                    {
                        offset = i;
                        return kind;
                    }
                }
            }
            return WTCompBlobKind.Unknown;
        }

        public static WTCompBlobKind Detect(byte[] b)
        {
            int offset;
            return Detect(b, out offset);
        }

        private static bool At(byte[] b, int i, params byte[] sig)
        {
            if (i + sig.Length > b.Length)
                return false;
            for (int k = 0; k < sig.Length; k++)
                if (b[i + k] != sig[k])
                    return false;
            return true;
        }

        private static WTCompBlobKind DetectAt(byte[] b, int i)
        {
            if (At(b, i, 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A)) return WTCompBlobKind.Png;
            if (At(b, i, 0xFF, 0xD8, 0xFF)) return WTCompBlobKind.Jpeg;
            if (At(b, i, 0x47, 0x49, 0x46, 0x38)) return WTCompBlobKind.Gif;
            if (At(b, i, 0x49, 0x49, 0x2A, 0x00) || At(b, i, 0x4D, 0x4D, 0x00, 0x2A)) return WTCompBlobKind.Tiff;
            if (At(b, i, 0x01, 0x00, 0x00, 0x00) && At(b, i + 40, 0x20, 0x45, 0x4D, 0x46)) return WTCompBlobKind.Emf;
            if (At(b, i, 0xD7, 0xCD, 0xC6, 0x9A)) return WTCompBlobKind.Wmf;
            if ((At(b, i, 0x01, 0x00, 0x09, 0x00, 0x00, 0x03) || At(b, i, 0x02, 0x00, 0x09, 0x00, 0x00, 0x03))) return WTCompBlobKind.Wmf;
            // "BM", a file size that fits, and zero reserved words.
            if (At(b, i, 0x42, 0x4D) && i + 14 <= b.Length)
            {
                int size = BitConverter.ToInt32(b, i + 2);
                if (size > 26 && size <= b.Length - i && BitConverter.ToInt32(b, i + 6) == 0)
                    return WTCompBlobKind.Bmp;
            }
            return WTCompBlobKind.Unknown;
        }

        private static bool IsDxfText(byte[] b)
        {
            string head = Encoding.ASCII.GetString(b, 0, Math.Min(b.Length, 256)).TrimStart();
            if (head.StartsWith("999"))
                return true;
            if (!head.StartsWith("0"))
                return false;
            string rest = head.Substring(1).TrimStart();
            return rest.StartsWith("SECTION", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsVector(WTCompBlobKind kind)
        {
            return kind == WTCompBlobKind.Emf || kind == WTCompBlobKind.Wmf || kind == WTCompBlobKind.Dxf;
        }

        public static string FormatName(WTCompBlobKind kind)
        {
            return kind.ToString().ToLowerInvariant();
        }

        /// <summary>Decodes the picture a BLOB holds. Throws when the BLOB is empty or not a picture.</summary>
        public static Image Decode(byte[] blob)
        {
            int offset;
            switch (Detect(blob, out offset))
            {
                case WTCompBlobKind.Empty:
                    throw new InvalidOperationException("The WTComp object holds no picture.");
                case WTCompBlobKind.Unknown:
                    throw new InvalidDataException("The BLOB is not a picture the WTComp stand-in can read (PNG, JPEG, BMP, GIF, TIFF, EMF, WMF or DXF text).");
                case WTCompBlobKind.Dxf:
                    return WTCompDxf.Parse(Latin1.GetString(blob), null, 1f).Render(0, 0);
                default:
                    // The stream must stay open as long as the image lives; a MemoryStream holds no handle.
                    return Image.FromStream(new MemoryStream(blob, offset, blob.Length - offset, false));
            }
        }

        public static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        public static Size NativeSize(Image img)
        {
            int w = Math.Max(1, img.Width), h = Math.Max(1, img.Height);
            double shrink = Math.Min(1.0, (double)MaxSide / Math.Max(w, h));
            return new Size(Math.Max(1, (int)(w * shrink)), Math.Max(1, (int)(h * shrink)));
        }

        /// <summary>The largest rectangle of the picture's aspect ratio centred in the box.</summary>
        public static RectangleF Fit(Size source, Rectangle box)
        {
            float scale = Math.Min((float)box.Width / source.Width, (float)box.Height / source.Height);
            float w = source.Width * scale, h = source.Height * scale;
            return new RectangleF(box.X + (box.Width - w) / 2f, box.Y + (box.Height - h) / 2f, w, h);
        }

        /// <summary>
        /// Draws the picture into a new bitmap of width x height, keeping its aspect ratio. A size of 0
        /// means the native size; one size of 0 follows the other proportionally.
        /// </summary>
        public static Bitmap Render(Image img, int width, int height, Color background)
        {
            Size native = NativeSize(img);
            if (width <= 0 && height <= 0)
            {
                width = native.Width;
                height = native.Height;
            }
            else if (width <= 0)
                width = Math.Max(1, (int)Math.Round((double)height * native.Width / native.Height));
            else if (height <= 0)
                height = Math.Max(1, (int)Math.Round((double)width * native.Height / native.Width));

            var bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(background);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.DrawImage(img, Fit(native, new Rectangle(0, 0, width, height)));
            }
            return bmp;
        }

        public static ImageFormat FormatForFile(string fileName)
        {
            switch ((Path.GetExtension(fileName) ?? "").ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg":
                case ".jpe":
                    return ImageFormat.Jpeg;
                case ".bmp":
                    return ImageFormat.Bmp;
                case ".gif":
                    return ImageFormat.Gif;
                case ".tif":
                case ".tiff":
                    return ImageFormat.Tiff;
                default:
                    return ImageFormat.Png;
            }
        }

        public static bool HasAlpha(ImageFormat format)
        {
            return format.Guid == ImageFormat.Png.Guid || format.Guid == ImageFormat.Gif.Guid || format.Guid == ImageFormat.Tiff.Guid;
        }

        public static void Save(Image img, Stream stream, ImageFormat format, int quality)
        {
            if (format.Guid == ImageFormat.Jpeg.Guid)
            {
                foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
                {
                    if (codec.FormatID != ImageFormat.Jpeg.Guid)
                        continue;
                    using (var parameters = new EncoderParameters(1))
                    {
                        parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Math.Max(1, Math.Min(100, quality)));
                        img.Save(stream, codec, parameters);
                    }
                    return;
                }
            }
            img.Save(stream, format);
        }

        public static byte[] Encode(Image img, ImageFormat format, int quality)
        {
            using (var ms = new MemoryStream())
            {
                Save(img, ms, format, quality);
                return ms.ToArray();
            }
        }

        /// <summary>The picture's extent in millimetres, from its pixel size and resolution.</summary>
        public static SizeF SizeMm(Image img)
        {
            float dpiX = img.HorizontalResolution > 1 ? img.HorizontalResolution : 96f;
            float dpiY = img.VerticalResolution > 1 ? img.VerticalResolution : 96f;
            return new SizeF(img.Width / dpiX * 25.4f, img.Height / dpiY * 25.4f);
        }

        /// <summary>Cuts the margins that have the colour of the top-left pixel. Null when nothing is cut.</summary>
        public static Bitmap TrimToContent(Image img)
        {
            using (var src = new Bitmap(img))
            {
                int bg = src.GetPixel(0, 0).ToArgb();
                int minX = src.Width, minY = src.Height, maxX = -1, maxY = -1;
                for (int y = 0; y < src.Height; y++)
                    for (int x = 0; x < src.Width; x++)
                    {
                        if (src.GetPixel(x, y).ToArgb() == bg)
                            continue;
                        if (x < minX) minX = x;
                        if (x > maxX) maxX = x;
                        if (y < minY) minY = y;
                        if (y > maxY) maxY = y;
                    }
                if (maxX < 0)
                    return null;
                var rect = Rectangle.FromLTRB(minX, minY, maxX + 1, maxY + 1);
                if (rect.Size == src.Size)
                    return null;
                return src.Clone(rect, PixelFormat.Format32bppArgb);
            }
        }
    }

    /// <summary>A DXF drawing reduced to polylines (lines, polylines, circles and arcs), in millimetres.</summary>
    internal sealed class WTCompDxf
    {
        private readonly List<PointF[]> paths = new List<PointF[]>();

        public RectangleF Bounds { get; private set; }

        public int PathCount
        {
            get { return paths.Count; }
        }

        private sealed class Entity
        {
            public string Type;
            public string Container; // "ENTITIES" or "BLOCK:<name>"
            public string Layer = "0";
            public readonly List<KeyValuePair<int, string>> Pairs = new List<KeyValuePair<int, string>>();

            public double Num(int code, double def = 0)
            {
                foreach (var p in Pairs)
                    if (p.Key == code)
                        return ParseNum(p.Value);
                return def;
            }
        }

        private static double ParseNum(string s)
        {
            double d;
            return double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        /// <summary>
        /// Reads LINE, LWPOLYLINE, POLYLINE/VERTEX, CIRCLE and ARC entities (bulges and INSERTs are not
        /// followed). With a view name, the block of that name is taken, else the ENTITIES on the layer of
        /// that name, else all ENTITIES.
        /// </summary>
        public static WTCompDxf Parse(string text, string view, float unitToMm)
        {
            string[] lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            var entities = new List<Entity>();
            string section = null, block = null;
            Entity current = null;
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                int code;
                if (!int.TryParse(lines[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
                    throw new InvalidDataException(string.Format("DXF: group code expected at line {0}.", i + 1));
                string value = lines[i + 1].Trim();
                if (code == 0)
                {
                    current = null;
                    switch (value)
                    {
                        case "SECTION":
                            section = i + 3 < lines.Length && lines[i + 2].Trim() == "2" ? lines[i + 3].Trim() : null;
                            break;
                        case "ENDSEC":
                            section = null;
                            break;
                        case "BLOCK":
                            block = "";
                            current = new Entity { Type = "BLOCK" };
                            break;
                        case "ENDBLK":
                            block = null;
                            break;
                        case "EOF":
                            break;
                        default:
                            if (section == "ENTITIES" || section == "BLOCKS")
                            {
                                current = new Entity { Type = value, Container = section == "BLOCKS" ? "BLOCK:" + block : "ENTITIES" };
                                entities.Add(current);
                            }
                            break;
                    }
                    continue;
                }
                if (current == null)
                    continue;
                if (current.Type == "BLOCK")
                {
                    if (code == 2)
                        block = value;
                    continue;
                }
                if (code == 8)
                    current.Layer = value;
                current.Pairs.Add(new KeyValuePair<int, string>(code, value));
            }

            var shapes = new List<KeyValuePair<Entity, PointF[]>>();
            List<PointF> open = null;
            Entity openOwner = null;
            bool openClosed = false;
            foreach (Entity e in entities)
            {
                switch (e.Type)
                {
                    case "LINE":
                        shapes.Add(Pair(e, Pt(e.Num(10), e.Num(20), unitToMm), Pt(e.Num(11), e.Num(21), unitToMm)));
                        break;
                    case "LWPOLYLINE":
                    {
                        var pts = new List<PointF>();
                        double x = 0;
                        foreach (var p in e.Pairs)
                        {
                            if (p.Key == 10) x = ParseNum(p.Value);
                            else if (p.Key == 20) pts.Add(Pt(x, ParseNum(p.Value), unitToMm));
                        }
                        if (((int)e.Num(70) & 1) != 0 && pts.Count > 0)
                            pts.Add(pts[0]);
                        if (pts.Count > 1)
                            shapes.Add(new KeyValuePair<Entity, PointF[]>(e, pts.ToArray()));
                        break;
                    }
                    case "POLYLINE":
                        open = new List<PointF>();
                        openOwner = e;
                        openClosed = ((int)e.Num(70) & 1) != 0;
                        break;
                    case "VERTEX":
                        if (open != null)
                            open.Add(Pt(e.Num(10), e.Num(20), unitToMm));
                        break;
                    case "SEQEND":
                        if (open != null)
                        {
                            if (openClosed && open.Count > 0)
                                open.Add(open[0]);
                            if (open.Count > 1)
                                shapes.Add(new KeyValuePair<Entity, PointF[]>(openOwner, open.ToArray()));
                        }
                        open = null;
                        break;
                    case "CIRCLE":
                        shapes.Add(new KeyValuePair<Entity, PointF[]>(e, Arc(e.Num(10), e.Num(20), e.Num(40), 0, 360, unitToMm)));
                        break;
                    case "ARC":
                    {
                        double a0 = e.Num(50), a1 = e.Num(51);
                        if (a1 <= a0) a1 += 360;
                        shapes.Add(new KeyValuePair<Entity, PointF[]>(e, Arc(e.Num(10), e.Num(20), e.Num(40), a0, a1, unitToMm)));
                        break;
                    }
                }
            }

            var chosen = new List<PointF[]>();
            if (!string.IsNullOrEmpty(view))
            {
                foreach (var s in shapes)
                    if (string.Equals(s.Key.Container, "BLOCK:" + view, StringComparison.OrdinalIgnoreCase))
                        chosen.Add(s.Value);
                if (chosen.Count == 0)
                    foreach (var s in shapes)
                        if (s.Key.Container == "ENTITIES" && string.Equals(s.Key.Layer, view, StringComparison.OrdinalIgnoreCase))
                            chosen.Add(s.Value);
            }
            if (chosen.Count == 0)
                foreach (var s in shapes)
                    if (s.Key.Container == "ENTITIES")
                        chosen.Add(s.Value);
            if (chosen.Count == 0)
                foreach (var s in shapes)
                    chosen.Add(s.Value);
            if (chosen.Count == 0)
                throw new InvalidDataException("DXF: no LINE, LWPOLYLINE, POLYLINE, CIRCLE or ARC entity found.");

            var dxf = new WTCompDxf();
            dxf.paths.AddRange(chosen);
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (PointF[] path in chosen)
                foreach (PointF p in path)
                {
                    minX = Math.Min(minX, p.X); maxX = Math.Max(maxX, p.X);
                    minY = Math.Min(minY, p.Y); maxY = Math.Max(maxY, p.Y);
                }
            dxf.Bounds = RectangleF.FromLTRB(minX, minY, maxX, maxY);
            return dxf;
        }

        private static PointF Pt(double x, double y, float unitToMm)
        {
            return new PointF((float)(x * unitToMm), (float)(y * unitToMm));
        }

        private static KeyValuePair<Entity, PointF[]> Pair(Entity e, PointF a, PointF b)
        {
            return new KeyValuePair<Entity, PointF[]>(e, new[] { a, b });
        }

        private static PointF[] Arc(double cx, double cy, double r, double a0, double a1, float unitToMm)
        {
            int n = Math.Max(8, (int)Math.Ceiling((a1 - a0) / 360.0 * 72));
            var pts = new PointF[n + 1];
            for (int k = 0; k <= n; k++)
            {
                double a = (a0 + (a1 - a0) * k / n) * Math.PI / 180.0;
                pts[k] = Pt(cx + r * Math.Cos(a), cy + r * Math.Sin(a), unitToMm);
            }
            return pts;
        }

        /// <summary>Draws the drawing black on white; 0 x 0 means PixelsPerMm, within 32..2000 pixels.</summary>
        public Bitmap Render(int width, int height)
        {
            const int margin = 2;
            float bw = Math.Max(Bounds.Width, 0.001f), bh = Math.Max(Bounds.Height, 0.001f);
            if (width <= 0 || height <= 0)
            {
                float s0 = WTCompPicture.PixelsPerMm;
                float longest = Math.Max(bw, bh) * s0;
                if (longest > 2000) s0 *= 2000 / longest;
                if (longest < 32) s0 *= 32 / longest;
                width = Math.Max(1, (int)Math.Ceiling(bw * s0)) + 2 * margin;
                height = Math.Max(1, (int)Math.Ceiling(bh * s0)) + 2 * margin;
            }
            float scale = Math.Min((width - 2 * margin) / bw, (height - 2 * margin) / bh);
            float ox = (width - bw * scale) / 2f, oy = (height - bh * scale) / 2f;
            var bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bmp))
            using (var pen = new Pen(Color.Black, 1f))
            {
                g.Clear(Color.White);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                foreach (PointF[] path in paths)
                {
                    var pts = new PointF[path.Length];
                    for (int k = 0; k < path.Length; k++)
                        pts[k] = new PointF(ox + (path[k].X - Bounds.Left) * scale, oy + (Bounds.Bottom - path[k].Y) * scale);
                    g.DrawLines(pen, pts);
                }
            }
            return bmp;
        }

        /// <summary>Writes a minimal (R12) DXF: the header extents and the rectangle as four LINEs.</summary>
        public static void WriteOutline(string fileName, RectangleF r, string layer)
        {
            if (string.IsNullOrEmpty(layer))
                layer = "0";
            var sb = new StringBuilder();
            Action<int, string> pair = (code, value) => sb.Append(code.ToString().PadLeft(3)).Append("\r\n").Append(value).Append("\r\n");
            Func<float, string> num = v => v.ToString("0.######", CultureInfo.InvariantCulture);
            pair(0, "SECTION"); pair(2, "HEADER");
            pair(9, "$ACADVER"); pair(1, "AC1009");
            pair(9, "$EXTMIN"); pair(10, num(r.Left)); pair(20, num(r.Top)); pair(30, "0");
            pair(9, "$EXTMAX"); pair(10, num(r.Right)); pair(20, num(r.Bottom)); pair(30, "0");
            pair(0, "ENDSEC");
            pair(0, "SECTION"); pair(2, "ENTITIES");
            var corners = new[] { new PointF(r.Left, r.Top), new PointF(r.Right, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) };
            for (int k = 0; k < 4; k++)
            {
                PointF a = corners[k], b = corners[(k + 1) % 4];
                pair(0, "LINE"); pair(8, layer);
                pair(10, num(a.X)); pair(20, num(a.Y)); pair(30, "0");
                pair(11, num(b.X)); pair(21, num(b.Y)); pair(31, "0");
            }
            pair(0, "ENDSEC");
            pair(0, "EOF");
            File.WriteAllText(fileName, sb.ToString(), Encoding.ASCII);
        }
    }
}
