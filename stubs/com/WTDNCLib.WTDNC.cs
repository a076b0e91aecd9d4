// Stand-in for the missing pieces of WTDNCLib (the WTDNC COM component that transfers NC programs
// to machine tools): the interface WTDNC, _IWTDNCEvents_Event and ACTIVEXRECEIVEEVENTINFO, plus the
// managed class WTDNCDevice that `new WTDNCLib.WTDNC()` creates instead of the COM class
// WTDNCClass (which Mono cannot create; WTDNCClass in src/WTDNCLib/WTDNCLib.cs is left as it is).
//
// WTDNCDevice is a plain device stand-in. The machine's port is a folder: the Machine settings'
// PortFolder, or <temp>/WTDNC/<Port> (Port defaults to COM1). Send writes the buffer as a file into
// that folder; Read takes the oldest file from it (moving it into its "received" subfolder) into the
// buffer, waiting for one to arrive if the folder is empty, and reports the program name it recognises.
// Settings are "key=value" text under a "[Machine]" or "[Editor]" line, exchanged as byte[].
// Events (OnDone, OnError, OnTimer, OnAbort, OnEditor) are raised with the WTDNCResponse codes
// GalviDex expects; a WTDNC interface cannot carry them (WTDNCClass would have to implement them),
// so subscribe through the class: ((WTDNCLib.WTDNCDevice)winncx).OnDone += ...
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace WTDNCLib
{
    /// <summary>
    /// Kept empty: WTDNCClass (the decompiled [ComImport] class in src/WTDNCLib/WTDNCLib.cs) implements
    /// this interface without events. The events are on WTDNCDevice.
    /// </summary>
    public interface _IWTDNCEvents_Event
    {
    }

    /// <summary>The component's interface; `new WTDNC()` creates the managed WTDNCDevice.</summary>
    [ComImport, Guid("1B8A098C-C351-4D9A-8635-D5C4BB79ED92"), CoClass(typeof(WTDNCDevice))]
    public interface WTDNC : IWTDNC, _IWTDNCEvents_Event
    {
    }

    /// <summary>Info object passed with OnDone after a receive.</summary>
    public class ACTIVEXRECEIVEEVENTINFO
    {
        public ACTIVEXRECEIVEEVENTINFO(string recognizedProgramName, string fileName, int bytes, int lines)
        {
            RecognizedProgramName = recognizedProgramName;
            FileName = fileName;
            Bytes = bytes;
            Lines = lines;
        }

        /// <summary>Program name read from the program (O-number, BEGIN PGM, %_N_..._MPF), else the file name.</summary>
        public string RecognizedProgramName { get; private set; }

        /// <summary>Where the received program was kept (the port's "received" folder).</summary>
        public string FileName { get; private set; }

        public int Bytes { get; private set; }
        public int Lines { get; private set; }
    }

    public class WTDNCDevice : WTDNC
    {
        // WTDNCResponse codes (GalviDex.Base.Enums) and settings types (WTDNCSettings).
        private const short FileLoadDone = 2, FileSaveDone = 3, ReceiveDone = 4, SendDone = 5, EditDone = 6, ClearDone = 7, EditActivatedDone = 10, EditFileSaved = 11;
        private const short MachineSettings = 100, EditorSettings = 101;

        public const int ErrorIO = 1, ErrorNoBuffer = 2;

        private sealed class Buffer
        {
            public int Id;
            public string Text = ""; // lines joined by '\n'
            public string FileName;
            public bool Modified;
            public bool ReadOnly;
            public Form Editor;
        }

        private sealed class FileExt
        {
            public string Description, DefaultPath, Eol;
        }

        private readonly object sync = new object();
        private readonly SynchronizationContext context;
        private readonly Dictionary<int, Buffer> buffers = new Dictionary<int, Buffer>();
        private readonly Dictionary<int, System.Threading.Timer> pendingReads = new Dictionary<int, System.Threading.Timer>();
        private readonly Dictionary<string, FileExt> extensions = new Dictionary<string, FileExt>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> machine = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Port", "COM1" },
            { "PortFolder", "" },
            { "ReceivePollMs", "250" },
        };
        private readonly Dictionary<string, string> editor = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "FontName", "Courier New" },
            { "FontSize", "10" },
        };
        private bool machineModified, editorModified, adminRights;
        private string defaultExtension;
        private int nextId;

        public event _IWTDNCEvents_OnAbortEventHandler OnAbort;
        public event _IWTDNCEvents_OnErrorEventHandler OnError;
        public event _IWTDNCEvents_OnTimerEventHandler OnTimer;
        public event _IWTDNCEvents_OnDoneEventHandler OnDone;
        public event _IWTDNCEvents_OnEditorEventHandler OnEditor;

        public WTDNCDevice()
        {
            // Events of a receive that completes later are raised on the creating (UI) thread when it has a context.
            context = SynchronizationContext.Current;
        }

        /// <summary>The folder standing for the machine's port.</summary>
        public string PortFolder
        {
            get
            {
                string folder = machine["PortFolder"];
                if (string.IsNullOrEmpty(folder))
                {
                    string port = Regex.Replace(machine["Port"] ?? "", "[^A-Za-z0-9_.-]", "_");
                    folder = Path.Combine(Path.Combine(Path.GetTempPath(), "WTDNC"), port.Length == 0 ? "COM1" : port);
                }
                return folder;
            }
        }

        #region events

        private void RaiseDone(int id, short code, object info)
        {
            var h = OnDone;
            if (h != null) h(id, code, info);
        }

        private void RaiseEditor(int id, short code)
        {
            var h = OnEditor;
            if (h != null) h(id, code, null);
        }

        private void RaiseError(int id, int number, string message)
        {
            var h = OnError;
            if (h != null) h(id, number, message);
        }

        private void RaiseTimer(int id, int bytes, int lines)
        {
            var h = OnTimer;
            if (h != null) h(id, bytes, lines);
        }

        private void RaiseAbort(int id)
        {
            var h = OnAbort;
            if (h != null) h(id);
        }

        #endregion

        #region buffers

        private Buffer Get(int id)
        {
            lock (sync)
            {
                Buffer b;
                if (!buffers.TryGetValue(id, out b))
                    throw new ArgumentException("WTDNC: there is no buffer " + id + ".", "dwID");
                return b;
            }
        }

        private static string Normalize(string text)
        {
            return (text ?? "").Replace("\r\n", "\n").Replace('\r', '\n');
        }

        private static int LineCount(string text)
        {
            if (text.Length == 0) return 0;
            int n = text.Count(c => c == '\n');
            return text.EndsWith("\n") ? n : n + 1;
        }

        private string EolFor(string fileName)
        {
            FileExt ext;
            string e = (Path.GetExtension(fileName ?? "") ?? "").TrimStart('.');
            if (e.Length > 0 && extensions.TryGetValue(e, out ext) && !string.IsNullOrEmpty(ext.Eol))
                return ext.Eol;
            return "\r\n";
        }

        private string ResolvePath(string fileName)
        {
            if (Path.IsPathRooted(fileName))
                return fileName;
            FileExt ext;
            string e = (Path.GetExtension(fileName) ?? "").TrimStart('.');
            if (e.Length > 0 && extensions.TryGetValue(e, out ext) && !string.IsNullOrEmpty(ext.DefaultPath))
                return Path.Combine(ext.DefaultPath, fileName);
            return Path.GetFullPath(fileName);
        }

        private static string ReadText(string path)
        {
            return Normalize(File.ReadAllText(path, Latin1));
        }

        private void Write(string path, string text)
        {
            File.WriteAllText(path, text.Replace("\n", EolFor(path)), Latin1);
        }

        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        public virtual int BufferNew()
        {
            lock (sync)
            {
                var b = new Buffer { Id = ++nextId };
                buffers.Add(b.Id, b);
                return b.Id;
            }
        }

        public virtual void BufferClose(int dwID)
        {
            Buffer b = Get(dwID);
            StopRead(dwID);
            if (b.Editor != null)
                b.Editor.Close();
            lock (sync)
                buffers.Remove(dwID);
        }

        public virtual object IsModified(int dwID)
        {
            return Get(dwID).Modified;
        }

        public virtual void SetBufferReadOnly(int dwID, object bFlag)
        {
            Buffer b = Get(dwID);
            b.ReadOnly = Convert.ToBoolean(bFlag, CultureInfo.InvariantCulture);
            var box = b.Editor == null ? null : b.Editor.Controls.OfType<TextBox>().FirstOrDefault();
            if (box != null)
                box.ReadOnly = b.ReadOnly;
        }

        public virtual void SetBufferFilename(int dwID, string strFilename)
        {
            Get(dwID).FileName = strFilename;
        }

        public virtual void LoadFile(int dwID, string strFilename)
        {
            Buffer b = Get(dwID);
            try
            {
                b.Text = ReadText(ResolvePath(strFilename));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                RaiseError(dwID, ErrorIO, ex.Message);
                return;
            }
            b.FileName = strFilename;
            b.Modified = false;
            RaiseDone(dwID, FileLoadDone, null);
        }

        public virtual void SaveFile(int dwID, string strFilename)
        {
            Buffer b = Get(dwID);
            try
            {
                Write(ResolvePath(strFilename), b.Text);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                RaiseError(dwID, ErrorIO, ex.Message);
                return;
            }
            b.FileName = strFilename;
            b.Modified = false;
            RaiseDone(dwID, FileSaveDone, null);
        }

        public virtual void Clear(int dwID)
        {
            Buffer b = Get(dwID);
            b.Modified |= b.Text.Length > 0;
            b.Text = "";
            RaiseDone(dwID, ClearDone, null);
        }

        /// <summary>The buffer's text with '\n' line ends (for callers and tests).</summary>
        public string GetBufferText(int dwID)
        {
            return Get(dwID).Text;
        }

        #endregion

        #region transfer

        private static readonly Regex[] ProgramNamePatterns =
        {
            new Regex(@"^\s*%?\s*(O\d{1,8})\b", RegexOptions.IgnoreCase | RegexOptions.Multiline),
            new Regex(@"\bBEGIN\s+PGM\s+(\S+)", RegexOptions.IgnoreCase),
            new Regex(@"^\s*%_N_(\w+?)_(MPF|SPF)\b", RegexOptions.IgnoreCase | RegexOptions.Multiline),
        };

        /// <summary>The program name a program gives itself, or null.</summary>
        public static string RecognizeProgramName(string text)
        {
            foreach (Regex r in ProgramNamePatterns)
            {
                Match m = r.Match(text ?? "");
                if (m.Success)
                    return m.Groups[1].Value.ToUpperInvariant();
            }
            return null;
        }

        private string SendName(Buffer b, string fromFile)
        {
            string name = !string.IsNullOrEmpty(fromFile) ? Path.GetFileName(fromFile)
                : !string.IsNullOrEmpty(b.FileName) ? Path.GetFileName(b.FileName)
                : null;
            if (string.IsNullOrEmpty(name))
            {
                string ext = defaultExtension ?? "nc";
                name = (RecognizeProgramName(b.Text) ?? "PROGRAM" + b.Id) + "." + ext;
            }
            return name;
        }

        private void Transmit(int id, string name, string text)
        {
            string folder = PortFolder;
            try
            {
                Directory.CreateDirectory(folder);
                string path = Path.Combine(folder, name);
                for (int k = 1; File.Exists(path); k++)
                    path = Path.Combine(folder, Path.GetFileNameWithoutExtension(name) + "~" + k + Path.GetExtension(name));
                string data = text.Replace("\n", EolFor(name));
                File.WriteAllText(path, data, Latin1);
                RaiseTimer(id, Latin1.GetByteCount(data), LineCount(text));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                RaiseError(id, ErrorIO, ex.Message);
                return;
            }
            RaiseDone(id, SendDone, null);
        }

        public virtual void Send(int dwID)
        {
            Buffer b = Get(dwID);
            Transmit(dwID, SendName(b, null), b.Text);
        }

        /// <summary>Sends a file from line startRow on (1-based; 0 or 1 sends all of it).</summary>
        public virtual void SendFromFile(int dwID, string strFilename, int startRow)
        {
            Buffer b = Get(dwID);
            string text;
            try
            {
                text = ReadText(ResolvePath(strFilename));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                RaiseError(dwID, ErrorIO, ex.Message);
                return;
            }
            if (startRow > 1)
            {
                string[] lines = text.Split('\n');
                text = string.Join("\n", lines.Skip(Math.Min(startRow - 1, lines.Length)));
            }
            Transmit(dwID, SendName(b, strFilename), text);
        }

        /// <summary>The oldest program waiting in the port folder, or null.</summary>
        private string NextIncoming()
        {
            string folder = PortFolder;
            if (!Directory.Exists(folder))
                return null;
            return new DirectoryInfo(folder).GetFiles()
                .OrderBy(f => f.LastWriteTimeUtc).ThenBy(f => f.Name, StringComparer.Ordinal)
                .Select(f => f.FullName).FirstOrDefault();
        }

        /// <summary>Takes one waiting program into the buffer. False when none is waiting.</summary>
        private bool TryReceive(int id)
        {
            Buffer b;
            lock (sync)
                if (!buffers.TryGetValue(id, out b))
                    return true; // buffer closed: stop waiting
            string incoming = NextIncoming();
            if (incoming == null)
                return false;
            string text, kept;
            int bytes;
            try
            {
                byte[] data = File.ReadAllBytes(incoming);
                bytes = data.Length;
                text = Normalize(Latin1.GetString(data));
                string received = Path.Combine(Path.GetDirectoryName(incoming), "received");
                Directory.CreateDirectory(received);
                kept = Path.Combine(received, DateTime.Now.ToString("yyyyMMdd-HHmmssfff", CultureInfo.InvariantCulture) + "-" + Path.GetFileName(incoming));
                File.Move(incoming, kept);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                RaiseError(id, ErrorIO, ex.Message);
                return true;
            }
            b.Text = text;
            b.Modified = true;
            int lines = LineCount(text);
            RaiseTimer(id, bytes, lines);
            string name = RecognizeProgramName(text) ?? Path.GetFileNameWithoutExtension(incoming);
            RaiseDone(id, ReceiveDone, new ACTIVEXRECEIVEEVENTINFO(name, kept, bytes, lines));
            return true;
        }

        /// <summary>Receives a program into the buffer; waits (polling the port folder) until one arrives or AbortCommand.</summary>
        public virtual void Read(int dwID)
        {
            Get(dwID);
            StopRead(dwID);
            if (TryReceive(dwID))
                return;
            int period = Math.Max(20, int.Parse(machine["ReceivePollMs"], CultureInfo.InvariantCulture));
            int busy = 0;
            System.Threading.Timer timer = null;
            timer = new System.Threading.Timer(_ =>
            {
                if (Interlocked.Exchange(ref busy, 1) == 1)
                    return;
                try
                {
                    lock (sync)
                    {
                        System.Threading.Timer current;
                        if (!pendingReads.TryGetValue(dwID, out current) || current != timer)
                            return;
                        if (NextIncoming() == null)
                            return;
                        pendingReads.Remove(dwID);
                    }
                    timer.Dispose();
                    if (context != null)
                        context.Post(__ => TryReceive(dwID), null);
                    else
                        TryReceive(dwID);
                }
                finally
                {
                    Interlocked.Exchange(ref busy, 0);
                }
            }, null, Timeout.Infinite, Timeout.Infinite);
            lock (sync)
                pendingReads[dwID] = timer;
            timer.Change(period, period);
        }

        private bool StopRead(int id)
        {
            System.Threading.Timer timer;
            lock (sync)
            {
                if (!pendingReads.TryGetValue(id, out timer))
                    return false;
                pendingReads.Remove(id);
            }
            timer.Dispose();
            return true;
        }

        /// <summary>Stops a waiting receive of that buffer and raises OnAbort.</summary>
        public virtual void AbortCommand(int dwID)
        {
            if (StopRead(dwID))
                RaiseAbort(dwID);
        }

        /// <summary>True when no receive is waiting and no editor window is open.</summary>
        public virtual object CanClose()
        {
            lock (sync)
                return pendingReads.Count == 0 && buffers.Values.All(b => b.Editor == null);
        }

        #endregion

        #region editor and comparison

        private Font EditorFont()
        {
            float size;
            if (!float.TryParse(editor["FontSize"], NumberStyles.Float, CultureInfo.InvariantCulture, out size) || size <= 0)
                size = 10;
            return new Font(editor["FontName"], size);
        }

        /// <summary>
        /// Opens the buffer in an editor window (not modal). OnEditor: 10 when shown, 11 when saved to the
        /// buffer's file, 6 when closed; closing keeps the edited text in the buffer.
        /// </summary>
        public virtual void Edit(int dwID)
        {
            Buffer b = Get(dwID);
            if (b.Editor != null)
            {
                b.Editor.Activate();
                return;
            }
            var form = new Form { Text = "WTDNC - " + (b.FileName ?? "Buffer " + b.Id), ClientSize = new Size(700, 500) };
            var box = new TextBox
            {
                Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, AcceptsTab = true, AcceptsReturn = true,
                Dock = DockStyle.Fill, Font = EditorFont(), ReadOnly = b.ReadOnly,
                Text = b.Text.Replace("\n", Environment.NewLine),
            };
            var save = new Button { Text = "Save", Dock = DockStyle.Bottom };
            Action apply = () =>
            {
                string text = Normalize(box.Text);
                if (text != b.Text)
                {
                    b.Text = text;
                    b.Modified = true;
                }
            };
            save.Click += (s, e) =>
            {
                apply();
                if (string.IsNullOrEmpty(b.FileName))
                    return;
                try
                {
                    Write(ResolvePath(b.FileName), b.Text);
                    b.Modified = false;
                    RaiseEditor(b.Id, EditFileSaved);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    RaiseError(b.Id, ErrorIO, ex.Message);
                }
            };
            save.Enabled = !b.ReadOnly;
            form.Controls.Add(box);
            form.Controls.Add(save);
            form.Shown += (s, e) => RaiseEditor(b.Id, EditActivatedDone);
            form.FormClosed += (s, e) =>
            {
                if (!box.ReadOnly)
                    apply();
                b.Editor = null;
                RaiseEditor(b.Id, EditDone);
            };
            b.Editor = form;
            form.Show();
        }

        /// <summary>Compares the buffer with a file and shows the differing lines.</summary>
        public virtual void CompareWithFile(int dwID, string strFilename)
        {
            Buffer b = Get(dwID);
            string other;
            try
            {
                other = ReadText(ResolvePath(strFilename));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                RaiseError(dwID, ErrorIO, ex.Message);
                return;
            }
            string report = CompareTexts(b.Text, other, strFilename);
            using (var form = new Form { Text = "WTDNC - compare with " + strFilename, ClientSize = new Size(700, 400), StartPosition = FormStartPosition.CenterParent })
            {
                form.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = EditorFont(), Text = report.Replace("\n", Environment.NewLine) });
                form.ShowDialog();
            }
        }

        /// <summary>Line-by-line comparison: "line N" followed by "&lt; buffer" and "&gt; file" lines; "identical" when equal.</summary>
        public static string CompareTexts(string buffer, string file, string fileName)
        {
            string[] a = Normalize(buffer).TrimEnd('\n').Split('\n'), c = Normalize(file).TrimEnd('\n').Split('\n');
            var sb = new StringBuilder();
            for (int i = 0; i < Math.Max(a.Length, c.Length); i++)
            {
                string x = i < a.Length ? a[i] : null, y = i < c.Length ? c[i] : null;
                if (x == y)
                    continue;
                sb.Append("line ").Append(i + 1).Append('\n');
                if (x != null) sb.Append("< ").Append(x).Append('\n');
                if (y != null) sb.Append("> ").Append(y).Append('\n');
            }
            return sb.Length == 0 ? "The buffer and " + fileName + " are identical.\n" : sb.ToString();
        }

        #endregion

        #region settings

        private Dictionary<string, string> Settings(short type)
        {
            if (type == MachineSettings) return machine;
            if (type == EditorSettings) return editor;
            throw new ArgumentException("WTDNC: settings type must be 100 (Machine) or 101 (Editor), not " + type + ".", "wType");
        }

        private static string SectionName(short type)
        {
            return type == MachineSettings ? "Machine" : "Editor";
        }

        private string SettingsText(short type)
        {
            var sb = new StringBuilder("[" + SectionName(type) + "]\n");
            foreach (var kv in Settings(type))
                sb.Append(kv.Key).Append('=').Append(kv.Value).Append('\n');
            return sb.ToString();
        }

        /// <summary>
        /// Reads "[Machine]"/"[Editor]" sections of key=value lines, applies them only when all of the
        /// text is well formed, and returns the settings types it touched.
        /// </summary>
        private List<short> ApplySettingsText(string text, params short[] allowed)
        {
            var parsed = new List<KeyValuePair<short, KeyValuePair<string, string>>>();
            var touched = new List<short>();
            short type = 0;
            foreach (string raw in Normalize(text).Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string section = line.Substring(1, line.Length - 2).Trim();
                    type = string.Equals(section, "Machine", StringComparison.OrdinalIgnoreCase) ? MachineSettings
                        : string.Equals(section, "Editor", StringComparison.OrdinalIgnoreCase) ? EditorSettings
                        : (short)0;
                    if (type == 0 || (allowed.Length > 0 && Array.IndexOf(allowed, type) < 0))
                        throw new FormatException("WTDNC settings: section " + line + " is unknown or not allowed here.");
                    if (!touched.Contains(type))
                        touched.Add(type);
                    continue;
                }
                int eq = line.IndexOf('=');
                if (type == 0 || eq <= 0)
                    throw new FormatException("WTDNC settings: \"key=value\" under [Machine] or [Editor] expected, not \"" + line + "\".");
                parsed.Add(new KeyValuePair<short, KeyValuePair<string, string>>(type,
                    new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim())));
            }
            foreach (var p in parsed)
                Settings(p.Key)[p.Value.Key] = p.Value.Value;
            return touched;
        }

        public virtual object GetSettings(short wType)
        {
            return Encoding.UTF8.GetBytes(SettingsText(wType));
        }

        /// <summary>Takes settings as given by GetSettings (byte[]) or as text.</summary>
        public virtual void SetSettings(object vValue)
        {
            string text = vValue is byte[] ? Encoding.UTF8.GetString((byte[])vValue) : vValue as string;
            if (text == null)
                throw new ArgumentException("WTDNC settings must be a byte array or a string.", "vValue");
            foreach (short type in ApplySettingsText(text))
            {
                if (type == MachineSettings) machineModified = false;
                else editorModified = false;
            }
        }

        public virtual object IsSettingsModified(short wType)
        {
            Settings(wType);
            return wType == MachineSettings ? machineModified : editorModified;
        }

        public virtual void ExportSettings(short wType, string strFilename)
        {
            File.WriteAllText(strFilename, SettingsText(wType), Encoding.UTF8);
            if (wType == MachineSettings) machineModified = false;
            else editorModified = false;
        }

        public virtual void ImportSettings(string strFilename)
        {
            SetSettings(File.ReadAllText(strFilename, Encoding.UTF8));
        }

        /// <summary>Machine settings can be changed in the property dialog only with admin rights.</summary>
        public virtual void SetAdminRights(object bFlag)
        {
            adminRights = Convert.ToBoolean(bFlag, CultureInfo.InvariantCulture);
        }

        /// <summary>Records a file type: its extension, description, default folder and line end.</summary>
        public virtual void AddFileExtInfo(string strFileExtension, string strDescription, string strDefaultPath, object strEOL, object bDefaultExtension)
        {
            string ext = (strFileExtension ?? "").TrimStart('.');
            extensions[ext] = new FileExt
            {
                Description = strDescription,
                DefaultPath = strDefaultPath,
                Eol = strEOL == null || strEOL is DBNull || strEOL is Missing ? "\r\n" : Convert.ToString(strEOL, CultureInfo.InvariantCulture),
            };
            if (bDefaultExtension != null && !(bDefaultExtension is DBNull) && !(bDefaultExtension is Missing) && Convert.ToBoolean(bDefaultExtension, CultureInfo.InvariantCulture))
                defaultExtension = ext;
        }

        /// <summary>Edits both settings as text; the Machine part is read-only without admin rights.</summary>
        public virtual void ShowPropertyDialog()
        {
            using (var form = new Form { Text = "WTDNC settings", ClientSize = new Size(520, 360), StartPosition = FormStartPosition.CenterParent })
            {
                var machineBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Top, Height = 150, Text = SettingsText(MachineSettings).Replace("\n", Environment.NewLine), ReadOnly = !adminRights };
                var editorBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = SettingsText(EditorSettings).Replace("\n", Environment.NewLine) };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                form.Controls.Add(editorBox);
                form.Controls.Add(machineBox);
                form.Controls.Add(buttons);
                if (form.ShowDialog() != DialogResult.OK)
                    return;
                string oldMachine = SettingsText(MachineSettings), oldEditor = SettingsText(EditorSettings);
                try
                {
                    if (adminRights)
                        ApplySettingsText(machineBox.Text, MachineSettings);
                    ApplySettingsText(editorBox.Text, EditorSettings);
                }
                catch (FormatException ex)
                {
                    MessageBox.Show(ex.Message, form.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                machineModified |= SettingsText(MachineSettings) != oldMachine;
                editorModified |= SettingsText(EditorSettings) != oldEditor;
            }
        }

        #endregion

        #region members of IWTDNC that GalviDex does not use

        void IWTDNC.ShowDebugWindow() { throw Unused("ShowDebugWindow"); }
        void IWTDNC.CloseDebugWindow() { throw Unused("CloseDebugWindow"); }
        object IWTDNC.MapBufferIDtoObj(int dwID) { throw Unused("MapBufferIDtoObj"); }
        object IWTDNC.getCOMInterface() { throw Unused("getCOMInterface"); }
        void IWTDNC.Compare(int dwID) { throw Unused("Compare"); }
        void IWTDNC.SendRawFromFile(int dwID, string strFilename, int startPos, int length) { throw Unused("SendRawFromFile"); }
        void IWTDNC.ReadRawToFile(int dwID, string strFilename) { throw Unused("ReadRawToFile"); }
        void IWTDNC.AboutBox() { throw Unused("AboutBox"); }

        private static NotSupportedException Unused(string member)
        {
            return new NotSupportedException("WTDNC." + member + " is not provided by the stand-in (GalviDex does not call it).");
        }

        #endregion
    }
}
