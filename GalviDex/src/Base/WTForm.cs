/*
 * Base window class that the application's forms derive from. When the main window is an MDI
 * container, each form attaches to it, and it restores and saves its position and size through
 * WTForms helpers. On load it translates its controls with a FormTranslator built from a
 * WTLanguage, and it maps custom window messages to cancellation or to the WMReceived event. The
 * constructor runs InitializeComponent to wire the handlers, then SetMDIOptions, then Initialize
 * with the default data provider and language. Subclasses may call Initialize again with their own
 * provider and language. The numbered message-box helpers look up text in WTLang and use the
 * supplied text as a fallback.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace GalviDex.Base
{
    public class WTForm : Form
    {
        public const int GroupTreeForm_UID = 1;

        /// <summary>
        /// One observer instance, taken from GetInstance, is shared by every form.
        /// </summary>
        protected static readonly WTEntityChangeObserver WTEntityChangeObserver =
            WTEntityChangeObserver.GetInstance();

        /// <summary>
        /// Receives the debug lines written by Translate and ShowHelp.
        /// </summary>
        private static readonly Logger log = LogManager.GetLogger(
            MethodBase.GetCurrentMethod().DeclaringType,
            LogDestination.None,
            "%date %exacttime [%pid-%thread] %level %class - %message"
        );

        /// <summary>
        /// Rebuilt on every Initialize call, and created lazily by Translate if it is still null
        /// while WTLang is set.
        /// </summary>
        protected FormTranslator Translator;

        /// <summary>
        /// Created in the constructor, handed to the Translator just before translating, and
        /// disposed in Dispose.
        /// </summary>
        public readonly ToolTip toolTipWT;
        /// <summary>
        /// Dependent forms: they are closed on FormClosing and cancelled by CancelForm.
        /// </summary>
        protected FormsGroup ChildForms;
        /// <summary>
        /// Set to true only by CancelForm and never reset in this class, so it shows whether the
        /// form ended through cancellation.
        /// </summary>
        protected bool IsCancelled;

        private readonly System.ComponentModel.IContainer _components;
        /// <summary>
        /// Starts as an empty array, so EnableDataBoundControls and IsDataBound work before a
        /// subclass fills it.
        /// </summary>
        protected BindingFormat[] BindingFormats;

        protected TempSettings TS = TempSettings.GetInstance();
        /// <summary>
        /// Starts true to match a window that is drawing normally, so the first change to false is
        /// the one that sends a message.
        /// </summary>
        private bool _Painting = true;

        /// <summary>
        /// InitializeComponent must run first so the event handlers exist. SetMDIOptions then reads
        /// the main form, and Initialize picks the language from the WTLanguageInfo attribute of
        /// the runtime (derived) type.
        /// </summary>
        protected WTForm()
        {
            InitializeComponent();
            SetMDIOptions();

            StartPosition = FormStartPosition.CenterParent;

            BindingFormats = new BindingFormat[0];

            toolTipWT = new ToolTip();
            ChildForms = new FormsGroup();
            IsCancelled = false;

            // Lets F1 reach WTForm_KeyDown even when a child control has the focus.
            KeyPreview = true;
            HideOnClose = false;

            Initialize();

            // When HideOnClose is true, closing is cancelled and the form is only hidden, so the
            // same instance can be shown again.
            Closing += (_, ea) =>
            {
                ea.Cancel = HideOnClose;
                if (HideOnClose)
                    Hide();
            };
        }

        /// <summary>
        /// Compared with the WParam of WM_CLOSEALLWTFORMS in WndProc. The default of 0 only matches
        /// a broadcast WParam of 0.
        /// </summary>
        protected virtual int UniqueID
        {
            get { return 0; }
        }

        public bool HideOnClose { get; set; }

        protected WTDataProvider WTDP { get; set; }

        protected WTLanguage WTLang { get; set; }

        /// <summary>
        /// Setting false sends WM_SETREDRAW 0 to stop repainting. Setting true re-enables painting
        /// and invalidates the form and its children so changes made meanwhile show up. Setting the
        /// current value again sends nothing.
        /// </summary>
        protected bool Painting
        {
            get => _Painting;
            set
            {
                if (value != _Painting)
                {
                    _Painting = value;
                    NativeMethods.SendMessage(Handle,
                        NativeMethods.WM_SETREDRAW, new IntPtr(_Painting ? 1 : 0),
                        IntPtr.Zero);

                    if (_Painting)
                        Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Defaults to the form Name.
        /// </summary>
        public virtual string StorablePosAndSizeID
        {
            get => Name;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _components?.Dispose();
            if (disposing) toolTipWT?.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        ///     Wraps GetCustomAttribute&lt;T&gt; for retrieving single custom attributes from forms.
        /// </summary>
        /// <typeparam name="T">Custom Attribute</typeparam>
        /// <returns>Instance of custom attribute attached to form or null if none.</returns>
        protected T GetSingleCustomAttribute<T>()
        {
            // GetCustomAttributes with inherit true also finds attributes on base classes. When
            // several match, the first one is returned; when none match, the result is null.
            return (T) GetType().GetCustomAttributes(typeof(T), true).FirstOrDefault<object>();
        }

        /// <summary>
        /// A null wtDP falls back to the default provider. A null wtLang falls back to the instance
        /// for the prefix of the form's WTLanguageInfo attribute, or to the default language if the
        /// form has none.
        /// </summary>
        protected void Initialize(WTDataProvider wtDP = null, WTLanguage wtLang = null)
        {
            WTDP = wtDP ?? WTDataProvider.GetDefaultInstance();

            if (wtLang != null)
                WTLang = wtLang;
            else
            {
                var wtlAs = GetSingleCustomAttribute<WTLanguageInfo>();
                WTLang = wtlAs == null
                    ? WTLanguage.GetDefaultInstance()
                    : WTLanguage.GetInstance(wtlAs.Prefix, false);
            }

            Translator = new FormTranslator(WTLang, this);
        }

        /// <summary>
        /// Two handlers are attached to Activated: the first resumes drawing of the main form, the
        /// second raises the static WTFormActivated event.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(WTForm));
            SuspendLayout();

            AutoValidate = AutoValidate.EnableAllowFocusChange;
            ClientSize = new Size(284, 262);
            Font = new Font("Microsoft Sans Serif", 8.25F);
            FormBorderStyle = FormBorderStyle.None;
            Icon = (Icon) resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "WTForm";
            Activated += WTForm_Activated;
            FormClosing += (_, __) => { ChildForms?.CloseAll(); };
            FormClosed += WTForm_FormClosed;
            Load += WTForm_Load;
            VisibleChanged += WTForm_VisibleChanged;
            HandleCreated += WTForm_HandleCreated;
            KeyDown += WTForm_KeyDown;
            Activated += (sender, _) => { OnWTFormActivated(sender, EventArgs.Empty); };
            ResumeLayout(false);
        }

        /// <summary>
        /// Static, so it fires on activation of any WTForm, with the activated form as sender.
        /// Subscribers stay referenced until they unsubscribe.
        /// </summary>
        public static event EventHandler<EventArgs> WTFormActivated;

        private static void OnWTFormActivated(object sender, EventArgs e)
        {
            var handler = WTFormActivated;
            handler?.Invoke(sender, e);
        }

        /// <summary>
        /// Pairs with WTForm_HandleCreated: the main form's drawing is suspended when another
        /// form's handle is created and resumed once that form is activated. The main form itself
        /// never triggers either.
        /// </summary>
        private void WTForm_Activated(object sender, EventArgs e)
        {
            if (WTForms.MainAppForm != null && !WTForms.MainAppForm.IsDisposed &&
                WTForms.MainAppForm is IWTMainForm && !(this is IWTMainForm))
                WTForms.ResumeDrawing(WTForms.MainAppForm);
        }

        private void WTForm_HandleCreated(object sender, EventArgs e)
        {
            if (WTForms.MainAppForm != null && !WTForms.MainAppForm.IsDisposed &&
                WTForms.MainAppForm is IWTMainForm && !(this is IWTMainForm))
                WTForms.SuspendDrawing(WTForms.MainAppForm);
        }

        private void WTForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                ShowHelp();
        }

        protected static bool IsDesignMode => WTForms.IsDesignMode;

        /// <summary>
        /// Skipped in the designer. Label heights are adjusted before position and size are
        /// restored, and translation comes last.
        /// </summary>
        private void WTForm_Load(object sender, EventArgs e)
        {
            if (!IsDesignMode)
            {
                UpdateStyles();
                if (NativeMethods.IsMono) // Mono draws no label text lower than 14 pixels; the designers set 13
                    RecurseControls(c => { if (c is Label && c.MinimumSize.Height < 14) c.MinimumSize = new Size(c.MinimumSize.Width, 14); });
                SetLocationAndSize(true);
                Translate();
            }
        }

        /// <summary>
        /// The event-handler signature lets this be attached directly to an event; it just
        /// activates the form.
        /// </summary>
        protected void Activate(object sender, EventArgs e)
        {
            base.Activate();
        }

        /// <summary>
        /// Releases the main menu lock that WTForm_VisibleChanged sets for single MDI clients.
        /// </summary>
        private void WTForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this is IWTSingleMDIClient &&
                WTForms.MainAppForm is IWTMainForm)
                ((IWTMainForm) WTForms.MainAppForm).MenuLocked = false;
        }

        /// <summary>
        /// On hide, the state is saved unless the form is minimized, so minimized bounds are never
        /// stored. On show, the main form is asked to close its subforms (receiving this form) and
        /// its menu is locked until the form hides or closes.
        /// </summary>
        private void WTForm_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
            {
                if (WindowState != FormWindowState.Minimized)
                    SaveWindowState();

                if (this is IWTSingleMDIClient &&
                    WTForms.MainAppForm is IWTMainForm)
                    ((IWTMainForm) WTForms.MainAppForm).MenuLocked = false;
            }
            else
            {
                if (this is IWTSingleMDIClient &&
                    WTForms.MainAppForm != null && !WTForms.MainAppForm.IsDisposed &&
                    WTForms.MainAppForm is IWTMainForm)
                {
                    var mainForm = (IWTMainForm) WTForms.MainAppForm;
                    mainForm.CloseAllSubforms(this);
                    mainForm.MenuLocked = true;
                }
            }
        }

        /// <summary>
        /// The position is always saved; size and maximized state are saved only for resizable
        /// forms, using the same test as SetLocationAndSize.
        /// </summary>
        private void SaveWindowState()
        {
            WTForms.SaveWindowPos(Application.ProductName, this);

            if (FormBorderStyle == FormBorderStyle.Sizable ||
                FormBorderStyle == FormBorderStyle.SizableToolWindow ||
                this is WTChildForm && ((WTChildForm) this).Resizeable)
            {
                WTForms.SaveWindowSize(Application.ProductName, this);
                WTForms.SaveMaxWindowState(Application.ProductName, this);
            }
        }

        /// <summary>
        /// Restores size and maximized state for resizable forms, then the saved location. If no
        /// location is stored and centerOnScreen is true, SetWindowPosDefault places the form.
        /// Top-level forms are then pulled back onto the working area. Example: with a working area
        /// from 0 to 1040, a Top of 1020 exceeds 1010 and is reset to 0.
        /// </summary>
        protected virtual void SetLocationAndSize(bool centerOnScreen)
        {
            if (FormBorderStyle == FormBorderStyle.Sizable ||
                FormBorderStyle == FormBorderStyle.SizableToolWindow ||
                this is WTChildForm child && child.Resizeable)
            {
                var savedSize = WTForms.GetSavedWindowSize(Application.ProductName, this);
                // Assigns the size only when it differs from the saved one, so an unchanged size
                // triggers no resize.
                if (!Size.Equals(savedSize))
                    Size = savedSize;

                var savedState = WTForms.GetSavedMaxWindowState(Application.ProductName, this);
                if (WindowState != savedState)
                    WindowState = savedState;
            }

            try
            {
                Location = WTForms.GetSavedWindowPos(Application.ProductName, this);
            }
            catch (WTItemNotFoundException)
            {
                if (centerOnScreen)
                {
                    SetWindowPosDefault();
                }
            }

            // MDI children are placed inside the parent's client area, so the screen check does
            // not apply to them.
            if (MdiParent != null)
                return;

            var desktopBounds =
                Screen.GetWorkingArea(this);

            if (Top > desktopBounds.Bottom - 30 || Top < desktopBounds.Top)
                Top = desktopBounds.Top;
            // Resets Left when the left edge is within 30 pixels of the right screen edge, or the
            // right edge is within 30 pixels of the left screen edge.
            if (Left > desktopBounds.Right - 30 || Right < desktopBounds.Left + 30)
                Left = desktopBounds.Left;
        }

        protected virtual void SetWindowPosDefault()
        {
            WTForms.CenterByOwner(this);
        }

        [
            Description("Occurs when desired Windows Message(s) caught."),
            Category("Behavior")
        ]
        public event EventHandler<WMEventArgs> WMReceived;

        /// <summary>
        /// The handler always receives this form as sender, whatever is passed in.
        /// </summary>
        protected void OnWMReceived(object sender, WMEventArgs e)
        {
            var handler = WMReceived;
            handler?.Invoke(this, e);
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, WM_CLOSEWTFORM always cancels the form, while
        /// WM_CLOSEALLWTFORMS cancels it only when WParam is 0 or equals UniqueID. Example: with
        /// UniqueID 1, WParam 1 cancels and WParam 2 does not.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == NativeMethods.WM_CLOSEWTFORM
                || m.Msg == NativeMethods.WM_CLOSEALLWTFORMS
                && (m.WParam.ToInt32() == 0 || m.WParam.ToInt32() == UniqueID))
            {
                CancelForm();
            }
            else if (m.Msg == NativeMethods.WM_RELOADCUTDATA)
            {
                OnWMReceived(this,
                    new WMEventArgs(m.Msg, m.WParam.ToInt32(), m.LParam.ToInt32()));
            }
            else if (m.Msg == NativeMethods.WM_SYSCOMMAND)
            {
                // SC_MINIMIZE is 0xF020, and the low four bits of WM_SYSCOMMAND codes are masked
                // off. Saving here captures the bounds before minimizing, which the hide path
                // skips.
                if ((m.WParam.ToInt32() & 0xFFF0) == 0xF020)
                {
                    SaveWindowState();
                }
            }

            // Always runs, so every message still gets the default handling after the custom
            // processing.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Child forms are cancelled before this form closes. With HideOnClose set, Close only
        /// hides the form.
        /// </summary>
        public virtual void CancelForm()
        {
            ChildForms.CancelAll();
            IsCancelled = true;
            Close();
        }

        /// <summary>
        /// Does nothing but call PostTranslate when neither a Translator nor a WTLang exists. The
        /// tooltip is handed over so the translator can set translated tooltips on it.
        /// </summary>
        protected virtual void Translate()
        {
            if (Translator == null && WTLang != null) Translator = new FormTranslator(WTLang, this);

            if (Translator != null)
            {
                log.Debug("Translating {0}", Name);
                var wtstopwatch = WTStopWatch.Get(GetType(), "Translation")
                    .StartWatch(false); //Used to measure runtime performance (for logging)
                Translator._tooltip = toolTipWT; //Pass the form tooltip to translator.
                Translator.Translate(this, true, true); //Finally do the actual translating
                log.Debug("{0} has been translated for {1}ms", Name,
                    wtstopwatch.StopWatch()); //Get the runtime logged
            }

            PostTranslate(); //Remaining untranslated things
        }

        public void RecurseControls(Action<Control> action)
        {
            WTForms.RecurseControls(this, action);
        }

        protected virtual void EnableControls(bool enabled)
        {
            EnableDataBoundControls(enabled);
        }

        /// <summary>
        /// TextBoxes are made read-only rather than disabled, which keeps their text selectable.
        /// Other controls are enabled or disabled.
        /// </summary>
        protected void EnableDataBoundControls(bool enabled)
        {
            foreach (var bndFormat in BindingFormats)
                if (bndFormat.Ctrl is TextBox)
                    ((TextBox) bndFormat.Ctrl).ReadOnly = !enabled;
                else
                    bndFormat.Ctrl.Enabled = enabled;
        }

        /// <summary>
        /// Only the first BindingFormats entry is checked: the form counts as data bound if that
        /// control has at least one binding.
        /// </summary>
        protected virtual bool IsDataBound()
        {
            return BindingFormats.Length != 0
                   && BindingFormats[0].Ctrl.DataBindings.Count > 0;
        }

        /// <summary>
        /// The text-based wrappers pass null as the second argument of the WTForms call.
        /// </summary>
        public DialogResult ShowMessageBox(string message)
        {
            return WTForms.ShowMessageBox(message, null);
        }

        public DialogResult ShowErrorMessageBox(string message)
        {
            return WTForms.ShowErrorMessageBox(message, null);
        }

        public DialogResult ShowResultMessageBox(string message)
        {
            return WTForms.ShowResultMessageBox(message, null);
        }

        public DialogResult ShowInfoMessageBox(string message)
        {
            return WTForms.ShowInfoMessageBox(message, null);
        }

        public DialogResult ShowInfoOKCancelMessageBox(string message)
        {
            return WTForms.ShowInfoOKCancelMessageBox(message, null);
        }

        public DialogResult ShowWarningMessageBox(string message)
        {
            return WTForms.ShowWarningMessageBox(message, null);
        }

        /// <summary>
        /// With a msgNum, the text comes from the default language instance rather than WTLang,
        /// with message as the fallback. The result is true only for Yes.
        /// </summary>
        protected bool WTYNBox(string message, int? msgNum = null)
        {
            return WTForms.ShowYesNoMessageBox(!msgNum.HasValue
                ? message
                : WTLanguage.GetDefaultInstance().GetMsgSafe(msgNum.Value, message)) == DialogResult.Yes;
        }

        public DialogResult ShowYesNoMessageBox(string message)
        {
            return WTForms.ShowYesNoMessageBox(message, null);
        }

        public DialogResult ShowYesNoCancelMessageBox(string message)
        {
            return WTForms.ShowYesNoCancelMessageBox(message, null);
        }

        /// <summary>
        /// Without saveText, GetMsg is used. With saveText, GetMsgSafe is used and saveText is the
        /// fallback text. The Error, Info and Warning overloads use the GetMsgEntry variants with a
        /// prefix that defaults to "Msg".
        /// </summary>
        public DialogResult ShowMessageBox(int msgNum, string saveText = null)
        {
            return ShowMessageBox(saveText == null
                ? WTLang.GetMsg(msgNum)
                : WTLang.GetMsgSafe(msgNum, saveText));
        }

        public DialogResult ShowErrorMessageBox(int msgNum, string saveText = null, string msgPrefix = "Msg")
        {
            return ShowErrorMessageBox(saveText == null
                ? WTLang.GetMsgEntry(msgNum, msgPrefix)
                : WTLang.GetMsgEntrySafe(msgNum, saveText, msgPrefix));
        }

        public DialogResult ShowResultMessageBox(int msgNum, string saveText = null)
        {
            return ShowResultMessageBox(saveText == null
                ? WTLang.GetMsg(msgNum)
                : WTLang.GetMsgSafe(msgNum, saveText));
        }

        public DialogResult ShowInfoMessageBox(int msgNum, string saveText = null, string msgPrefix = "Msg")
        {
            return ShowInfoMessageBox(saveText == null
                ? WTLang.GetMsgEntry(msgNum, msgPrefix)
                : WTLang.GetMsgEntrySafe(msgNum, saveText, msgPrefix));
        }

        public DialogResult ShowInfoOKCancelMessageBox(int msgNum, string saveText = null)
        {
            return ShowInfoOKCancelMessageBox(saveText == null
                ? WTLang.GetMsg(msgNum)
                : WTLang.GetMsgSafe(msgNum, saveText));
        }

        public DialogResult ShowWarningMessageBox(int msgNum, string saveText = null, string msgPrefix = "Msg")
        {
            return ShowWarningMessageBox(saveText == null
                ? WTLang.GetMsgEntry(msgNum, msgPrefix)
                : WTLang.GetMsgEntrySafe(msgNum, saveText, msgPrefix));
        }

        public DialogResult ShowYesNoMessageBox(int msgNum, string saveText = null)
        {
            return ShowYesNoMessageBox(saveText == null
                ? WTLang.GetMsg(msgNum)
                : WTLang.GetMsgSafe(msgNum, saveText));
        }

        public DialogResult ShowYesNoCancelMessageBox(int msgNum, string saveText = null)
        {
            return ShowYesNoCancelMessageBox(saveText == null
                ? WTLang.GetMsg(msgNum)
                : WTLang.GetMsgSafe(msgNum, saveText));
        }


        /// <summary>
        /// A WTRecordNotFoundException leaves hcid at 0. Any value below 10000 is raised to 10000,
        /// so a form without an entry opens html\10000.htm, while an hcid of 12345 opens
        /// html\12345.htm.
        /// </summary>
        public virtual void ShowHelp()
        {
            var hcid = 0;

            try
            {
                hcid = WTLang.GetEntry(Name, Name).HelpContextId;
            }
            catch (WTRecordNotFoundException)
            {
            }

            log.Debug($@"Requested help for {WTLang.AppName}/{Name}/{Name} with hcid: {
                (hcid == 0 ? "not found" : hcid.ToString())
            }");
            if (hcid < 10000) hcid = 10000;

            Help.ShowHelp(this, WTApplication.HelpFile, string.Format("html\\{0}.htm", hcid));
        }

        public bool EnableTDRCControls(Control[] tdrcControls)
        {
            return WTForms.EnableTDRCControls(tdrcControls);
        }

        public bool EnableTDRCControls(Control[] tdrcControls, bool trackingEnabled,
            int? ownerNr = null)
        {
            return WTForms.EnableTDRCControls(tdrcControls, trackingEnabled, ownerNr);
        }

        protected virtual bool AdjustPresettingControls(Control[] presettingControls, bool roleRight)
        {
            return WTForms.AdjustPresettingControls(presettingControls, roleRight);
        }

        /// <summary>
        /// Declared with new, not override, so a call through a plain Form reference bypasses this
        /// logic.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            return ShowDialog(null);
        }

        /// <summary>
        /// A modal dialog cannot be an MDI child in Windows Forms, so MdiParent is cleared first
        /// and restored by SetMDIOptions after the dialog returns.
        /// </summary>
        public new DialogResult ShowDialog(IWin32Window owner)
        {
            MdiParent = null;
            DialogResult result;
            if (owner == null)
                result = base.ShowDialog();
            else
                result = base.ShowDialog(owner);
            SetMDIOptions();
            return result;
        }

        /// <summary>
        /// Makes the form an MDI child only if the main form exists and is an MDI container; the
        /// taskbar setting follows from that.
        /// </summary>
        private void SetMDIOptions()
        {
            if (WTForms.MainAppForm != null && WTForms.MainAppForm.IsMdiContainer)
                MdiParent = WTForms.MainAppForm as Form;

            SetShowInTaskbar();
        }

        /// <summary>
        /// Only top-level forms appear in the taskbar.
        /// </summary>
        protected virtual void SetShowInTaskbar()
        {
            ShowInTaskbar = MdiParent == null;
        }

        /// <summary>
        /// Permission requires enabled to be true and the numeric value of state to be below 2; any
        /// state value of 2 or more yields false.
        /// </summary>
        protected static bool GetPermissionByStateAndRight(bool enabled,
            RevisionStates state = RevisionStates.Unrevisioned)
        {
            return enabled && (int) state < 2;
        }

        /// <summary>
        /// Locks the control when permission is denied and unlocks it otherwise, through Lock with
        /// the inverse of the permission.
        /// </summary>
        public static void enableControlByStateAndRight(Control ctrl,
            RevisionStates state = RevisionStates.Unrevisioned, bool enabled = true)
        {
            var active = GetPermissionByStateAndRight(enabled, state);
            ctrl.Lock(!active);
        }

        /// <summary>
        /// The bound and additional controls are merged into a set, so duplicates are handled once,
        /// and excluded controls are removed even if also listed as additional. With explicitLock
        /// true, enabled is false, so every remaining control is locked whatever the state.
        /// </summary>
        public static void lockControlsByState(IEnumerable<Control> BoundControls = null,
            Control[] AdditionalControls = null,
            Control[] ExcludeControls = null,
            RevisionStates State = RevisionStates.Unrevisioned, bool explicitLock = false)
        {
            var ctrlsToLock = BoundControls != null ? new HashSet<Control>(BoundControls) : new HashSet<Control>();

            if (AdditionalControls != null)
                ctrlsToLock.UnionWith(AdditionalControls);

            if (ExcludeControls != null)
                ctrlsToLock.ExceptWith(ExcludeControls);

            foreach (var ctrl in ctrlsToLock)
                enableControlByStateAndRight(ctrl, State, !explicitLock);
        }


        private void PostTranslate()
        {
        }
    }
}
