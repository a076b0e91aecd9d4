/*
 * Connects managed handlers to a COM object's progressInfo event through COM connection points.
 * The first time a handler is added, _IWTCompEvents_EventProvider looks up the connection point on
 * the source object. It then registers one _IWTCompEvents_SinkHelper per handler with Advise and
 * keeps that sink, with its cookie, in a list. Removing a handler unadvises its sink, and removing
 * the last one releases the connection point, so the next addition looks it up again. Adding and
 * removing both lock on the provider instance.
 */
using System;

using System.Diagnostics.CodeAnalysis;

namespace AxWTCOMPLib
{
    /// <summary>
    /// Holds the id, pos and total values of one progressInfo call; the constructor only copies
    /// them.
    /// </summary>
    public class _IWTCompEvents_progressInfoEvent
    {
        public int id;

        public int pos;

        public int total;

        public _IWTCompEvents_progressInfoEvent(int id, int pos, int total)
        {
            this.id = id;
            this.pos = pos;
            this.total = total;

        }
    }
}

namespace WTCOMPLib
{
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IWTCompEvents_SinkHelper : _IWTCompEvents
    {
        /// <summary>
        /// Cookie returned by Advise, kept so that remove_progressInfo can pass it to Unadvise; 0
        /// until it is set.
        /// </summary>
        public int m_dwCookie;
        public _IWTCompEvents_progressInfoEventHandler m_progressInfoDelegate;

        /// <summary>
        /// Called by the COM source; a sink whose delegate is still null ignores the event.
        /// </summary>
        public void progressInfo(int a, int b, int c)
        {
            if ((this.m_progressInfoDelegate != null))
            {
                this.m_progressInfoDelegate(a, b, c);
            }
        }

        internal _IWTCompEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_progressInfoDelegate = null;

        }
    }

    internal sealed partial class _IWTCompEvents_EventProvider : System.IDisposable, _IWTCompEvents_Event
    {

        /// <summary>
        /// Cast in the constructor, which throws InvalidCastException if the source object does not
        /// implement IConnectionPointContainer.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// One sink per added handler; set to null, together with m_ConnectionPoint, once the last
        /// sink is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the event interface whose GUID is built from the byte
        /// array, then starts an empty sink list; add_progressInfo calls this whenever
        /// m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint;
            System.Guid tempGUID;
            tempGUID = new System.Guid(new byte[] {
          52,
          77,
          225,
          74,
          14,
          207,
          211,
          17,
          136,
          165,
          194,
          255,
          131,
          0,
          0,
          0});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempGUID, out tempConnectionPoint);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Every call advises a new sink, even for a handler already added, so adding one handler
        /// twice delivers each event to it twice. The delegate is stored only after Advise returns;
        /// until then the sink's null check drops events.
        /// </summary>
        public void add_progressInfo(_IWTCompEvents_progressInfoEventHandler handler)
        {
            bool __gcLockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref __gcLockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IWTCompEvents_SinkHelper tempSinkHelper = new _IWTCompEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(((object)(tempSinkHelper)), out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_progressInfoDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                if (__gcLockTaken) System.Threading.Monitor.Exit(this);
            }

        }

        /// <summary>
        /// Removes only the first sink whose delegate equals the handler; if no sink matches, or
        /// nothing was ever added, the call does nothing.
        /// </summary>
        public void remove_progressInfo(_IWTCompEvents_progressInfoEventHandler handler)
        {
            bool __gcLockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref __gcLockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    int intCount;
                    intCount = this.m_aEventSinkHelpers.Count;
                    int index;
                    index = 0;
                    if ((0 < intCount))
                    {
                        do
                        {
                            _IWTCompEvents_SinkHelper tempSinkHelper = ((_IWTCompEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((tempSinkHelper.m_progressInfoDelegate != null)
                                        && tempSinkHelper.m_progressInfoDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // intCount is the count before removal. With two sinks, removing
                                // one leaves the connection point open. With one sink, the
                                // connection point is released and both fields are cleared, so the
                                // next add_progressInfo runs Init again.
                                if ((intCount > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < intCount));
                    }
                }
            }
            finally
            {
                if (__gcLockTaken) System.Threading.Monitor.Exit(this);
            }

        }

        public _IWTCompEvents_EventProvider(object obj)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(obj));
        }

        /// <summary>
        /// Invokes Finalize through reflection and then suppresses finalization; this method does
        /// not itself unadvise sinks or release the connection point.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}
