// Stand-in for WTCOMPLib.WTCompClass, the creatable class of the WTComp CAD/picture COM component
// (Mono cannot create the COM class). It holds one BLOB, taken as the bytes of a picture file, and
// the configuration that wtaGeneralConfig/wtaConfig actions give it. The work is done by
// WTComp_ActionClass (beside this file).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace WTCOMPLib
{
    public class WTCompClass : WTComp
    {
        private byte[] blob;

        /// <summary>Settings given by wtaGeneralConfig and wtaConfig actions (names case-insensitive).</summary>
        internal readonly Dictionary<string, object> Config = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>True when the picture was built from a drawing (DXF import, tool assembly).</summary>
        internal bool BuiltFromDrawing;

        /// <summary>Real extent in mm of a picture built from a DXF (null otherwise).</summary>
        internal RectangleF? DrawingBounds;

        /// <summary>Counts every change of picture or configuration (the ActiveX stand-in repaints on it).</summary>
        internal int Version;

        public virtual object value
        {
            get { return blob == null ? null : (byte[])blob.Clone(); }
            set { putBLOB(value); }
        }

        public virtual void putBLOB(object data)
        {
            if (data == null || data is DBNull)
            {
                SetPicture(null, false, null);
                return;
            }
            var bytes = data as byte[];
            if (bytes == null)
                throw new ArgumentException("A WTComp BLOB must be a byte array, not " + data.GetType().FullName + ".");
            SetPicture(bytes.Length == 0 ? null : (byte[])bytes.Clone(), false, null);
        }

        public virtual bool isDrawing()
        {
            return BuiltFromDrawing || WTCompPicture.IsVector(WTCompPicture.Detect(blob));
        }

        internal byte[] Blob
        {
            get { return blob; }
        }

        internal void SetPicture(byte[] bytes, bool fromDrawing, RectangleF? bounds)
        {
            blob = bytes;
            BuiltFromDrawing = fromDrawing;
            DrawingBounds = bounds;
            Version++;
        }

        internal void Configure(IEnumerable<KeyValuePair<string, object>> settings)
        {
            foreach (var s in settings)
                Config[s.Key] = s.Value;
            Version++;
        }

        internal int ConfigInt(string name, int defaultValue)
        {
            object v;
            if (!Config.TryGetValue(name, out v) || v == null || v is DBNull)
                return defaultValue;
            try
            {
                return Convert.ToInt32(v, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return defaultValue;
            }
        }

        internal float ConfigFloat(string name)
        {
            object v;
            if (!Config.TryGetValue(name, out v) || v == null || v is DBNull)
                return 0f;
            try
            {
                return Convert.ToSingle(v, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return 0f;
            }
        }
    }
}
