namespace GalviDex.Platform {
	partial class frmAddUser {
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			this.btnCancel = new GalviDex.Base.UI.Controls.WTButton();
			this.btnOK = new GalviDex.Base.UI.Controls.WTButton();
			this.txtName = new GalviDex.Base.UI.Controls.WTTextBox();
			this.lblName = new GalviDex.Base.UI.Controls.WTLabel();
			this.txtRepeatPwd = new GalviDex.Base.UI.Controls.WTTextBox();
			this.txtNewPwd = new GalviDex.Base.UI.Controls.WTTextBox();
			this.cmtRepeatPwd = new GalviDex.Base.UI.Controls.WTLabel();
			this.cmtNewPwd = new GalviDex.Base.UI.Controls.WTLabel();
			this.chkNoLogin = new System.Windows.Forms.CheckBox();
			this.lblPWDNoMatch = new GalviDex.Base.UI.Controls.WTLabel();
			this.WTViewContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// Titlebar
			// 
			this.Titlebar.Help = true;
			this.Titlebar.Location = new System.Drawing.Point(1, 1);
			this.Titlebar.Size = new System.Drawing.Size(273, 24);
			// 
			// WTViewContainer
			// 
			this.WTViewContainer.Controls.Add(this.lblPWDNoMatch);
			this.WTViewContainer.Controls.Add(this.chkNoLogin);
			this.WTViewContainer.Controls.Add(this.txtRepeatPwd);
			this.WTViewContainer.Controls.Add(this.txtNewPwd);
			this.WTViewContainer.Controls.Add(this.cmtRepeatPwd);
			this.WTViewContainer.Controls.Add(this.cmtNewPwd);
			this.WTViewContainer.Controls.Add(this.lblName);
			this.WTViewContainer.Controls.Add(this.txtName);
			this.WTViewContainer.Controls.Add(this.btnOK);
			this.WTViewContainer.Controls.Add(this.btnCancel);
			this.WTViewContainer.Location = new System.Drawing.Point(1, 25);
			this.WTViewContainer.Size = new System.Drawing.Size(273, 141);
			// 
			// btnCancel
			// 
			this.btnCancel.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = null;
			this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnCancel.Location = new System.Drawing.Point(188, 112);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Tag = "/T";
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnOK.Font = null;
			this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnOK.Location = new System.Drawing.Point(107, 112);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 10;
			this.btnOK.Tag = "/T";
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// txtName
			// 
			this.txtName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.txtName.Location = new System.Drawing.Point(138, 7);
			this.txtName.Margin = new System.Windows.Forms.Padding(0);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(125, 20);
			this.txtName.TabIndex = 1;
			// 
			// lblName
			// 
			this.lblName.BackColor = System.Drawing.Color.White;
			this.lblName.Bold = false;
			this.lblName.Location = new System.Drawing.Point(8, 12);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(127, 13);
			this.lblName.TabIndex = 0;
			this.lblName.Tag = "/T";
			this.lblName.Text = "lblName";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtRepeatPwd
			// 
			this.txtRepeatPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.txtRepeatPwd.Location = new System.Drawing.Point(138, 72);
			this.txtRepeatPwd.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.txtRepeatPwd.Name = "txtRepeatPwd";
			this.txtRepeatPwd.PasswordChar = '*';
			this.txtRepeatPwd.Size = new System.Drawing.Size(125, 20);
			this.txtRepeatPwd.TabIndex = 8;
			// 
			// txtNewPwd
			// 
			this.txtNewPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.txtNewPwd.Location = new System.Drawing.Point(138, 53);
			this.txtNewPwd.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.txtNewPwd.Name = "txtNewPwd";
			this.txtNewPwd.PasswordChar = '*';
			this.txtNewPwd.Size = new System.Drawing.Size(125, 20);
			this.txtNewPwd.TabIndex = 6;
			// 
			// cmtRepeatPwd
			// 
			this.cmtRepeatPwd.BackColor = System.Drawing.Color.White;
			this.cmtRepeatPwd.Bold = false;
			this.cmtRepeatPwd.Location = new System.Drawing.Point(5, 77);
			this.cmtRepeatPwd.Name = "cmtRepeatPwd";
			this.cmtRepeatPwd.Size = new System.Drawing.Size(127, 13);
			this.cmtRepeatPwd.TabIndex = 7;
			this.cmtRepeatPwd.Tag = "/T";
			this.cmtRepeatPwd.Text = "cmtRepeatPwd";
			this.cmtRepeatPwd.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cmtNewPwd
			// 
			this.cmtNewPwd.BackColor = System.Drawing.Color.White;
			this.cmtNewPwd.Bold = false;
			this.cmtNewPwd.Location = new System.Drawing.Point(5, 58);
			this.cmtNewPwd.Name = "cmtNewPwd";
			this.cmtNewPwd.Size = new System.Drawing.Size(127, 13);
			this.cmtNewPwd.TabIndex = 5;
			this.cmtNewPwd.Tag = "/T";
			this.cmtNewPwd.Text = "cmtNewPwd";
			this.cmtNewPwd.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// chkNoLogin
			// 
			this.chkNoLogin.Location = new System.Drawing.Point(8, 32);
			this.chkNoLogin.Name = "chkNoLogin";
			this.chkNoLogin.Size = new System.Drawing.Size(255, 18);
			this.chkNoLogin.TabIndex = 4;
			this.chkNoLogin.Tag = "/T";
			this.chkNoLogin.Text = "chkNoLogin";
			this.chkNoLogin.UseVisualStyleBackColor = true;
			this.chkNoLogin.CheckedChanged += new System.EventHandler(this.chkNoLogin_CheckedChanged);
			// 
			// lblPWDNoMatch
			// 
			this.lblPWDNoMatch.BackColor = System.Drawing.Color.White;
			this.lblPWDNoMatch.Bold = false;
			this.lblPWDNoMatch.ForeColor = System.Drawing.Color.Red;
			this.lblPWDNoMatch.Location = new System.Drawing.Point(12, 96);
			this.lblPWDNoMatch.Name = "lblPWDNoMatch";
			this.lblPWDNoMatch.Size = new System.Drawing.Size(251, 13);
			this.lblPWDNoMatch.TabIndex = 9;
			this.lblPWDNoMatch.Tag = "/T";
			this.lblPWDNoMatch.Text = "lblPWDNoMatch";
			this.lblPWDNoMatch.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// frmAddUser
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(275, 167);
			this.MaximumSize = new System.Drawing.Size(275, 167);
			this.MinimumSize = new System.Drawing.Size(275, 167);
			this.Name = "frmAddUser";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.Tag = "/T";
			this.Text = "New user";
			this.WTViewContainer.ResumeLayout(false);
			this.WTViewContainer.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		private Base.UI.Controls.WTButton btnCancel;
		private Base.UI.Controls.WTButton btnOK;
		private Base.UI.Controls.WTTextBox txtName;
		private Base.UI.Controls.WTLabel lblName;
		private Base.UI.Controls.WTTextBox txtRepeatPwd;
		private Base.UI.Controls.WTTextBox txtNewPwd;
		private Base.UI.Controls.WTLabel cmtRepeatPwd;
		private Base.UI.Controls.WTLabel cmtNewPwd;
		private System.Windows.Forms.CheckBox chkNoLogin;
		private Base.UI.Controls.WTLabel lblPWDNoMatch;
	}
}
