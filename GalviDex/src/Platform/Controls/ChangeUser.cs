/*
 * Shows the password-change dialog with the user's name, a no-login flag and a checkbox to request
 * a password change. InitModel fetches a ChangeUserModel from the user service, DataBinding ties
 * its properties to the controls, and ChangeUserInternal hands the model back to the service. Each
 * checkbox change writes its state into the model and then replaces the model with the service's
 * refreshed copy.
 */
using System;
using System.Drawing;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;
using GalviDex.Business.Interfaces;
using GalviDex.Models;
using GalviDex.Shared.Enums;

namespace GalviDex.Platform.Controls
{
    public class ChangeUser : ChangePassword
    {
        /// <summary>
        /// Set by InitModel and replaced after every checkbox change, so it must be loaded before
        /// either CheckedChanged handler runs.
        /// </summary>
        private ChangeUserModel _model;
        private System.ComponentModel.IContainer components = null;
        private WTTextBox txtUserName;
        private WTLabel cmtUserName;
        private System.Windows.Forms.CheckBox chkChangePwd;
        private System.Windows.Forms.CheckBox chkNoLogin;

        public ChangeUser()
        {
            InitializeComponent();
        }

        public ChangeUser(IUserService userService, int appUserId) : base(userService, appUserId)
        {
            InitializeComponent();
        }
        #region Event Handlers

        // Check-Handler
        private void chkChangePwd_CheckedChanged(object sender, EventArgs e)
        {
            _model.PasswordChangeRequested = ((System.Windows.Forms.CheckBox)sender).Checked;
            // The returned model replaces the current one, so later handlers and
            // ChangeUserInternal work on the refreshed values.
            _model = _userService.Refresh<ChangeUserModel>(_model);
        }

        private void chkNoLogin_CheckedChanged(object sender, EventArgs e)
        {
            _model.IsNoLogin = ((System.Windows.Forms.CheckBox)sender).Checked;
            _model = _userService.Refresh<ChangeUserModel>(_model);
        }
        #endregion
        protected override PWDIssue ChangeUserInternal()
        {
            return _userService.ChangeUser(_model);
        }

        protected override void InitModel(int appUserId)
        {
            _model = _userService.GetModel<ChangeUserModel>(appUserId);
        }

        protected override void DataBinding()
        {
            // The inherited password bindings go first; the formats below then add this dialog's
            // fields.
            WTForms.BindControls(_model, ChangePasswordBindingFormats);
            BindingFormat[] bindingFormats = {
                                    new BindingFormat("AppUserName", txtUserName),
                                    new BindingFormat("IsNoLogin", chkNoLogin),
                                    new BindingFormat("PasswordChangeRequested", chkChangePwd),

                                    new BindingFormat("IsNewPasswordEnabled", txtNewPwd, propertyName: "Enabled"),
                                    new BindingFormat("IsPasswordRepeatEnabled", txtRepeatPwd, propertyName: "Enabled"), 
                                    new BindingFormat("IsNoLoginEnabled", chkNoLogin, propertyName: "Enabled"),
                                    new BindingFormat("IsChangePasswordEnabled", chkChangePwd, propertyName: "Enabled")
                                };
            WTForms.BindControls(_model, bindingFormats);
        }
        #region Vom Windows Form-Designer generierter Code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Each SetChildIndex(..., 0) moves that control to the front, so the last one called,
        /// lblPWDNoMatch, ends up in front of the others. Minimum and maximum size both equal 274 x
        /// 200, which fixes the window size.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtUserName = new WTTextBox();
            this.cmtUserName = new WTLabel();
            this.chkChangePwd = new System.Windows.Forms.CheckBox();
            this.chkNoLogin = new System.Windows.Forms.CheckBox();
            this.WTViewContainer.SuspendLayout();
            this.SuspendLayout();

