using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Resources;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.Win32;
using GalviDex.Base.UI.Controls;
using GalviDex.Shared;


namespace GalviDex.Base
{
	public static class WTForms
	{
        public static Form MainAppForm = null;

        private const int MdiMinPadding = 3;

        private static string defaultMessageHeader = string.Empty;

        public static bool IsDesignMode
        {
            get
            {
                using (var currentProcess = Process.GetCurrentProcess())
                    return currentProcess.ProcessName == "devenv";
            }
        }

        public static void BindControls(object bindingSource, params BindingFormat[] bindingFormats)
        {
            var bfl = new BindingFormatsList();
            foreach (var bf in bindingFormats)
                bfl.Add(bf);
            bfl.Bind(bindingSource);
        }

        public static void UnBindControls(Control[] ctrls)
        {
            foreach (var ctrl in ctrls)
                ctrl.DataBindings.Clear();
        }

        public static void UnBindControls(IEnumerable<BindingFormat> bfs)
        {
            foreach (var bf in bfs)
                bf.Ctrl.DataBindings.Clear();
        }

        /// <summary>
        /// Reads the value from the bound data fields into data bound controls
        /// </summary>
        /// <param name="bfs">list of BindingFormats to use</param>
        public static void ReadValues(IEnumerable<BindingFormat> bfs)
        {
            foreach (var bf in bfs)
            {
                if (bf.Ctrl is MultiColumnComboBox)
                {
                    var oldBindedDS = bf.Ctrl.DataBindings[0].DataSource;
                    bf.Ctrl.DataBindings.Clear();
                    bf.Ctrl.DataBindings.Add("SelectedValue", oldBindedDS, bf.FieldName, true, DataSourceUpdateMode.OnPropertyChanged);
                }
                else
                    bf.Ctrl.RefreshBoundValue();
            }
        }

        public static string DefaultMessageHeader
        {
            get
            {
                if (string.Empty == defaultMessageHeader)
                    defaultMessageHeader = string.Format("{0} {1}.{2}.{3}", Application.ProductName, Info.AppVersion.Major, Info.AppVersion.Minor, Info.AppVersion.Build);
                return defaultMessageHeader;
            }
        }

        public static DialogResult ShowMessageBox(string message, string header = null)
        {
            return showMessageBox(
              message, MessageBoxButtons.OK, MessageBoxIcon.None, header);
        }

        public static DialogResult ShowErrorMessageBox(string message, string header = null)
        {
            return showMessageBox(
              message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, header);
        }

        public static DialogResult ShowYesNoMessageBox(string message, string header = null)
        {
            return showMessageBox(
              message, MessageBoxButtons.YesNo, MessageBoxIcon.Question, header);
        }

        public static DialogResult ShowYesNoCancelMessageBox(string message, string header = null)
        {
            return showMessageBox(
              message, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, header);
        }

        public static DialogResult ShowResultMessageBox(string message, string header = null)
        {
            return showMessageBox(
              message, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, header);
        }

        public static DialogResult ShowInfoMessageBox(string message, string header = null)
        {
            return showMessageBox(
              message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, header);
        }

        public static DialogResult ShowInfoOKCancelMessageBox(string message, string header = null)
        {
            return showMessageBox(
              message, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, header);
        }

        public static DialogResult ShowWarningMessageBox(string message, string header = null)
        {
            return showMessageBox(
              message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, header);
        }

        private static DialogResult showMessageBox(string message,
          MessageBoxButtons mButtons, MessageBoxIcon mIcon, string header = null)
        {
            return MessageBox.Show(message, header ?? DefaultMessageHeader, mButtons, mIcon);
        }

        /// <summary>
        /// Opens the MessageBox to display the error information
        /// </summary>
        /// <param name="err">Exception or string of an error</param>
        /// <param name="header">Header for MessageBox window</param>
        /// <returns></returns>
        public static int ErrorMsgBoxW(object err, string header = null)
        {
            string str = err as Exception != null ? ((Exception)err).Message : err as string;

            // MB_TOPMOST | MB_SETFOREGROUND | MB_ICONERROR
            return NativeMethods.MessageBox(IntPtr.Zero, str, header ?? DefaultMessageHeader
              , 0x00040000u | 0x00010000u | 0x00000010u);
        }

        public static string DefaultErrorMsgPrefix
        {
            get
            {
                return "An error has occured:\n";
            }
        }

