namespace GalviDex.Platform {
	partial class ChangePassword {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.txtRepeatPwd = new GalviDex.Base.UI.Controls.WTTextBox();
			this.txtNewPwd = new GalviDex.Base.UI.Controls.WTTextBox();
			this.txtOldPwd = new GalviDex.Base.UI.Controls.WTTextBox();
			this.btnCancel = new GalviDex.Base.UI.Controls.WTButton();
			this.btnOk = new GalviDex.Base.UI.Controls.WTButton();
			this.cmtRepeatPwd = new GalviDex.Base.UI.Controls.WTLabel();
			this.cmtNewPwd = new GalviDex.Base.UI.Controls.WTLabel();
			this.cmtOldPwd = new GalviDex.Base.UI.Controls.WTLabel();
			this.lblPWDNoMatch = new GalviDex.Base.UI.Controls.WTLabel();
			this.WTViewContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// Titlebar
			// 
			this.Titlebar.Help = true;
			this.Titlebar.Location = new System.Drawing.Point(1, 1);
			this.Titlebar.Size = new System.Drawing.Size(272, 24);
			// 
			// WTViewContainer
			// 
			this.WTViewContainer.Controls.Add(this.lblPWDNoMatch);
			this.WTViewContainer.Controls.Add(this.txtRepeatPwd);
			this.WTViewContainer.Controls.Add(this.txtNewPwd);
			this.WTViewContainer.Controls.Add(this.txtOldPwd);
			this.WTViewContainer.Controls.Add(this.btnCancel);
			this.WTViewContainer.Controls.Add(this.btnOk);
			this.WTViewContainer.Controls.Add(this.cmtRepeatPwd);
			this.WTViewContainer.Controls.Add(this.cmtNewPwd);
			this.WTViewContainer.Controls.Add(this.cmtOldPwd);
			this.WTViewContainer.Location = new System.Drawing.Point(1, 25);
			this.WTViewContainer.Size = new System.Drawing.Size(272, 139);
			// 
			// txtRepeatPwd
			// 
			this.txtRepeatPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.txtRepeatPwd.Location = new System.Drawing.Point(137, 57);
			this.txtRepeatPwd.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.txtRepeatPwd.Name = "txtRepeatPwd";
			this.txtRepeatPwd.PasswordChar = '*';
			this.txtRepeatPwd.Size = new System.Drawing.Size(125, 20);
			this.txtRepeatPwd.TabIndex = 5;
			// 
			// txtNewPwd
			// 
			this.txtNewPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.txtNewPwd.Location = new System.Drawing.Point(137, 38);
			this.txtNewPwd.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.txtNewPwd.Name = "txtNewPwd";
			this.txtNewPwd.PasswordChar = '*';
			this.txtNewPwd.Size = new System.Drawing.Size(125, 20);
			this.txtNewPwd.TabIndex = 3;
			// 
			// txtOldPwd
			// 
			this.txtOldPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.txtOldPwd.Location = new System.Drawing.Point(137, 12);
			this.txtOldPwd.Name = "txtOldPwd";
			this.txtOldPwd.PasswordChar = '*';
			this.txtOldPwd.Size = new System.Drawing.Size(125, 20);
			this.txtOldPwd.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = null;
			this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnCancel.Location = new System.Drawing.Point(189, 110);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Tag = "/T";
			this.btnCancel.Text = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnOk.Font = null;
			this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnOk.Location = new System.Drawing.Point(108, 110);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 7;
			this.btnOk.Tag = "/T";
			this.btnOk.Text = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// cmtRepeatPwd
			// 
			this.cmtRepeatPwd.BackColor = System.Drawing.Color.White;
			this.cmtRepeatPwd.Bold = false;
			this.cmtRepeatPwd.Location = new System.Drawing.Point(4, 62);
			this.cmtRepeatPwd.Name = "cmtRepeatPwd";
			this.cmtRepeatPwd.Size = new System.Drawing.Size(127, 13);
			this.cmtRepeatPwd.TabIndex = 4;
			this.cmtRepeatPwd.Tag = "/T";
			this.cmtRepeatPwd.Text = "cmtRepeatPwd";
			this.cmtRepeatPwd.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cmtNewPwd
			// 
			this.cmtNewPwd.BackColor = System.Drawing.Color.White;
			this.cmtNewPwd.Bold = false;
			this.cmtNewPwd.Location = new System.Drawing.Point(4, 43);
			this.cmtNewPwd.Name = "cmtNewPwd";
			this.cmtNewPwd.Size = new System.Drawing.Size(127, 13);
			this.cmtNewPwd.TabIndex = 2;
			this.cmtNewPwd.Tag = "/T";
			this.cmtNewPwd.Text = "cmtNewPwd";
			this.cmtNewPwd.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cmtOldPwd
			// 
			this.cmtOldPwd.BackColor = System.Drawing.Color.White;
			this.cmtOldPwd.Bold = false;
			this.cmtOldPwd.Location = new System.Drawing.Point(4, 17);
			this.cmtOldPwd.Name = "cmtOldPwd";
			this.cmtOldPwd.Size = new System.Drawing.Size(127, 13);
			this.cmtOldPwd.TabIndex = 0;
			this.cmtOldPwd.Tag = "/T";
			this.cmtOldPwd.Text = "cmtOldPwd";
			this.cmtOldPwd.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblPWDNoMatch
			// 
			this.lblPWDNoMatch.BackColor = System.Drawing.Color.White;
			this.lblPWDNoMatch.Bold = false;
			this.lblPWDNoMatch.ForeColor = System.Drawing.Color.Red;
			this.lblPWDNoMatch.Location = new System.Drawing.Point(17, 86);
			this.lblPWDNoMatch.Name = "lblPWDNoMatch";
			this.lblPWDNoMatch.Size = new System.Drawing.Size(245, 13);
			this.lblPWDNoMatch.TabIndex = 6;
			this.lblPWDNoMatch.Tag = "/T";
			this.lblPWDNoMatch.Text = "lblPWDNoMatch";
			this.lblPWDNoMatch.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lblPWDNoMatch.Visible = false;
			// 
			// ChangePassword
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(274, 165);
			this.MaximumSize = new System.Drawing.Size(274, 165);
			this.MinimumSize = new System.Drawing.Size(274, 165);
			this.Name = "ChangePassword";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.Tag = "/T";
			this.Text = "ChangePassword";
			this.WTViewContainer.ResumeLayout(false);
			this.WTViewContainer.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
		protected Base.UI.Controls.WTTextBox txtRepeatPwd;
		protected Base.UI.Controls.WTTextBox txtNewPwd;
		protected Base.UI.Controls.WTTextBox txtOldPwd;
		protected Base.UI.Controls.WTButton btnCancel;
		protected Base.UI.Controls.WTButton btnOk;
		protected Base.UI.Controls.WTLabel cmtRepeatPwd;
		protected Base.UI.Controls.WTLabel cmtNewPwd;
		protected Base.UI.Controls.WTLabel cmtOldPwd;
		protected Base.UI.Controls.WTLabel lblPWDNoMatch;
	}
}
