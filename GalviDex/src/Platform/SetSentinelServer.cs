/*
 * A dialog for choosing local, backup or server mode and editing the server name, backed by a
 * SentinelServerModel that is bound to the controls. InitModel loads the model through the
 * injected service. Each radio click rewrites the three mode flags and passes the model to the
 * service's Refresh. OK hands the model to AddUpdateServer and closes the dialog only on OK or
 * Abort. Cancel closes without calling the service.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;
using GalviDex.Business.Interfaces;
using GalviDex.Models;
using GalviDex.Shared.Enums;

namespace GalviDex.Platform
{
    public class SetSentinelServer : WTTechForm
    {
        protected readonly ISentinelServerService _sentinelServerService = null;
        private SentinelServerModel _model;
        private IContainer components = null;
        private TextBox txtServer;
        private RadioButton rbtServer;
        private RadioButton rbtBackup;
        private RadioButton rbtLocal;
        private WTButton btnOK;
        private WTButton btnCancel;

        public SetSentinelServer(ISentinelServerService sentinelServerService)
        {
            _sentinelServerService = sentinelServerService;

            InitializeComponent();
        }

        protected override void InitModel()
        {
            _model = new SentinelServerModel();
            // Binding runs against the newly created model before the service call; afterwards
            // _model holds whatever GetSentinelServerModel returns.
            DataBinding();
            _model = _sentinelServerService.GetSentinelServerModel(_model);
        }

        protected override void DataBinding()
        {
            // IsServerEnabled drives the ReadOnly property of txtServer, and the three Is* flags
            // drive the Checked state of the radio buttons.
            BindingFormats = new BindingFormat[5]
            {
                new BindingFormat("CurrentServer", this.txtServer, (string) null, "G", (object) null, (int) short.MaxValue, (string) null),
                new BindingFormat("IsServerEnabled", this.txtServer, (string) null, "G", (object) null, (int) short.MaxValue, "ReadOnly"),
                new BindingFormat("IsLocal", this.rbtLocal, (string) null, "G", (object) null, (int) short.MaxValue, "Checked"),
                new BindingFormat("IsBackup", this.rbtBackup, (string) null, "G", (object) null, (int) short.MaxValue, "Checked"),
                new BindingFormat("IsServer", this.rbtServer, (string) null, "G", (object) null, (int) short.MaxValue, "Checked")
            };
            GalviDex.Base.WTForms.BindControls((object)_model, this.BindingFormats);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ResultEnum result = _sentinelServerService.AddUpdateServer(_model);
            // Any result other than OK or Abort keeps the dialog open and shows box message 36, so
            // the entry can be corrected and submitted again.
            if (result == ResultEnum.OK)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else if (result == ResultEnum.Abort)
            {
                DialogResult = DialogResult.Abort;
                Close();
            }
            else
            {
                ShowErrorMessageBox(WTApplication.WTLang.GetBoxMsg(36));
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The button is also set as CancelButton, so pressing Esc reaches this handler.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void rbtLocal_Click(object sender, EventArgs e)
        {
            // AutoCheck is off on all three radio buttons, so the checkmark changes only through
            // these flags, with exactly one set true per click.
            _model.IsServer = false;
            _model.IsLocal = true;
            _model.IsBackup = false;
            _sentinelServerService.Refresh<SentinelServerModel>(_model);
        }

        private void rbtBackup_Click(object sender, EventArgs e)
        {
            _model.IsServer = false;
            _model.IsLocal = false;
            _model.IsBackup = true;
            _sentinelServerService.Refresh<SentinelServerModel>(_model);
        }

        private void rbtServer_Click(object sender, EventArgs e)
        {
            _model.IsServer = true;
            _model.IsLocal = false;
            _model.IsBackup = false;
            _sentinelServerService.Refresh<SentinelServerModel>(_model);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                ((IDisposable)components).Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            txtServer = new TextBox();
            rbtServer = new RadioButton();
            rbtBackup = new RadioButton();
            rbtLocal = new RadioButton();
            btnOK = new WTButton();
            btnCancel = new WTButton();
            WTViewContainer.SuspendLayout();
            SuspendLayout();
            Titlebar.Help = true;
            Titlebar.Location = new System.Drawing.Point(1, 1);
            Titlebar.Size = new System.Drawing.Size(311, 24);
            WTViewContainer.Controls.Add(btnCancel);
            WTViewContainer.Controls.Add(btnOK);
            WTViewContainer.Controls.Add(txtServer);
            WTViewContainer.Controls.Add(rbtServer);
            WTViewContainer.Controls.Add(rbtBackup);
            WTViewContainer.Controls.Add(rbtLocal);
            WTViewContainer.Location = new System.Drawing.Point(1, 25);
            WTViewContainer.Size = new System.Drawing.Size(311, 137);
            txtServer.Location = new System.Drawing.Point(29, 78);
            txtServer.Name = "txtServer";
            txtServer.Size = new System.Drawing.Size(274, 20);
            txtServer.TabIndex = 3;
            rbtServer.AutoCheck = false;
            rbtServer.AutoSize = true;
            rbtServer.Location = new System.Drawing.Point(12, 58);
            rbtServer.Name = "rbtServer";
            rbtServer.Size = new System.Drawing.Size(68, 17);
            rbtServer.TabIndex = 2;
            rbtServer.Tag = (object)"/T";
            rbtServer.Text = "rbtServer";
            rbtServer.UseVisualStyleBackColor = true;
            rbtServer.Click += new EventHandler(rbtServer_Click);
            rbtBackup.AutoCheck = false;
            rbtBackup.AutoSize = true;
            rbtBackup.Location = new System.Drawing.Point(12, 35);
            rbtBackup.Name = "rbtBackup";
            rbtBackup.Size = new System.Drawing.Size(74, 17);
            rbtBackup.TabIndex = 1;
            rbtBackup.Tag = (object)"/T";
            rbtBackup.Text = "rbtBackup";
            rbtBackup.UseVisualStyleBackColor = true;
            rbtBackup.Click += new EventHandler(rbtBackup_Click);
            rbtLocal.AutoCheck = false;
            rbtLocal.AutoSize = true;
            rbtLocal.Location = new System.Drawing.Point(12, 12);
            rbtLocal.Name = "rbtLocal";
            rbtLocal.Size = new System.Drawing.Size(63, 17);
            rbtLocal.TabIndex = 0;
            rbtLocal.Tag = (object)"/T";
            rbtLocal.Text = "rbtLocal";
            rbtLocal.UseVisualStyleBackColor = true;
            rbtLocal.Click += new EventHandler(rbtLocal_Click);
            btnOK.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            btnOK.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            btnOK.Location = new System.Drawing.Point(147, 104);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 4;
            btnOK.Tag = (object)"/T";
            btnOK.Text = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            btnCancel.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            btnCancel.Location = new System.Drawing.Point(228, 104);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Tag = (object)"/T";
            btnCancel.Text = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            AcceptButton = (IButtonControl)btnOK;
            CancelButton = (IButtonControl)btnCancel;
            ClientSize = new System.Drawing.Size(313, 163);
            MaximumSize = new System.Drawing.Size(313, 163);
            MinimumSize = new System.Drawing.Size(313, 163);
            Name = "SetSentinelServer";
            Padding = new Padding(1);
            Tag = (object)"/T";
            Text = "SetSentinelServer";
            WTViewContainer.ResumeLayout(false);
            WTViewContainer.PerformLayout();
            ResumeLayout(false);
        }
    }
}