        /// <summary>
        /// Displays the error info in the default string format.
        /// </summary>
        /// <param name="ex">the Exception object.</param>
        /// <param name="offerExtendedInfo">If true then offers the extended Error Info MessageBox (displayable as well by the ExtErrorInfo_Click handler)</param>
        /// <param name="displayCallStack">If true, send the call stack to ExtErrorInfoWindow</param>
        public static void DisplayErrorInfo(Exception ex, bool offerExtendedInfo = true, bool displayCallStack = true)
        {
            if (ex.InnerException == null || !offerExtendedInfo)
            {
                WTForms.ShowErrorMessageBox(WTForms.DefaultErrorMsgPrefix + ex.Message);
            }
            else if (WTForms.ShowResultMessageBox(WTForms.DefaultErrorMsgPrefix + ex.Message + "\n" +
              "\nDo you want to see more information?") == DialogResult.OK)
            {
                DisplayExtErrorInfo(ex, true, displayCallStack);
            }
        }

        /// <summary>
        /// Displays an extended error info.
        /// </summary>
        /// <param name="ex">the Exception object.</param>
        /// <param name="displayInnerExceptionsAsWell">If false then don't display inner exceptions - if any available.</param>
        public static void DisplayExtErrorInfo(Exception ex, bool displayInnerExceptionsAsWell, bool displayCallStack = true)
        {
            var msg = displayInnerExceptionsAsWell ? WTDebug.GetInnerExceptionsMessages(ex) : ex.Message;
            if (displayCallStack && ex.StackTrace!=null)
                msg = msg + "\n"+
                    "\nCall stack:\n" + ex.StackTrace;
            WTForms.ShowErrorMessageBox(msg);
        }

        /// <summary>
        /// Returns the string key to compose the Window position ID for a form. Used to save/restore window pos+size in the Windows registry.
        /// </summary>
        /// <param name="app"></param>
        /// <param name="frm"></param>
        /// <returns></returns>
        private static string GetWindowPosRegistryKey(string app, WTForm frm)
        {
            var rootKeyPath = WTDataExchange.GalviDexRegistryRootExists ? "HKEY_CURRENT_USER\\Software\\LanriNor" : "HKEY_CURRENT_USER\\Software\\Datos";
            return String.Format("{0}\\{1}\\WindowPos\\{2}", rootKeyPath, app, frm.StorablePosAndSizeID);
        }

        /// <summary>
        /// Saves the actual Location (X,Y) of the form
        /// </summary>
        /// <param name="app">App to register this option is assigned to</param>
        /// <param name="frm">the form for which to save the values</param>
        public static void SaveWindowPos(string app, WTForm frm)
        {
            var mdiString = string.Empty;
            if (frm.MdiParent != null)
                mdiString = "mdi";

            Registry.SetValue(GetWindowPosRegistryKey(app, frm), mdiString + "X", frm.WindowState == FormWindowState.Normal ? frm.Location.X : frm.RestoreBounds.X);
            Registry.SetValue(GetWindowPosRegistryKey(app, frm), mdiString + "Y", frm.WindowState == FormWindowState.Normal ? frm.Location.Y : frm.RestoreBounds.Y);
        }

        /// <summary>
        /// Saves the actual Size (W,H) of the form
        /// </summary>
        /// <param name="app">App, e.g. WT Calculator</param>
        /// <param name="frm">a form whose size should be saved</param>
        public static void SaveWindowSize(string app, WTForm frm)
        {
            Registry.SetValue(GetWindowPosRegistryKey(app, frm), "W", frm.WindowState == FormWindowState.Normal ? frm.Size.Width : frm.RestoreBounds.Width);
            Registry.SetValue(GetWindowPosRegistryKey(app, frm), "H", frm.WindowState == FormWindowState.Normal ? frm.Size.Height : frm.RestoreBounds.Height);
        }

        public static void SaveMaxWindowState(string app, WTForm frm)
        {
            Registry.SetValue(GetWindowPosRegistryKey(app, frm), "S", (int)frm.WindowState);
        }

