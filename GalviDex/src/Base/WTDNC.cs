/*
 * Wraps a single WTDNCLib component instance, reached through GetInstance, and keys its editor
 * buffers by NC object file number. BufferNew opens a component buffer and records its id in
 * BufferList; the file, edit, transfer and compare methods look that id up and pass it to the
 * component. A buffer must therefore exist for a file number before any of those methods is called
 * for it. The component's callbacks are raised again as this class's own events, with the command
 * id dropped and the command type cast to WTDNCResponse.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalviDex.Base
{
    public class WTDNC
    {

        private WTDNCLib.WTDNC winncx;
        /// <summary>
        /// Maps each NC object file number to its open component buffer; BufferNew and BufferClose
        /// keep this map matching the buffers opened in the component.
        /// </summary>
        public Dictionary<long, DNCBuffer> BufferList;
        private WTDNC()
        {
            BufferList = new Dictionary<long, DNCBuffer>();
            // The same object is stored in winncx and cast to the device type, so calls and
            // callbacks go to one component.
            var device = (WTDNCLib.WTDNCDevice)(winncx = new WTDNCLib.WTDNC());
            device.OnDone += winncx_OnDone; device.OnError += winncx_OnError; device.OnTimer += winncx_OnTimer;
            device.OnAbort += winncx_OnAbort; device.OnEditor += winncx_OnEditor;
        }


        private static WTDNC instance;

        ~WTDNC()
        {
            Marshal.ReleaseComObject(winncx);
        }



        /// <summary>
        /// The first call creates the wrapper, and with it the component; every later call returns
        /// that same object.
        /// </summary>
        public static WTDNC GetInstance()
        {
            if (instance == null)
            {
                instance = new WTDNC();
            }

            return instance;
        }

        // DNC Wrapper Events
        #region DNC wrapper event code
       public delegate void DNCOnEditorEventHandler(WTDNCResponse resp);
       public delegate void DNCOnErrorEventHandler(int ErrorNr, string ErrorMessage);
       public delegate void DNCOnAbortEventHandler();
       public delegate void DNCOnDoneEventHandler(WTDNCResponse resp, string RcvProgramName);
       public delegate void DNCOnTimerEventHandler(int BytesDone, int LinesDone);
        #endregion

        public event DNCOnEditorEventHandler OnEditor;
        /// <summary>
        /// The command id and info object are ignored; only the command type reaches OnEditor.
        /// </summary>
        private void winncx_OnEditor(int dwCmdID, short wCmdType, object objInfo)
        {
            if (OnEditor != null) OnEditor((WTDNCResponse)wCmdType);
        }

        public event DNCOnErrorEventHandler OnError;
        private void winncx_OnError(int dwCmdID, int dwErrorNr, string strError)
        {
            if (OnError != null) OnError(dwErrorNr, strError);
        }

        public event DNCOnAbortEventHandler OnAbort;
        private void winncx_OnAbort(int dwCmdID)
        {
            if (OnAbort != null) OnAbort();
        }

        public event DNCOnDoneEventHandler OnDone;
        /// <summary>
        /// The received program name is filled in only when the info object is receive-event info;
        /// for other commands, handlers get an empty name.
        /// </summary>
        private void winncx_OnDone(int dwCmdID, short wCmdType, object objInfo)
        {
            var handle = OnDone;
            string name = "";
            if(objInfo is WTDNCLib.ACTIVEXRECEIVEEVENTINFO)
            {
                name = ((WTDNCLib.ACTIVEXRECEIVEEVENTINFO)objInfo).RecognizedProgramName;
            }
            if (handle != null) OnDone((WTDNCResponse)wCmdType, name);
        }

        public event DNCOnTimerEventHandler OnTimer;
        private void winncx_OnTimer(int dwCmdID, int dwBytesDone, int dwLinesDone)
        {
            if (OnTimer != null) OnTimer(dwBytesDone, dwLinesDone);
        }

        public bool CanClose()
        {
            return (bool)winncx.CanClose();
        }

        /// <summary>
        /// Throws KeyNotFoundException when no buffer was created for the number, and every
        /// per-buffer method below passes that on.
        /// </summary>
        public int GetBufferId(long NCObjectFileNr)
        {
            return BufferList[NCObjectFileNr].Id;
            
        }

        public bool BufferExists(long NCObjectFileNr)
        {
            DNCBuffer buffer;

            return BufferList.TryGetValue(NCObjectFileNr, out buffer);
        }

        /// <summary>
        /// A second BufferNew for the same number first closes the old component buffer, so a
        /// number never holds two. For example, file 42 holding buffer 3 gets buffer 3 closed
        /// before the new id replaces it.
        /// </summary>
        public void BufferNew(long NCObjectFileNr)
        {
            DNCBuffer buffer;

            if (BufferList.TryGetValue(NCObjectFileNr, out buffer))
            {
                winncx.BufferClose(buffer.Id);
            }

            BufferList[NCObjectFileNr] = new DNCBuffer(winncx.BufferNew());
        }

        /// <summary>
        /// A file number with no buffer is ignored.
        /// </summary>
        public void BufferClose(long NCObjectFileNr)
        {
            DNCBuffer buffer;

            if (BufferList.TryGetValue(NCObjectFileNr, out buffer))
            {
                winncx.BufferClose(buffer.Id);
                BufferList.Remove(NCObjectFileNr);
            }
        }

        private bool IsModified(int BufferId)
        {
            return (bool)winncx.IsModified(BufferId);
        }

        public void LoadFile(long NCObjectFileNr, string FileName)
        {
            winncx.LoadFile(this.GetBufferId(NCObjectFileNr), FileName);
        }

        public void Edit(long NCObjectFileNr)
        {
            winncx.Edit(this.GetBufferId(NCObjectFileNr));
        }

        public byte[] GetSettings(WTDNCSettings wTDNCSettings)
        {
            return (byte[])winncx.GetSettings((short)wTDNCSettings);
        }

        public void SetSettings(byte[] DNCSettings)
        {
            winncx.SetSettings(DNCSettings);
        }

        public void ShowPropertyDialog()
        {
            winncx.ShowPropertyDialog();
        }

        public void ExportSettings(WTDNCSettings wTDNCSettings, string FileName)
        {
            winncx.ExportSettings((short)wTDNCSettings, FileName);
        }

        /// <summary>
        /// Any exception is swallowed, including the failed lookup for a missing buffer, so
        /// aborting a file with no buffer does nothing.
        /// </summary>
        public void AbortCommand(long NCObjectFileNr)
        {
            try
            {
                winncx.AbortCommand(this.GetBufferId(NCObjectFileNr));
            }
            catch { }
        }

        public void ImportSettings(string FileName)
        {
            winncx.ImportSettings(FileName);
        }

        /// <summary>
        /// Normalizes the arguments for the component. Leading dots are stripped, so ".nc" and
        /// "..nc" both become "nc", and null strings become empty. The file format becomes a line
        /// ending: CR LF for DOS_Format and LF for any other format.
        /// </summary>
        public void AddFileExtInfo(string strFileExtension, string strDescription, string strDefaultPath, FILE_FORMAT fFormat, bool bDefaultExtension)
        {
            ((WTDNCLib.IWTDNC)winncx).AddFileExtInfo(
                (strFileExtension??"").TrimStart(new char[] { '.' }),
                strDescription??"",
                strDefaultPath??"",
                fFormat == FILE_FORMAT.DOS_Format ? "\r\n" : "\n",
                bDefaultExtension);
        }

        public void SetAdminRights(bool hasRight)
        {
            winncx.SetAdminRights(hasRight);
        }


        public void Clear(long NCObjectFileNr)
        {
            winncx.Clear(this.GetBufferId(NCObjectFileNr));
        }

        public void SetBufferReadOnly(long NCObjectFileNr, bool readOnly)
        {
            winncx.SetBufferReadOnly(this.GetBufferId(NCObjectFileNr), readOnly);
        }

        public bool IsSettingsModified(WTDNCSettings wTDNCSettings)
        {
            return (bool)winncx.IsSettingsModified((short)wTDNCSettings);
        }

        public void SetBufferFileName(long NCObjectFileNr, string FileName)
        {
            winncx.SetBufferFilename(this.GetBufferId(NCObjectFileNr), FileName);
        }

        public void SaveFile(long NCObjectFileNr, string FileName)
        {
            winncx.SaveFile(this.GetBufferId(NCObjectFileNr), FileName);
        }

        public void Read(long NCObjectFileNr)
        {
            winncx.Read(this.GetBufferId(NCObjectFileNr));
        }

        public void Send(long NCObjectFileNr)
        {
            winncx.Send(this.GetBufferId(NCObjectFileNr));
        }

        public void SendFromFile(long NCObjectFileNr, string FileName, int StartLine)
        {
            winncx.SendFromFile(this.GetBufferId(NCObjectFileNr), FileName, StartLine);
        }

        public void CompareWithFile(long NCObjectFileNr, string FileName)
        {
            winncx.CompareWithFile(this.GetBufferId(NCObjectFileNr), FileName);
        }

        /// <summary>
        /// Unlike the per-buffer methods, a file number without a buffer returns false instead of
        /// throwing.
        /// </summary>
        public bool CheckBufferChanged(long NCObjectFileNr)
        {
            DNCBuffer buffer;
            if (!BufferList.TryGetValue(NCObjectFileNr, out buffer))
                return false;
            return IsModified(buffer.Id);
        }

        /// <summary>
        /// Returns, in a new dictionary, only the buffers the component reports as modified, asking
        /// the component once for each open buffer.
        /// </summary>
        public Dictionary<long, DNCBuffer> OpenBuffers()
        {
            return (BufferList.Where(bItem => IsModified(bItem.Value.Id))).ToDictionary(bItem => bItem.Key, bItem => bItem.Value);
        }

    }

}