            // txtRepeatPwd
            this.txtRepeatPwd.Location = new System.Drawing.Point(137, 131);
            // txtNewPwd
            this.txtNewPwd.Location = new System.Drawing.Point(137, 112);
            this.txtNewPwd.TabIndex = 4;
            // txtOldPwd
            this.txtOldPwd.Location = new System.Drawing.Point(137, 86);
            this.txtOldPwd.TabIndex = 3;
            // btnCancel
            this.btnCancel.Location = new System.Drawing.Point(187, 307);
            this.btnCancel.TabIndex = 7;
            // btnOk
            this.btnOk.Location = new System.Drawing.Point(106, 307);
            this.btnOk.TabIndex = 6;
            // cmtRepeatPwd
            this.cmtRepeatPwd.Location = new System.Drawing.Point(4, 136);
            // cmtNewPwd
            this.cmtNewPwd.Location = new System.Drawing.Point(4, 117);
            // cmtOldPwd
            this.cmtOldPwd.Location = new System.Drawing.Point(4, 91);
            // lblPWDNoMatch
            this.lblPWDNoMatch.Location = new System.Drawing.Point(17, 160);
            //Titlebar
            this.Titlebar.Help = true;
            // WTViewContainer
            this.WTViewContainer.Controls.Add(this.chkNoLogin);
            this.WTViewContainer.Controls.Add(this.chkChangePwd);
            this.WTViewContainer.Controls.Add(this.txtUserName);
            this.WTViewContainer.Controls.Add(this.cmtUserName);
            this.WTViewContainer.Size = new System.Drawing.Size(272, 174);
            this.WTViewContainer.Controls.SetChildIndex(this.cmtUserName, 0);
            this.WTViewContainer.Controls.SetChildIndex(this.txtUserName, 0);
            this.WTViewContainer.Controls.SetChildIndex(this.chkChangePwd, 0);
            this.WTViewContainer.Controls.SetChildIndex(this.chkNoLogin, 0);
            this.WTViewContainer.Controls.SetChildIndex(this.cmtOldPwd, 0);
            this.WTViewContainer.Controls.SetChildIndex(this.cmtNewPwd, 0);
            this.WTViewContainer.Controls.SetChildIndex(this.cmtRepeatPwd, 0);
            this.WTViewContainer.Controls.SetChildIndex(this.btnOk, 0);
            this.WTViewContainer.Controls.SetChildIndex(this.btnCancel, 0);
            this.WTViewContainer.Controls.SetChildIndex(this.txtOldPwd, 0);
            this.WTViewContainer.Controls.SetChildIndex(this.txtNewPwd, 0);
            this.WTViewContainer.Controls.SetChildIndex(this.txtRepeatPwd, 0);
            this.WTViewContainer.Controls.SetChildIndex(this.lblPWDNoMatch, 0);

            // txtUserName
            this.txtUserName.BackColor = System.Drawing.SystemColors.Control;
            this.txtUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtUserName.Location = new System.Drawing.Point(137, 12);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.ReadOnly = true;
            this.txtUserName.Size = new System.Drawing.Size(125, 20);
            this.txtUserName.TabIndex = 0;
            this.txtUserName.Text = "txtUserName";
            // cmtUserName
            this.cmtUserName.BackColor = System.Drawing.Color.White;
            this.cmtUserName.Bold = false;
            this.cmtUserName.Location = new System.Drawing.Point(4, 15);
            this.cmtUserName.Name = "cmtUserName";
            this.cmtUserName.Size = new System.Drawing.Size(131, 13);
            this.cmtUserName.TabIndex = 0;
            this.cmtUserName.Tag = "/T";
            this.cmtUserName.Text = "cmtUserName";
            this.cmtUserName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // chkChangePwd
            this.chkChangePwd.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkChangePwd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkChangePwd.Location = new System.Drawing.Point(2, 60);
            this.chkChangePwd.Name = "chkChangePwd";
            this.chkChangePwd.Size = new System.Drawing.Size(151, 20);
            this.chkChangePwd.TabIndex = 2;
            this.chkChangePwd.Tag = "/T";
            this.chkChangePwd.Text = "chkChangePwd";
            this.chkChangePwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkChangePwd.UseVisualStyleBackColor = true;
            this.chkChangePwd.CheckedChanged += new System.EventHandler(this.chkChangePwd_CheckedChanged);
            // chkNoLogin
            this.chkNoLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkNoLogin.Location = new System.Drawing.Point(5, 36);
            this.chkNoLogin.Name = "chkNoLogin";
            this.chkNoLogin.Size = new System.Drawing.Size(257, 18);
            this.chkNoLogin.TabIndex = 1;
            this.chkNoLogin.Tag = "/T";
            this.chkNoLogin.Text = "chkNoLogin";
            this.chkNoLogin.UseVisualStyleBackColor = true;
            this.chkNoLogin.CheckedChanged += new System.EventHandler(this.chkNoLogin_CheckedChanged);
            // Window
            this.ClientSize = new System.Drawing.Size(274, 200);
            this.MaximumSize = new System.Drawing.Size(274, 200);
            this.MinimumSize = new System.Drawing.Size(274, 200);
            this.Name = "ChangeUser";
            this.Text = "ChangeUser";
            this.WTViewContainer.ResumeLayout(false);
            this.WTViewContainer.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