        /// <summary>
        /// Gets the saved Location for the form. Throws ItemNotFOundException if there was no save so far.
        /// </summary>
        /// <param name="app">App, e.g. WT Calculator</param>
        /// <param name="frm">a form whose location will be returned</param>
        /// <returns>the Point(X,Y) for the saved position of the form</returns>
        public static Point GetSavedWindowPos(string app, WTForm frm)
        {
            string regPath = GetWindowPosRegistryKey(app, frm);
            int posX = frm.Location.X;
            int posY = frm.Location.Y;
            var mdiString = string.Empty;
            if (frm.MdiParent != null)
                mdiString = "mdi";
            try
            {
                var val = Registry.GetValue(regPath, mdiString + "X", -32768);
                if (val == null)
                    posX = -32768;
                else
                    posX = (int)val;  // No luck: an exception will be thrown (InvalidCastException)

                val = Registry.GetValue(regPath, mdiString + "Y", -32768);
                if (val == null)
                    posY = -32768;
                else
                    posY = (int)val;
            }
            catch
            {
                // Value(s) have not been found then standard values will be used as per initial IW Form position
            }

            if (posX == -32768)
                throw new WTItemNotFoundException("Location (X,Y) values haven't been ever saved for the form: " + frm.Name);
            return new Point(posX, posY);
        }

        /// <summary>
        /// Gets the saved size for the form
        /// </summary>
        /// <param name="app">App, e.g. WT Calculator</param>
        /// <param name="frm">a form whose size should be returned</param>
        /// <returns>the Size(W,H) for the saved size of the form</returns>
        public static Size GetSavedWindowSize(string app, WTForm frm)
        {
            int sizeX = frm.Size.Width;
            int sizeY = frm.Size.Height;

            // Get saved Size values or remains default
            try
            {
                sizeX = (int)Registry.GetValue(GetWindowPosRegistryKey(app, frm), "W", sizeX);
                sizeY = (int)Registry.GetValue(GetWindowPosRegistryKey(app, frm), "H", sizeY);
            }
            catch
            {
                // Value(s) have not been found and then standard value will be used as per initial form Size
            }

            // Check minimum requirements
            if (sizeX < frm.MinimumSize.Width)
                sizeX = frm.MinimumSize.Width;
            if (sizeY < frm.MinimumSize.Height)
                sizeY = frm.MinimumSize.Height;

            // Check maximum requirements
            if (sizeX > frm.MaximumSize.Width)
                if (frm.MaximumSize.Width > 0)
                    sizeX = frm.MaximumSize.Width;
            if (sizeY > frm.MaximumSize.Height)
                if (frm.MaximumSize.Height > 0)
                    sizeY = frm.MaximumSize.Height;

            var geledensize = new Size(sizeX, sizeY);

            return geledensize;
        }

        /// <summary>
        /// Gets the saved state for the form
        /// </summary>
        /// <param name="app">App, e.g. WT Calculator</param>
        /// <param name="frm">a form whose windows state should be restored</param>
        /// <returns>Window's state: Normal or Maximized (but nevel minimized!)</returns>
        public static FormWindowState GetSavedMaxWindowState(string app, WTForm frm)
        {
            // Normal is the default state for any form
            FormWindowState answer = FormWindowState.Normal;

            // Get story, but in error don't changing default
            try
            {
                answer = (FormWindowState)Registry.GetValue(GetWindowPosRegistryKey(app, frm), "S", answer);
            }
            catch
            {
                // Value has not been found and then default normal value will be used
            }

            // No matter what has been saved in the registry, minimized should never be the default
            if (answer == FormWindowState.Minimized)
                return FormWindowState.Normal;
            return answer;
        }


        /// <summary>
        /// Locks/unlocks the control and all others within (if any.)
        /// </summary>
        /// <param name="ctrl">a control to lock</param>
        /// <param name="level">if level is bigger then the laning info of the control, the control will be locked</param>
        public static void SetLocked(Control ctrl, int level)
        {
            SetLocked(ctrl, level,-1);
        }


        public static void SetLocked(Control ctrl, int level, int upLevel)
        {
            int ctrlLevel = getLockLevel(ctrl);
            if (ctrlLevel == -1)
                ctrlLevel = upLevel;
            bool ctrlLocked = ctrlLevel - level > 0;
            foreach (Control cCtrl in ctrl.Controls)
                SetLocked(cCtrl, level, ctrlLevel);

            // Apply lock/unlock now (this is the most time consuming, therefore, we check for children first)
            if (ctrlLevel>0)
            {
                if (ctrl is TextBox)
                    ((TextBox)ctrl).ReadOnly = ctrlLocked;
                else if (ctrl is WTComboBox)
                    ((WTComboBox)ctrl).ReadOnly = ctrlLocked;
                else if (ctrl is ComboBox)
                    ((ComboBox)ctrl).Enabled = !(ctrlLocked);
                else if (ctrl is Button)
                    ((Button)ctrl).Enabled = !(ctrlLocked);
                else if (ctrl is CheckBox)
                    ((CheckBox)ctrl).Enabled = !(ctrlLocked);
            }
        }

