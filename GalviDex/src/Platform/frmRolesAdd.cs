/*
 * Dialog for adding a user role: a text box is bound to the Name of a model obtained from the role
 * service, and OK adds that model as a new role. Duplicate names show an error and keep the dialog
 * open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;
using GalviDex.Business.Interfaces;
using GalviDex.Models;

namespace GalviDex.Platform
{
    public sealed class frmRolesAdd : WTTechForm
    {
        private readonly IRoleService _roleService;
        private RolesAddModel _model;

        public frmRolesAdd(IRoleService roleService)
        {
            _roleService = roleService;

            InitializeComponent();
        }

        protected override void InitModel()
        {
            // DataBinding binds to this instance, so it must be set before binding runs.
            _model = _roleService.GetModel<RolesAddModel>();

            base.InitModel();
        }

        protected override void DataBinding()
        {
            // Maps the model's Name property to txtRoleName, so _model.Name follows the typed
            // text.
            BindingFormats = new BindingFormat[] { new BindingFormat("Name", txtRoleName) };
            WTForms.BindControls(_model, BindingFormats);
        }


        #region " Handling"

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty name does nothing: no message, and the dialog stays open.
            if (string.IsNullOrEmpty(_model.Name))
                return;

            if (!_roleService.ExistRole(_model.Name))
            {
                _roleService.AddRole(_model);

                // Setting DialogResult closes a modal dialog with OK, and only after the role was
                // added.
                DialogResult = DialogResult.OK;
            }
            else
            {
                // The "<1>" placeholder in the message is replaced with the rejected name.
                ShowErrorMessageBox(WTLang.GetMsg(MsgNames.WTT_ExRoleAlreadyExists, "There already exists a User Role stored as \"<1>\"")
                    .Replace("<1>", _model.Name));
            }
        }
        #endregion


        #region " WinForm Designer Create"

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private WTButton btnCancel;
        private WTButton btnOK;
        private WTTextBox txtRoleName;
        private WTLabel lblName;

        /// <summary>
        /// Enter triggers btnOK and Esc triggers btnCancel, which closes with Cancel; equal minimum
        /// and maximum sizes keep the form fixed.
        /// </summary>
        private void InitializeComponent()
        {
            btnCancel = new WTButton();
            btnOK = new WTButton();
            txtRoleName = new WTTextBox();
            lblName = new WTLabel();
            WTViewContainer.SuspendLayout();
            SuspendLayout();
            // 
            // Titlebar
            // 
            Titlebar.Help = true;
            Titlebar.Location = new Point(1, 1);
            Titlebar.Size = new Size(396, 24);
            // 
            // WTViewContainer
            // 
            WTViewContainer.Controls.Add(lblName);
            WTViewContainer.Controls.Add(txtRoleName);
            WTViewContainer.Controls.Add(btnOK);
            WTViewContainer.Controls.Add(btnCancel);
            WTViewContainer.Location = new Point(1, 25);
            WTViewContainer.Size = new Size(396, 36);
            // 
            // btnCancel
            // 
            btnCancel.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Font = null;
            btnCancel.ForeColor = Color.FromArgb(66, 66, 66);
            btnCancel.Location = new Point(314, 7);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 22);
            btnCancel.TabIndex = 5;
            btnCancel.Tag = "/T";
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            btnOK.Font = null;
            btnOK.ForeColor = Color.FromArgb(66, 66, 66);
            btnOK.Location = new Point(233, 7);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 22);
            btnOK.TabIndex = 4;
            btnOK.Tag = "/T";
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // txtRoleName
            // 
            txtRoleName.Font = new Font("Microsoft Sans Serif", 8.25F);
            txtRoleName.Location = new Point(105, 8);
            txtRoleName.Margin = new Padding(0);
            txtRoleName.Name = "txtRoleName";
            txtRoleName.Size = new Size(125, 20);
            txtRoleName.TabIndex = 1;
            // 
            // lblName
            // 
            lblName.BackColor = Color.White;
            lblName.Bold = false;
            lblName.Location = new Point(12, 11);
            lblName.Name = "lblName";
            lblName.Size = new Size(90, 13);
            lblName.TabIndex = 0;
            lblName.Tag = "/T";
            lblName.Text = "Name";
            lblName.TextAlign = ContentAlignment.TopRight;
            // 
            // frmRolesAdd
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(398, 62);
            MaximumSize = new Size(398, 62);
            MinimumSize = new Size(398, 62);
            Name = "frmRolesAdd";
            Padding = new Padding(1);
            Tag = "/T";
            Text = "frmRolesAdd";
            WTViewContainer.ResumeLayout(false);
            WTViewContainer.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
