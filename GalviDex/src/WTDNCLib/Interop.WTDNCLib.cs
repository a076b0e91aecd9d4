/*
 * Receives WTDNC events from COM and forwards each of the five callbacks to the delegate stored
 * for it, ignoring any callback whose delegate is null.
 */
using System.Diagnostics.CodeAnalysis;

namespace WTDNCLib
{
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IWTDNCEvents_SinkHelper : _IWTDNCEvents
    {
        /// <summary>
        /// Advise cookie for this sink, 0 until assigned.
        /// </summary>
        public int m_dwCookie;

        public _IWTDNCEvents_OnAbortEventHandler m_OnAbortDelegate;

        public _IWTDNCEvents_OnErrorEventHandler m_OnErrorDelegate;

        public _IWTDNCEvents_OnTimerEventHandler m_OnTimerDelegate;

        public _IWTDNCEvents_OnDoneEventHandler m_OnDoneDelegate;

        public _IWTDNCEvents_OnEditorEventHandler m_OnEditorDelegate;

        /// <summary>
        /// Each callback reaches managed code only through its own delegate field, so one sink can
        /// carry handlers for some events and drop the rest.
        /// </summary>
        public void OnAbort(int a)
        {
            if ((this.m_OnAbortDelegate != null))
            {
                this.m_OnAbortDelegate(a);
            }
        }

        public void OnError(int a, int b, string c)
        {
            if ((this.m_OnErrorDelegate != null))
            {
                this.m_OnErrorDelegate(a, b, c);
            }
        }

        public void OnTimer(int a, int b, int c)
        {
            if ((this.m_OnTimerDelegate != null))
            {
                this.m_OnTimerDelegate(a, b, c);
            }
        }

        public void OnDone(int a, short b, object c)
        {
            if ((this.m_OnDoneDelegate != null))
            {
                this.m_OnDoneDelegate(a, b, c);
            }
        }

        public void OnEditor(int a, short b, object c)
        {
            if ((this.m_OnEditorDelegate != null))
            {
                this.m_OnEditorDelegate(a, b, c);
            }
        }

        /// <summary>
        /// All delegates start null, so a new sink discards every event until handlers are
        /// assigned.
        /// </summary>
        internal _IWTDNCEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnAbortDelegate = null;
            m_OnErrorDelegate = null;
            m_OnTimerDelegate = null;
            m_OnDoneDelegate = null;
            m_OnEditorDelegate = null;

        }
    }
}
