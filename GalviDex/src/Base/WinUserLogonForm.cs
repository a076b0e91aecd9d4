/*
 * Dialog that checks a Windows user name and password with LogonUser, trying the local machine
 * first and then the current user's domain. The outcome is exposed through IsLogonSuccessful. The
 * form closes on success, on Cancel, or when the attempt counter runs out. On load, focus goes to
 * the empty field, the form is centred and the translator is applied to its controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Base
{
    public class WinUserLogonForm : Form
    {
        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Decremented on every OK or Enter, and the form closes once it drops below 1. With 3, the
        /// third attempt closes the form; with the default 0, the first attempt does.
        /// </summary>
        private int MaxAttempts;
        private bool ShowWarning;
        private const string LOGON_FAILED = "Either username or password is not valid";
        private bool _isLogonSuccessful;
        private IContainer components;
        private WTButton btn_OK;
        private TextBox txt_Username;
        private TextBox txt_Password;
        private Label lbl_User;
        private Label lbl_Password;
        private WTButton btn_Cancel;
        private IFormTranslator Translator { get; set; }

        public bool IsLogonSuccessful
        {
            get => _isLogonSuccessful;
            private set => _isLogonSuccessful = value;
        }

        public string UserName
        {
            get => txt_Username.Text;
            set => txt_Username.Text = value;
        }

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool LogonUser(
            string lpszUsername,
            string lpszDomain,
            string lpszPassword,
            int dwLogonType,
            int dwLogonProvider,
            ref IntPtr phToken);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// The default setup allows a single attempt, shows no warning and uses
        /// DummyFormTranslator.
        /// </summary>
        public WinUserLogonForm()
        {
            InitializeComponent();
            Initialize();
            UserName = "";
            MaxAttempts = 0;
            ShowWarning = false;
            Translator = new DummyFormTranslator();
        }

        /// <summary>
        /// Chains to this() first, so the text boxes exist before UserName writes into one of them.
        /// </summary>
        public WinUserLogonForm(string userName, int maxAttempts, bool showWarning, IFormTranslator translator): this()
        {   
            UserName = userName;
            MaxAttempts = maxAttempts;
            ShowWarning = showWarning;
            Translator = translator;
        }

        protected void Initialize()
        {
            SetResult(false, "");
        }

        protected void SetResult(bool successfulLogon, string errMsg)
        {
            _isLogonSuccessful = successfulLogon;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            ProcessWinLogon();
        }

        /// <summary>
        /// On failure, the message box appears only if ShowWarning is set. The counter drops on
        /// every attempt, and while attempts remain the password text is selected for retyping.
        /// </summary>
        private void ProcessWinLogon()
        {
            ProcessEnteredData();
            if (IsLogonSuccessful)
                Close();
            else if (ShowWarning)
            {
                WTForms.ShowErrorMessageBox(LOGON_FAILED);
            }

            if (--MaxAttempts < 1)
            {
                Close();
            }
            else
            {
                txt_Password.Select();
                txt_Password.SelectAll();
            }
        }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected virtual void ProcessEnteredData()
        {
            // Clears the previous result so that a failure in this attempt cannot leave an earlier
            // success in place.
            Initialize();
            try
            {
                log.Debug("Username: " + txt_Username.Text);
                IntPtr num = IntPtr.Zero;
                // The domain "." checks the account against the local machine's accounts.
                IsLogonSuccessful = LogonUser(txt_Username.Text, ".", txt_Password.Text, 2, 0, ref num);
                if (!IsLogonSuccessful)
                {
                    int lastWin32Error = Marshal.GetLastWin32Error();
                    log.Debug($"Local user logon({txt_Username.Text}) failed with error code : {lastWin32Error}");
                    // The second try uses the domain of the user running this process.
                    IsLogonSuccessful = LogonUser(txt_Username.Text, Environment.UserDomainName, txt_Password.Text, 2, 0, ref num);
                    if (!IsLogonSuccessful)
                    {
                        lastWin32Error = Marshal.GetLastWin32Error();
                        log.Debug($"Domain user logon({txt_Username.Text}@{Environment.UserDomainName}) failed with error code : {lastWin32Error}");
                        // Throwing sends the final failure to the catch block, which logs it and
                        // leaves the result false.
                        throw new Win32Exception(lastWin32Error);
                    }
                }
                log.Debug("User Logon " + (IsLogonSuccessful ? "succeeded" : "FAILED"));
                // A token exists only after a successful logon and is closed right away, since
                // only the success flag is needed.
                if (num != IntPtr.Zero)
                {
                    CloseHandle(num);
                }
            }
            catch (Exception ex)
            {
                log.Debug("An exception occurred. ", ex);
                SetResult(false, ex.Message);
            }
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            SetResult(false, "User abort");
            Close();
        }

        private void txt_Password_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;
            // Marking the key handled stops the text box from processing Enter any further.
            e.Handled = true;
            ProcessWinLogon();
        }

        private void WinUserLogonForm_Load(object sender, EventArgs e)
        {
            if (UserName != "")
                txt_Password.Select();
            else
                txt_Username.Select();
            WTForms.CenterOnScreen(this);

            // The container must be assigned before Translate runs, so the translator knows which
            // controls to work on.
            Translator._containerControl = this;
            Translator.Translate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btn_OK = new GalviDex.Base.UI.Controls.WTButton();
            this.txt_Username = new System.Windows.Forms.TextBox();
            this.txt_Password = new System.Windows.Forms.TextBox();
            this.lbl_User = new System.Windows.Forms.Label();
            this.lbl_Password = new System.Windows.Forms.Label();
            this.btn_Cancel = new GalviDex.Base.UI.Controls.WTButton();
            this.SuspendLayout();
            // 
            // btn_OK
            // 
            this.btn_OK.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btn_OK.Font = null;
            this.btn_OK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.btn_OK.Location = new System.Drawing.Point(124, 64);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 4;
            this.btn_OK.Tag = "/T";
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // txt_Username
            // 
            this.txt_Username.Location = new System.Drawing.Point(92, 12);
            this.txt_Username.Name = "txt_Username";
            this.txt_Username.Size = new System.Drawing.Size(188, 20);
            this.txt_Username.TabIndex = 1;
            // 
            // txt_Password
            // 
            this.txt_Password.Location = new System.Drawing.Point(92, 38);
            this.txt_Password.Name = "txt_Password";
            this.txt_Password.PasswordChar = '*';
            this.txt_Password.Size = new System.Drawing.Size(188, 20);
            this.txt_Password.TabIndex = 3;
            this.txt_Password.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Password_KeyPress);
            // 
            // lbl_User
            // 
            this.lbl_User.Location = new System.Drawing.Point(2, 15);
            this.lbl_User.Name = "lbl_User";
            this.lbl_User.Size = new System.Drawing.Size(90, 13);
            this.lbl_User.TabIndex = 0;
            this.lbl_User.Tag = "/T";
            this.lbl_User.Text = "Username";
            // 
            // lbl_Password
            // 
            this.lbl_Password.Location = new System.Drawing.Point(2, 41);
            this.lbl_Password.Name = "lbl_Password";
            this.lbl_Password.Size = new System.Drawing.Size(90, 13);
            this.lbl_Password.TabIndex = 2;
            this.lbl_Password.Tag = "/T";
            this.lbl_Password.Text = "Password";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btn_Cancel.Font = null;
            this.btn_Cancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.btn_Cancel.Location = new System.Drawing.Point(205, 67);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 5;
            this.btn_Cancel.Tag = "/T";
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // WinUserLogonForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 94);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.lbl_Password);
            this.Controls.Add(this.lbl_User);
            this.Controls.Add(this.txt_Password);
            this.Controls.Add(this.txt_Username);
            this.Controls.Add(this.btn_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "WinUserLogonForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Tag = "/T";
            this.Text = "Logon";
            this.Load += new System.EventHandler(this.WinUserLogonForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
