/*
 * Keeps a registry of window descriptors keyed by window handle, built directly on Dictionary so
 * every dictionary member stays available. Registering a handle again replaces the earlier entry.
 * Lookups by handle, by title and by class type throw WTItemNotFoundException instead of returning
 * null or an empty list.
 */
using System;
using System.Collections.Generic;

namespace GalviDex.Base
{
    public class WindowManager : Dictionary<IntPtr, WindowDescriptor>
    {
        public void Register(WindowDescriptor wd)
        {
            // Indexer assignment overwrites a duplicate handle, where Add would throw.
            this[wd.hwnd] = wd;
        }

        public void Unregister(WindowDescriptor wd)
        {
            // An unknown handle is ignored because Remove returns false without throwing.
            Remove(wd.hwnd);
        }

        public WindowDescriptor GetByHWND(IntPtr _hwnd)
        {
            if (ContainsKey(_hwnd))
            {
                return this[_hwnd];
            }
            throw new WTItemNotFoundException(String.Format("WindowDescriptor is not found for hwnd={0}", _hwnd));
        }

        public List<WindowDescriptor> GetByWindowTitle(string windowTitle)
        {
            List<WindowDescriptor> wdList = new List<WindowDescriptor>();
            foreach (WindowDescriptor wd in Values)
            {
                // Titles must match exactly, case included, and every match is returned.
                if(wd.WindowTitle == windowTitle)
                {
                    wdList.Add(wd);
                }
            }
            if (wdList.Count == 0)
            {
                throw new WTItemNotFoundException(String.Format("WindowDescriptor is not found for WindowTitle='{0}'", windowTitle));
            }
            else
            {
                return wdList;
            }
        }

        public List<WindowDescriptor> GetByWindowClassType(Type type)
        {
            List<WindowDescriptor> wdList = new List<WindowDescriptor>();
            foreach (WindowDescriptor wd in Values)
            {
                // Only an exact type match counts, so descriptors of derived types are not
                // returned.
                if (wd.WindowClassType == type)
                {
                    wdList.Add(wd);
                }
            }
            if (wdList.Count == 0)
            {
                throw new WTItemNotFoundException(String.Format("WindowDescriptor is not found for WindowClassType='{0}'", type));
            }
            else
            {
                return wdList;
            }
        }
    }
}
