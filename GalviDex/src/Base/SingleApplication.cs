/*
 * Keeps an executable to one instance per identifier and brings an existing instance's window
 * forward. IsAlreadyRunning tests a named mutex built from the assembly file name and an
 * identifier. Window lookup scans processes with the same name, the same main module path and a
 * main window title equal to the requested title. Switching restores a minimized window and then
 * calls SetForegroundWindow. Run puts these steps together, and a process-name variant handles
 * other programs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace GalviDex.Base
{
    public class SingleApplication
    {
       
        /// <summary>
        /// Reassigned on each IsAlreadyRunning call. Holding the last mutex in a static field keeps
        /// its handle open, so the named mutex stays in existence for later starts to detect.
        /// </summary>
        private static Mutex mutex;
        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        [DllImport("user32.dll")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern int SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int IsIconic(IntPtr hWnd);

        private const int SW_RESTORE = 9;

        /// <summary>
        /// Skips the current process and takes the first process whose executable path and exact
        /// window title match. Returns IntPtr.Zero when none is found.
        /// </summary>
        private static IntPtr GetOtherInstanceWindowHandle(string formName)
        {            
            Process currentProcess = Process.GetCurrentProcess();

            Process otherInstance = Process.GetProcessesByName(currentProcess.ProcessName)
                .FirstOrDefault(_process =>
                {
                    try
                    {
                        return _process.Id != currentProcess.Id
                               && _process.MainModule.FileName == currentProcess.MainModule.FileName
                               && _process.MainWindowHandle != IntPtr.Zero
                               && _process.MainWindowTitle == formName;
                    }
                    catch
                    {
                        // Catch all exceptions (particularly for x86 processes on a x64 OS due to restricted access)
                        // wherever MainModule is used and return false as we only deal with accessible processes.
                        return false;
                    }
                });
            var otherInstanceHandle = otherInstance?.MainWindowHandle ?? IntPtr.Zero;
            log.Debug($"CurrentInstanceWindowHandle {otherInstanceHandle} found for windowName='{formName}'");
            return otherInstanceHandle;
        }

        /// <summary>
        /// Unlike the lookup above, this includes the current process. The query is lazy, so
        /// processes are read only when the result is enumerated.
        /// </summary>
        public static IEnumerable<IntPtr> GetInstancesOfForm(string formName)
        {            
            Process currentProcess = Process.GetCurrentProcess();
            return Process.GetProcessesByName(currentProcess.ProcessName)
                              .Where(p =>
                              {
                                  try
                                  {
                                      return p.MainModule.FileName == currentProcess.MainModule.FileName && p.MainWindowHandle != IntPtr.Zero
                                            && p.MainWindowTitle == formName;
                                  }
                                  catch
                                  {
                                      // Processes whose MainModule cannot be read are skipped.
                                      return false;
                                  }
                              })
                                         .Select(p => p.MainWindowHandle);
        }

        /// <summary>
        /// PostMessage queues the message and returns without waiting for the target window to
        /// handle it.
        /// </summary>
        private static void CloseFormByWindowHandle(IntPtr hWnd)
        {            
            log.Debug($"Sending WM_CLOSEWTFORM message to {hWnd}");
            NativeMethods.PostMessage(hWnd, NativeMethods.WM_CLOSEWTFORM, IntPtr.Zero, IntPtr.Zero);
        }
        [Obsolete("Closing other instances of forms is not relevant anymore")]
        public static bool CloseOtherInstanceWindow(string FormName)
        {
            IntPtr hWnd = GetOtherInstanceWindowHandle(FormName);
            if (hWnd != IntPtr.Zero)
            {
                CloseFormByWindowHandle(hWnd);
                return true;
            }

            return false;
        }

        /// <summary>
        /// A null title returns false without creating a mutex.
        /// </summary>
        public static bool TrySwitchToRunningWindow(string windowTitle)
        {
            if (windowTitle == null)
                return false;
            if (IsAlreadyRunning(windowTitle))
            {
                log.Debug("Found another running instance, switching to it");
                SwitchToCurrentInstance(windowTitle);
                return true;
            }

            return false;
        }

        public static void SwitchToCurrentInstance(string FormName)
        {
            SwitchToCurrentInstance(GetOtherInstanceWindowHandle(FormName));
        }

        /// <summary>
        /// IsIconic returns non-zero for a minimized window, which is restored first so that
        /// bringing it forward makes it visible.
        /// </summary>
        private static void SwitchToCurrentInstance(IntPtr hWnd)
        {
            if (hWnd != IntPtr.Zero)
            {
                if (IsIconic(hWnd) != 0)
                {
                    log.Debug("Restoring minimized window");
                    ShowWindow(hWnd, SW_RESTORE);
                }

                log.Debug("Setting window in foreground");
                SetForegroundWindow(hWnd);
            }
        }

        /// <summary>
        /// The form title serves as the identifier. If another instance exists, this form is never
        /// shown and false is returned.
        /// </summary>
        public static Boolean Run(Form frmMain)
        {
            if (IsAlreadyRunning(frmMain.Text))
            {
                SwitchToCurrentInstance(frmMain.Text);
                return false;
            }
            else
            {
                Application.Run(frmMain);
                return true;
            }
        }

        /// <summary>
        /// Backslashes are replaced because they act as a namespace separator in kernel object
        /// names. Example: "WT.exe" and "C:\x" give "WT.exeC:-x". The creator owns the mutex at
        /// first and releases it at once; only the mutex's existence is tested. The method returns
        /// true when the name already existed.
        /// </summary>
        public static Boolean IsAlreadyRunning(string strId)
        {

            string strAppPath = Path.GetFileName(Assembly.GetExecutingAssembly().Location);
            Boolean bln;
            mutex = new Mutex(true, strAppPath + strId.Replace("\\", "-"), out bln);
            if (bln)
            {
                mutex.ReleaseMutex();
            }

            return !bln;

        }

        /// <summary>
        /// Tries the plain name first, then the name with ".exe". It counts as running only if the
        /// first match has a main window.
        /// </summary>
        private static bool IsProcessAlreadyRunning(string processName, out IntPtr instanceHandle)
        {
            Process process = Process.GetProcessesByName(processName).FirstOrDefault() ?? Process.GetProcessesByName(processName + ".exe").FirstOrDefault();
            instanceHandle = process?.MainWindowHandle ?? IntPtr.Zero;
            log.Debug($"GetRunningInstanceHandle {instanceHandle} found for process name='{processName}'");
            return instanceHandle != IntPtr.Zero;
        }

        public static bool TrySwitchToRunningProcess(string processName)
        {
            if (IsProcessAlreadyRunning(processName, out IntPtr instanceHandle))
            {
                log.Debug($"Found another running instance of {processName}, switching to it");
                SwitchToCurrentInstance(instanceHandle);
                return true;
            }

            return false;
        }
    }
}
