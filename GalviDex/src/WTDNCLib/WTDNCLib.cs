/*
 * COM interop declarations for a component that works on int-identified buffers. IWTDNC is the
 * callable interface, WTDNCClass is the creatable class, and _IWTDNCEvents with five delegates
 * forms the event side. BufferNew returns an int, and the many dwID parameters take such an int to
 * choose a buffer. Aborts, errors, progress and completion come back through _IWTDNCEvents, each
 * tagged with a dwCmdID. Every member is implemented by the runtime's COM layer, so no managed
 * logic runs here.
 */
namespace WTDNCLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// No InterfaceType attribute is given, so the runtime treats the interface as dual and calls
    /// through the vtable. The order of these declarations must therefore match the component's
    /// slot order, and inserting or moving one shifts every later call to the wrong native method.
    /// None of these methods uses PreserveSig, so a failing HRESULT is thrown as an exception.
    /// </summary>
    [ComImport, TypeLibType((short) 0x1040), Guid("1B8A098C-C351-4D9A-8635-D5C4BB79ED92")]
    public interface IWTDNC
    {
        /// <summary>
        /// Returns an int, the type taken by every dwID parameter, including those of BufferClose,
        /// IsModified and MapBufferIDtoObj.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int BufferNew();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void Send(int dwID);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Read(int dwID);
        /// <summary>
        /// strFilename is marshalled as a BSTR, and a null string arrives as a null BSTR.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LoadFile(int dwID, [MarshalAs(UnmanagedType.BStr)] string strFilename);
        /// <summary>
        /// Takes a dwID like the other buffer calls, whereas the OnAbort event reports a dwCmdID.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AbortCommand(int dwID);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowPropertyDialog();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        void SaveFile(int dwID, [MarshalAs(UnmanagedType.BStr)] string strFilename);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        void Edit(int dwID);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clear(int dwID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        void ShowDebugWindow();
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CloseDebugWindow();
        /// <summary>
        /// Returns a VARIANT unpacked into a boxed .NET value whose type the component decides, so
        /// convert it (for example with Convert.ToBoolean) rather than casting it directly.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object CanClose();
        /// <summary>
        /// [In] on a by-value int changes nothing in marshalling; the result is a VARIANT handled
        /// as with CanClose.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object IsModified([In] int dwID);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void BufferClose(int dwID);
        /// <summary>
        /// wType is a 16-bit short. GetSettings, IsSettingsModified and ExportSettings take it,
        /// while SetSettings and ImportSettings do not.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetSettings(short wType);
        /// <summary>
        /// vValue goes out as a VARIANT built from the object's runtime type, so a string becomes a
        /// BSTR and an int becomes a 4-byte integer.
        /// </summary>
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetSettings([MarshalAs(UnmanagedType.Struct)] object vValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object IsSettingsModified(short wType);
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ExportSettings(short wType, [MarshalAs(UnmanagedType.BStr)] string strFilename);
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ImportSettings([MarshalAs(UnmanagedType.BStr)] string strFilename);
        /// <summary>
        /// Returns a bare IDispatch with no typed wrapper, so its members can only be reached
        /// late-bound, through dynamic or reflection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object MapBufferIDtoObj(int dwID);
        /// <summary>
        /// Also returns a bare IDispatch, used late-bound like the result of MapBufferIDtoObj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object getCOMInterface();
        /// <summary>
        /// Compared with Send, this adds a file name and an int startRow; SendRawFromFile below
        /// takes a startPos and length pair instead.
        /// </summary>
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendFromFile(int dwID, [MarshalAs(UnmanagedType.BStr)] string strFilename, int startRow);
        /// <summary>
        /// The last two parameters are optional VARIANTs. C# callers may omit them, and the
        /// compiler then passes Type.Missing, which the component receives as a missing argument.
        /// strEOL is an object despite its prefix, so any value that converts to a VARIANT can be
        /// passed.
        /// </summary>
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddFileExtInfo([MarshalAs(UnmanagedType.BStr)] string strFileExtension, [MarshalAs(UnmanagedType.BStr)] string strDescription, [MarshalAs(UnmanagedType.BStr)] string strDefaultPath, [In, MarshalAs(UnmanagedType.Struct), Optional] object strEOL, [Optional, In, MarshalAs(UnmanagedType.Struct)] object bDefaultExtension);
        /// <summary>
        /// bFlag travels as a VARIANT, so a .NET bool arrives as VT_BOOL while an int arrives as a
        /// 4-byte integer; the component sees whichever type is sent.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetAdminRights([MarshalAs(UnmanagedType.Struct)] object bFlag);
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetBufferReadOnly(int dwID, [MarshalAs(UnmanagedType.Struct)] object bFlag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
        void SetBufferFilename(int dwID, [MarshalAs(UnmanagedType.BStr)] string strFilename);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)]
        void Compare(int dwID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)]
        void CompareWithFile(int dwID, [MarshalAs(UnmanagedType.BStr)] string strFilename);
        /// <summary>
        /// startPos and length are 32-bit ints, so one call cannot address a position or span
        /// beyond int.MaxValue.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendRawFromFile(int dwID, [MarshalAs(UnmanagedType.BStr)] string strFilename, int startPos, int length);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1f)]
        void ReadRawToFile(int dwID, [MarshalAs(UnmanagedType.BStr)] string strFilename);
        /// <summary>
        /// -552 is the standard ActiveX about-box dispatch id, which is why it lies outside the 2
        /// to 0x1f run used by the other members.
        /// </summary>
        [DispId(-552), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AboutBox();
    }

    /// <summary>
    /// Because the class is ComImport, its Guid is the CLSID: new WTDNCClass() asks COM to create
    /// the registered component and returns a runtime callable wrapper. ComSourceInterfaces names
    /// _IWTDNCEvents so the runtime can connect managed handlers to the component's outgoing
    /// events. ClassInterface None means no class interface is generated, so calls go through the
    /// implemented interfaces.
    /// </summary>
    [TypeLibType((short) 0x22), Guid("B7B1D58D-E149-4DC9-89B7-4E3DB9784526"), ComSourceInterfaces("WTDNCLib._IWTDNCEvents"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class WTDNCClass : IWTDNC, WTDNC, _IWTDNCEvents_Event
    {
        /// <summary>
        /// Member order in this class does not matter, because each extern method binds to its
        /// interface slot rather than to its place here. Each DispId repeats the one in IWTDNC.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int BufferNew();
        [DispId(-552), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AboutBox();
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object CanClose();
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object IsModified([In] int dwID);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void BufferClose(int dwID);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetSettings(short wType);
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetSettings([MarshalAs(UnmanagedType.Struct)] object vValue);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object IsSettingsModified(short wType);
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ExportSettings(short wType, [MarshalAs(UnmanagedType.BStr)] string strFilename);
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ImportSettings([MarshalAs(UnmanagedType.BStr)] string strFilename);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object MapBufferIDtoObj(int dwID);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object getCOMInterface();
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SendFromFile(int dwID, [MarshalAs(UnmanagedType.BStr)] string strFilename, int startRow);
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddFileExtInfo([MarshalAs(UnmanagedType.BStr)] string strFileExtension, [MarshalAs(UnmanagedType.BStr)] string strDescription, [MarshalAs(UnmanagedType.BStr)] string strDefaultPath, [In, MarshalAs(UnmanagedType.Struct), Optional] object strEOL, [MarshalAs(UnmanagedType.Struct), In, Optional] object bDefaultExtension);
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetAdminRights([MarshalAs(UnmanagedType.Struct)] object bFlag);
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetBufferReadOnly(int dwID, [MarshalAs(UnmanagedType.Struct)] object bFlag);
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetBufferFilename(int dwID, [MarshalAs(UnmanagedType.BStr)] string strFilename);
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Compare(int dwID);
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CompareWithFile(int dwID, [MarshalAs(UnmanagedType.BStr)] string strFilename);
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SendRawFromFile(int dwID, [MarshalAs(UnmanagedType.BStr)] string strFilename, int startPos, int length);
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ReadRawToFile(int dwID, [MarshalAs(UnmanagedType.BStr)] string strFilename);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Send(int dwID);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Read(int dwID);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadFile(int dwID, [MarshalAs(UnmanagedType.BStr)] string strFilename);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AbortCommand(int dwID);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowPropertyDialog();
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveFile(int dwID, [MarshalAs(UnmanagedType.BStr)] string strFilename);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Edit(int dwID);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Clear(int dwID);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowDebugWindow();
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CloseDebugWindow();
    }

    /// <summary>
    /// InterfaceType value 2 is InterfaceIsIDispatch. The component fires these events through
    /// IDispatch::Invoke by DispId, so on this interface the DispIds, not the declaration order,
    /// choose which method runs.
    /// </summary>
    [ComImport, InterfaceType((short) 2), TypeLibType((short) 0x1000), Guid("AEF238AA-8E25-4C29-8B66-961CFCCA4E77")]
    public interface _IWTDNCEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void OnAbort(int dwCmdID);
        /// <summary>
        /// The numeric code and the text of an error arrive as separate arguments, the text as a
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void OnError(int dwCmdID, int dwErrorNr, [MarshalAs(UnmanagedType.BStr)] string strError);
        /// <summary>
        /// Carries two 32-bit progress counters together with the dwCmdID they belong to.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnTimer(int dwCmdID, int dwBytesDone, int dwLinesDone);
        /// <summary>
        /// objInfo is a bare IDispatch reachable only late-bound; it comes with a 16-bit wCmdType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void OnDone(int dwCmdID, short wCmdType, [MarshalAs(UnmanagedType.IDispatch)] object objInfo);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnEditor(int dwCmdID, short wCmdType, [MarshalAs(UnmanagedType.IDispatch)] object objInfo);
    }
    /// <summary>
    /// Each of the five delegates mirrors one _IWTDNCEvents method with the same parameters and
    /// MarshalAs attributes, so a handler of that shape can be attached. ComVisible(false) keeps
    /// these managed-only types hidden from COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IWTDNCEvents_OnAbortEventHandler(int dwCmdID);

    [ComVisible(false)]
    public delegate void _IWTDNCEvents_OnDoneEventHandler(int dwCmdID, short wCmdType, [MarshalAs(UnmanagedType.IDispatch)] object objInfo);

    /// <summary>
    /// Its signature is identical to the OnDone delegate's, but it stays a separate type because
    /// each event is typed by its own delegate.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IWTDNCEvents_OnEditorEventHandler(int dwCmdID, short wCmdType, [MarshalAs(UnmanagedType.IDispatch)] object objInfo);

    [ComVisible(false)]
    public delegate void _IWTDNCEvents_OnErrorEventHandler(int dwCmdID, int dwErrorNr, [MarshalAs(UnmanagedType.BStr)] string strError);

    [ComVisible(false)]
    public delegate void _IWTDNCEvents_OnTimerEventHandler(int dwCmdID, int dwBytesDone, int dwLinesDone);
}
