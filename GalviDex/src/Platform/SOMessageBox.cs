/*
 * Builds a fixed-size notice dialog with a message label, a close button and a "don't show again"
 * checkbox. Each message type picks its text in the constructor. The checkbox writes its state to
 * LocalSettings as soon as it changes. Three static factories keep one reusable instance per type
 * and create a new one when none exists or the previous one was disposed. Subclasses reuse the
 * layout through the parameterless constructor, set lblMsg themselves and override
 * SaveNoDisplayOption.
 */
using System;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Platform
{
    public class SOMessageBox : WTForm
    {
        /// <summary>
        /// Remains SSlow when only the parameterless constructor runs, so a subclass that keeps the
        /// base SaveNoDisplayOption would write NoDispSSlow.
        /// </summary>
        private SOMessageBox.SOMsgType MsgType = SOMessageBox.SOMsgType.SSlow;
        /// <summary>
        /// Each of these static fields caches one instance per type and is shared process-wide
        /// through the Get...Instance factories.
        /// </summary>
        private static SOMessageBox SSlowInstance;
        private static SOMessageBox SOldInstance;
        private static SOMessageBox COldInstance;
        private System.ComponentModel.IContainer components = (System.ComponentModel.IContainer)null;
        protected WTButton btnClose;
        protected CheckBox lblNoDisp;
        protected Label lblMsg;

        protected SOMessageBox()
        {
            this.InitializeComponent();
        }

        protected SOMessageBox(SOMessageBox.SOMsgType MsgType)
          : this()
        {
            this.MsgType = MsgType;
            switch (MsgType)
            {
                case SOMessageBox.SOMsgType.SSlow:
                    // The <1> placeholder takes the LicenseServer value under the Datos key, and a
                    // missing value falls back to the empty default.
                    this.lblMsg.Text = WTLang.GetMsg(299).Replace("<1>", Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\Datos", "LicenseServer", (object)"").ToString());
                    break;
                case SOMessageBox.SOMsgType.SOld:
                    Version driverVersion;
                    GalviDex.Base.HardwareProtection.SentinelDriverVersion(out driverVersion);
                    // Only the major and minor parts are shown; for example, driver version 7.5.2
                    // gives "7.5".
                    this.lblMsg.Text = WTLang.GetMsg(300).Replace("<1>", driverVersion.Major.ToString() + "." + (object)driverVersion.Minor);
                    break;
                case SOMessageBox.SOMsgType.COld:
                    this.lblMsg.Text = WTLang.GetMsg(301);
                    break;
                case SOMessageBox.SOMsgType.WrongStock:
                    this.lblMsg.Text = WTLang.GetMsgSafe(337, "Stock values are not consistent with history, do you want to fix?");
                    break;
            }
        }

        protected override void SetShowInTaskbar()
        {
            this.ShowInTaskbar = true;
        }

        public static SOMessageBox GetSSlowInstance()
        {
            // The instance is rebuilt once disposed, for example after a modeless Show was closed.
            // Otherwise the same form is returned, with its current checkbox state.
            if (SOMessageBox.SSlowInstance == null || SOMessageBox.SSlowInstance.IsDisposed)
                SOMessageBox.SSlowInstance = new SOMessageBox(SOMessageBox.SOMsgType.SSlow);
            return SOMessageBox.SSlowInstance;
        }

        public static SOMessageBox GetSOldInstance()
        {
            if (SOMessageBox.SOldInstance == null || SOMessageBox.SOldInstance.IsDisposed)
                SOMessageBox.SOldInstance = new SOMessageBox(SOMessageBox.SOMsgType.SOld);
            return SOMessageBox.SOldInstance;
        }

        public static SOMessageBox GetCOldInstance()
        {
            if (SOMessageBox.COldInstance == null || SOMessageBox.COldInstance.IsDisposed)
                SOMessageBox.COldInstance = new SOMessageBox(SOMessageBox.SOMsgType.COld);
            return SOMessageBox.COldInstance;
        }

        private void lblNoDisp_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every toggle, so the setting is saved immediately, however the dialog is
            // then closed.
            this.SaveNoDisplayOption(this.lblNoDisp.Checked);
        }

        protected virtual void SaveNoDisplayOption(bool noDisplayAnymore)
        {
            // Only SSlow, SOld and COld map to a setting, and any other type writes nothing.
            switch (this.MsgType)
            {
                case SOMessageBox.SOMsgType.SSlow:
                    LocalSettings.GetInstance().NoDispSSlow = noDisplayAnymore;
                    break;
                case SOMessageBox.SOMsgType.SOld:
                    LocalSettings.GetInstance().NoDispSOld = noDisplayAnymore;
                    break;
                case SOMessageBox.SOMsgType.COld:
                    LocalSettings.GetInstance().NoDispCOld = noDisplayAnymore;
                    break;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnClose = new WTButton();
            this.lblNoDisp = new System.Windows.Forms.CheckBox();
            this.lblMsg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnClose.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.btnClose.Location = new System.Drawing.Point(178, 118);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Tag = (object)"/T";
            this.btnClose.Text = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.lblNoDisp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblNoDisp.Location = new System.Drawing.Point(16, 91);
            this.lblNoDisp.Name = "lblNoDisp";
            this.lblNoDisp.Size = new System.Drawing.Size(400, 19);
            this.lblNoDisp.TabIndex = 2;
            this.lblNoDisp.Tag = (object)"/T";
            this.lblNoDisp.Text = "lblNoDisp";
            this.lblNoDisp.UseVisualStyleBackColor = true;
            this.lblNoDisp.CheckedChanged += new System.EventHandler(this.lblNoDisp_CheckedChanged);
            this.lblMsg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblMsg.Location = new System.Drawing.Point(13, 11);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(403, 67);
            this.lblMsg.TabIndex = 1;
            this.lblMsg.Tag = (object)"";
            this.lblMsg.Text = "lblMsg";
            this.AcceptButton = (IButtonControl)this.btnClose;
            this.ClientSize = new System.Drawing.Size(427, 152);
            this.Controls.Add((Control)this.lblMsg);
            this.Controls.Add((Control)this.lblNoDisp);
            this.Controls.Add((Control)this.btnClose);
            this.MaximumSize = new System.Drawing.Size(427, 152);
            this.MinimumSize = new System.Drawing.Size(427, 152);
            this.Name = "SOMessageBox";
            this.Padding = new Padding(1);
            this.Tag = (object)"/T";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The values equal the message ids passed to WTLang; for example, SOld = 300 matches
        /// GetMsg(300).
        /// </summary>
        protected enum SOMsgType
        {
            SSlow = 299,
            SOld = 300,
            COld = 301,
            DBSizeExceeds = 302,
            WrongStock = 337,
        }
    }
}
