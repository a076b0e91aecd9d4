/*
 * A fixed-size menu form with three buttons. Two of them each resolve a dialog through
 * LanriNorApp.GetInstance, show it modally and dispose it when it closes. The third button closes
 * the menu itself.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Platform
{
    /// <summary>
    /// Menu form that opens the user-role and role-rights dialogs.
    /// </summary>
    public class frmAppUsers : WTTechForm
    {
        private IContainer components = null;
        private WTButton btnClose;
        private WTButton btnRoleRights;
        private WTButton btnUserRoles;

        public frmAppUsers()
        {
            this.InitializeComponent();
        }

        private void btnUserRoles_Click(object sender, EventArgs e)
        {
            // frmRoles is resolved through LanriNorApp with no extra parameters and shown modally,
            // so this menu is blocked until it closes.
            using (frmRoles frm = LanriNorApp.GetInstance<frmRoles>(new Ninject.Parameters.IParameter[0]))
                frm.ShowDialog();
        }

        private void btnRoleRights_Click(object sender, EventArgs e)
        {
            // Same pattern as btnUserRoles_Click, for frmRoleRights.
            using (frmRoleRights frm = LanriNorApp.GetInstance<frmRoleRights>(new Ninject.Parameters.IParameter[0]))
                frm.ShowDialog();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each button's Click handler is wired here. The tab order runs User Roles (0), Role
        /// Rights (1), then Close (2), which follows their vertical positions at y=9, 32 and 91.
        /// The minimum and maximum sizes are both 268x223, so the form keeps that size.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new WTButton();
            this.btnRoleRights = new WTButton();
            this.btnUserRoles = new WTButton();
            this.SuspendLayout();
            this.Titlebar.Help = true;
            this.Titlebar.Location = new System.Drawing.Point(1, 1);
            this.Titlebar.Size = new System.Drawing.Size(266, 24);
            this.WTViewContainer.Location = new System.Drawing.Point(1, 25);
            this.WTViewContainer.Size = new System.Drawing.Size(266, 197);
            this.btnClose.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.btnClose.Font = (System.Drawing.Font)null;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.btnClose.Location = new System.Drawing.Point(12, 91);
            this.btnClose.Margin = new Padding(3, 0, 3, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(150, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Tag = ((object)"/T");
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnRoleRights.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.btnRoleRights.Font = (System.Drawing.Font)null;
            this.btnRoleRights.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.btnRoleRights.Location = new System.Drawing.Point(12, 32);
            this.btnRoleRights.Margin = new Padding(3, 0, 3, 0);
            this.btnRoleRights.Name = "btnRoleRights";
            this.btnRoleRights.Size = new System.Drawing.Size(150, 23);
            this.btnRoleRights.TabIndex = 1;
            this.btnRoleRights.Tag = ((object)"/T");
            this.btnRoleRights.Text = "Role Rights";
            this.btnRoleRights.UseVisualStyleBackColor = true;
            this.btnRoleRights.Click += new EventHandler(this.btnRoleRights_Click);
            this.btnUserRoles.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.btnUserRoles.Font = (System.Drawing.Font)null;
            this.btnUserRoles.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.btnUserRoles.Location = new System.Drawing.Point(12, 9);
            this.btnUserRoles.Margin = new Padding(3, 0, 3, 0);
            this.btnUserRoles.Name = "btnUserRoles";
            this.btnUserRoles.Size = new System.Drawing.Size(150, 23);
            this.btnUserRoles.TabIndex = 0;
            this.btnUserRoles.Tag = ((object)"/T");
            this.btnUserRoles.Text = "User Roles";
            this.btnUserRoles.UseVisualStyleBackColor = true;
            this.btnUserRoles.Click += new EventHandler(this.btnUserRoles_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(268, 223);
            this.WTViewContainer.Controls.Add((Control)this.btnClose);
            this.WTViewContainer.Controls.Add((Control)this.btnRoleRights);
            this.WTViewContainer.Controls.Add((Control)this.btnUserRoles);
            this.MaximumSize = new System.Drawing.Size(268, 223);
            this.MinimumSize = new System.Drawing.Size(268, 223);
            this.Name = "frmAppUsers";
            this.Padding = new Padding(1);
            this.Tag = ((object)"/T");
            this.Text = "Users";
            this.WTViewContainer.Controls.SetChildIndex((Control)this.btnUserRoles, 0);
            this.WTViewContainer.Controls.SetChildIndex((Control)this.btnRoleRights, 0);
            this.WTViewContainer.Controls.SetChildIndex((Control)this.btnClose, 0);
            this.Controls.SetChildIndex((Control)this.Titlebar, 0);
            this.Controls.SetChildIndex((Control)this.WTViewContainer, 0);
            this.ResumeLayout(false);
        }
    }
}