        /// <summary>
        /// Extracts the locking/enabling authorization level from the control's Tag string.
        /// If not restriction stated (or no Tag at all) then -1.
        /// </summary>
        /// <param name="ctrl">a control to be lock/unlocked</param>
        /// <returns>level of lock</returns>
        private static int getLockLevel(Control ctrl)
        {
            if (ctrl.Tag == null)
                return -1;

            // Separate all the elements within the Tag info
            foreach (string layer in ctrl.Tag.ToString().Split(new char[] { ' ', '/' }))
            {
                // Check if the L instruction is there and if yes then apply it
                if (layer.ToUpper().StartsWith("L"))
                {
                    try
                    {
                        return Convert.ToInt16(layer.ToUpper().Trim(new char[]{'L'}));
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Places a teventually ospecified form in the form (currently desktop) center
        /// </summary>
        /// <param name="form">a form to be centered</param>
        public static void CenterOnScreen(Form form)
        {
            var hsScreen = Screen.PrimaryScreen;

            form.Left = (hsScreen.Bounds.Width - form.Width) / 2;
            form.Top = (hsScreen.Bounds.Height - form.Height) / 2;
        }

        /// <summary>
        /// Places a form in the owners center
        /// </summary>
        /// <param name="form">a form to be centered</param>
        public static void CenterByOwner(Form form)
        {
            if (form.MdiParent!=null)
            {
                form.Left = form.Parent.Width / 2 - form.Width / 2;
                if (form.Left < 3)
                    form.Left = 3;
                form.Top = form.Parent.Height / 2 - form.Height / 2;
                if (form.Top < 3)
                    form.Top = 3;
            }
            else if (form.Owner != null)
            {
                form.Left = form.Owner.Left + form.Owner.Width / 2 - form.Width / 2;
                form.Top = form.Owner.Top + form.Owner.Height / 2 - form.Height / 2;
                FixPosition(form);
            }
            else
                CenterOnScreen(form);
        }

        /// <summary>
        /// Makes sure that, at least half the form size is within the screen boundaries.
        /// </summary>
        /// <param name="f">the form in question</param>
        public static void FixPosition(Form f)
        {
            // Make sure that, at least, half the form will fit into the screen
            Rectangle screenBounds = Screen.GetWorkingArea(f);
            if (f.Top > screenBounds.Bottom - f.Height / 2)
                f.Top = screenBounds.Bottom - f.Height;
            if (f.Top < screenBounds.Top)
                f.Top = screenBounds.Top;
            if (f.Left > screenBounds.Right - f.Width / 2)
                f.Left = screenBounds.Right - f.Width;
            if (f.Right < screenBounds.Left + f.Width / 2)
                f.Left = screenBounds.Left;
        }

        public static void SuspendDrawing(System.Windows.Forms.Control control)
        {
            NativeMethods.SendMessage(control.Handle, NativeMethods.WM_SETREDRAW, new IntPtr(0), IntPtr.Zero);
        }

        public static void ResumeDrawing(System.Windows.Forms.Control control)
        {
            NativeMethods.SendMessage(control.Handle, NativeMethods.WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
            control.Refresh();
        }

        public static string AskUserForSaveFilePath(string initialDir, string title, string filter)
        {
            using (var sdlg = new SaveFileDialog() { AddExtension = true })
                return AskUserForFilePath(sdlg, initialDir, title, filter);
        }

        public static string AskUserForSaveFilePath(string initialDir, string initialFileName, string title, string filter)
        {
            using (var sdlg = new SaveFileDialog() { AddExtension = true, FileName = initialFileName })
                return AskUserForFilePath(sdlg, initialDir, title, filter);
        }

        /// <summary>
        /// Asks the user to select a single file, filtered as specified
        /// </summary>
        /// <param name="initialDir"></param>
        /// <param name="title"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static string AskUserForOpenFilePath(string initialDir, string title, string filter)
        {
            using (var odlt = new OpenFileDialog() {Multiselect = false})
                return AskUserForFilePath(odlt, initialDir, title, filter);
        }

        public static string AskUserForOpenFilePath(string initialDir, string initialFileName, string title, string filter)
        {
            using (var odlg = new OpenFileDialog() {Multiselect = false, FileName = initialFileName})
                return AskUserForFilePath(odlg, initialDir, title, filter);
        }

        public static string AskUserForFilePath(FileDialog fd, string initialDir, string title, string filter)
        {
            if (initialDir.StartsWith("."))
                fd.InitialDirectory = Path.GetFullPath(Path.Combine(WTDataPaths.FileServerPath, initialDir));
            else
                fd.InitialDirectory = initialDir;
            fd.Filter = filter;
            fd.Title = title;
            if (fd.ShowDialog() == DialogResult.OK)
                return fd.FileName;
            else
                throw new WTUserAbortException("User cancelled file selection dialog");
        }

        public static string[] AskUserForFilePathMulti(string initialDir, string title, string filter)
        {
            using (var odlt = new OpenFileDialog() { Multiselect = true })
            {
                if (initialDir.StartsWith("."))
                    odlt.InitialDirectory = Path.GetFullPath(Path.Combine(WTDataPaths.FileServerPath, initialDir));
                else
                    odlt.InitialDirectory = initialDir;
                odlt.Filter = filter;
                odlt.Title = title;
                if (odlt.ShowDialog() == DialogResult.OK)
                    return odlt.FileNames;
                else
                    throw new WTUserAbortException("User cancelled file selection dialog");
            }
        }

        public static string AskUserForFolderPath(Environment.SpecialFolder rootFolder, string title, string SelectedPath)
        {
            using (var folderBrowserDialog = new FolderBrowserDialog())
            {
                folderBrowserDialog.RootFolder = rootFolder;
                folderBrowserDialog.Description = title;
                if (!String.IsNullOrEmpty(SelectedPath))
                {
                    folderBrowserDialog.SelectedPath = SelectedPath;
                }
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    return folderBrowserDialog.SelectedPath;
                }
                else
                    throw new WTUserAbortException("User cancelled folder selection dialog");
            }
        }

        /// <summary>
        /// Enabled the Lanrinor RemoteControlling button and all switches within bubbles, etc. for Professionals
        /// </summary>
        /// <param name="tdrcControls"></param>
        /// <returns>true, if lanrinor remote control is enabled yes/no.</returns>
        public static bool EnableTDRCControls(Control[] tdrcControls)
        {
            var result = WTApplication.IsWTRCEnabled;
            foreach (var ctrl in tdrcControls)
                ctrl.Enabled = result;
            return result;
        }

        /// <summary>
        /// Enabled the Lanrinor RemoteControlling button and all switches within bubbles, etc. for Professionals
        /// </summary>
        /// <param name="tdrcControls"></param>
        /// <param name="trackingEnabled">Another 'Enabled' type flag to be 'AND'ed with RC Enabled/disabled</param>
        /// <param name="ownerNr">The owner of the RC (usually "Lanrinor Programmer")</param>
        /// <returns>true, if lanrinor remote control is enabled yes/no.</returns>
        public static bool EnableTDRCControls(Control[] tdrcControls, bool trackingEnabled, int? ownerNr)
        {
            var ownerFlag = ownerNr.HasValue ? ownerNr.Value == 0 : true;
            var result = WTApplication.IsWTRCEnabled & trackingEnabled & ownerFlag;

            foreach (var ctrl in tdrcControls)
                ctrl.Enabled = result;
            return result;
        }


        public static bool AdjustPresettingControls(Control[] presettingControls, bool roleRight)
        {
            var adjust = WTLicense.WTLicenseMode == WTKeyLicense.Professional &&
                ModuleLicense.IsRegistered(ModuleLicense.licType.Presetting) && roleRight;

            foreach (var ctrl in presettingControls)
            {
                if (ctrl is Label)
                    (ctrl as Label).Visible = adjust;
                if (ctrl is Button)
                    (ctrl as Button).Enabled = adjust;
            }
            return adjust;
        }

        /// <summary>
        /// Allows to recursively iterating all controls, including in a control container within a form
        /// and apply an action to each control.
        /// 
        /// Example:
        /// WTForms.RecurseControls(this, ctrl => ctrl.BackColor = SystemColors.Control);
        /// will let all controls of a form have the default form control color,
        /// regardless what color was set in Windows Forms ;-)
        /// </summary>
        /// <param name="control">a control antry point for recursion</param>
        /// <param name="action">action to be applied for each control</param>
        public static void RecurseControls(Control control, Action<Control> action)
        {
            try
            {
                action(control);
                foreach (Control ctrl in control.Controls)
                    RecurseControls(ctrl, action);
            }
            catch (Exception ex)
            {
                WTDebug.Exception2Console(ex, true, "");
                throw ex;
            }
        }
    }
}
