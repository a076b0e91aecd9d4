// Stand-in for the type library WTCOMPLib (the WTComp CAD/picture COM component): the enums,
// interfaces, event interface and delegate that GalviDex names. The classes behind them are managed
// (WTCompClass, WTComp_ActionClass, WTComp_CollectionClass in the files beside this one).
// Only the members the GalviDex code calls are declared. The GUIDs are made up for the stand-in:
// [ComImport]+[CoClass] only lets `new WTCOMPLib.WTComp()` create the managed class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace WTCOMPLib
{
    /// <summary>What a WTComp_Action does when it is run.</summary>
    public enum tagWTCompActionType
    {
        wtaLicense,
        wtaGeneralConfig,
        wtaImageExport,
        wtaImageImport,
        wtaImageStreamExport,
        wtaDXFExport,
        wtaDXFImport,
        wtaShapeFilter,
        wtaConfig,
        wtaBLOBInfo,
        wtaClipboard,
        wtaTool,
    }

    /// <summary>Display flags of the ActiveX display (same values as GalviDex.Base.WTCompActiveXDisplay).</summary>
    [Flags]
    public enum tagWTCompConfig_DisplayFlags
    {
        wtcAcitveXDisplay_Zoomed = 1,
        wtcActiveXDisplay_Stretched = 2,
        wtcActiveXDisplay_NoFrame = 4,
    }

    /// <summary>The picture component: holds one BLOB (the bytes of a picture).</summary>
    [ComImport, Guid("4AE14D30-CF0E-11D3-88A5-C2FF83000001"), CoClass(typeof(WTCompClass))]
    public interface WTComp
    {
        /// <summary>The BLOB as byte[] (null when empty). Setting it replaces the picture.</summary>
        object value { get; set; }

        /// <summary>Replaces the picture with the given BLOB bytes.</summary>
        void putBLOB(object blob);

        /// <summary>True when the picture is a drawing (metafile, DXF text, or built from DXF/tool data).</summary>
        bool isDrawing();
    }

    /// <summary>A configurable action: type(), set() its settings, run() it on a WTComp, read results with get().</summary>
    [ComImport, Guid("4AE14D30-CF0E-11D3-88A5-C2FF83000002"), CoClass(typeof(WTComp_ActionClass))]
    public interface WTComp_Action
    {
        void type(tagWTCompActionType actionType);
        void set(string name, object value);
        void run(object target);
        object get(string name);
    }

    /// <summary>Named result values of an action; a missing name reads as DBNull.</summary>
    [ComImport, Guid("4AE14D30-CF0E-11D3-88A5-C2FF83000003"), CoClass(typeof(WTComp_CollectionClass))]
    public interface WTComp_Collection
    {
        object this[string name] { get; }
        int Count { get; }
    }

    /// <summary>Managed collection of action results.</summary>
    public class WTComp_CollectionClass : WTComp_Collection, IEnumerable
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public WTComp_CollectionClass()
        {
        }

        internal WTComp_CollectionClass(IEnumerable<KeyValuePair<string, object>> items)
        {
            foreach (var item in items)
                values[item.Key] = item.Value ?? DBNull.Value;
        }

        public object this[string name]
        {
            get
            {
                object v;
                return name != null && values.TryGetValue(name, out v) ? v : DBNull.Value;
            }
        }

        public int Count
        {
            get { return values.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return values.Keys.GetEnumerator();
        }
    }

    /// <summary>Outgoing event interface of the component (progress of long actions). Nothing in GalviDex hooks it.</summary>
    public interface _IWTCompEvents
    {
        void progressInfo(int id, int pos, int total);
    }

    public delegate void _IWTCompEvents_progressInfoEventHandler(int id, int pos, int total);

    /// <summary>
    /// Kept empty: the decompiled _IWTCompEvents_EventProvider (src/AxWTCOMPLib) implements it with
    /// add_/remove_ methods that only a COM connection point can serve.
    /// </summary>
    public interface _IWTCompEvents_Event
    {
    }
}
