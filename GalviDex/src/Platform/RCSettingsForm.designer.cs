namespace GalviDex.Platform
{
    using Base;
    using Base.UI.Controls;

    sealed partial class RCSettingsForm
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox gbx_RTMode;
        private System.Windows.Forms.RadioButton rbt_FDAMode;
        private System.Windows.Forms.RadioButton rbt_ISOMode;
        private WTButton btn_Cancel;
        private WTButton btn_OK;
        private System.Windows.Forms.GroupBox gbx_RTOnFor;
        private System.Windows.Forms.CheckBox chk_Toollists;
        private System.Windows.Forms.CheckBox chk_Tools;
        private System.Windows.Forms.CheckBox chk_Parts;

        #region Vom Windows Form-Designer generierter Code

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbx_RTMode = new System.Windows.Forms.GroupBox();
            this.rbt_FDAMode = new System.Windows.Forms.RadioButton();
            this.rbt_ISOMode = new System.Windows.Forms.RadioButton();
            this.btn_Cancel = new WTButton();
            this.btn_OK = new WTButton();
            this.gbx_RTOnFor = new System.Windows.Forms.GroupBox();
            this.chk_Toollists = new System.Windows.Forms.CheckBox();
            this.chk_Tools = new System.Windows.Forms.CheckBox();
            this.chk_Parts = new System.Windows.Forms.CheckBox();
            this.WTViewContainer.SuspendLayout();
            this.gbx_RTMode.SuspendLayout();
            this.gbx_RTOnFor.SuspendLayout();
            this.SuspendLayout();
            // 
            // Titlebar
            // 
            this.Titlebar.Help = true;
            this.Titlebar.Location = new System.Drawing.Point(1, 1);
            this.Titlebar.Size = new System.Drawing.Size(423, 24);
            // 
            // WTViewContainer
            // 
            this.WTViewContainer.Controls.Add(this.gbx_RTOnFor);
            this.WTViewContainer.Controls.Add(this.btn_OK);
            this.WTViewContainer.Controls.Add(this.btn_Cancel);
            this.WTViewContainer.Controls.Add(this.gbx_RTMode);
            this.WTViewContainer.Location = new System.Drawing.Point(1, 25);
            this.WTViewContainer.Size = new System.Drawing.Size(423, 144);
            // 
            // gbx_RTMode
            // 
            this.gbx_RTMode.Controls.Add(this.rbt_FDAMode);
            this.gbx_RTMode.Controls.Add(this.rbt_ISOMode);
            this.gbx_RTMode.Location = new System.Drawing.Point(230, 12);
            this.gbx_RTMode.Name = "gbx_RTMode";
            this.gbx_RTMode.Size = new System.Drawing.Size(180, 71);
            this.gbx_RTMode.TabIndex = 0;
            this.gbx_RTMode.TabStop = false;
            this.gbx_RTMode.Text = "Revision Tracking Mode";
            // 
            // rbt_FDAMode
            // 
            this.rbt_FDAMode.AutoSize = true;
            this.rbt_FDAMode.Location = new System.Drawing.Point(12, 44);
            this.rbt_FDAMode.Name = "rbt_FDAMode";
            this.rbt_FDAMode.Size = new System.Drawing.Size(76, 17);
            this.rbt_FDAMode.TabIndex = 1;
            this.rbt_FDAMode.TabStop = true;
            this.rbt_FDAMode.Text = "FDA Mode";
            this.rbt_FDAMode.UseVisualStyleBackColor = true;
            this.rbt_FDAMode.Click += new System.EventHandler(this.rbt_FDAMode_Click);
            // 
            // rbt_ISOMode
            // 
            this.rbt_ISOMode.AutoSize = true;
            this.rbt_ISOMode.Location = new System.Drawing.Point(12, 20);
            this.rbt_ISOMode.Name = "rbt_ISOMode";
            this.rbt_ISOMode.Size = new System.Drawing.Size(73, 17);
            this.rbt_ISOMode.TabIndex = 0;
            this.rbt_ISOMode.TabStop = true;
            this.rbt_ISOMode.Text = "ISO Mode";
            this.rbt_ISOMode.UseVisualStyleBackColor = true;
            this.rbt_ISOMode.Click += new System.EventHandler(this.rbt_ISOMode_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btn_Cancel.Font = null;
            this.btn_Cancel.Location = new System.Drawing.Point(230, 114);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.ForeColor = System.Drawing.Color.FromArgb(66,66,66);
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btn_OK.Font = null;
            this.btn_OK.Location = new System.Drawing.Point(149, 114);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "OK";
            this.btn_OK.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // gbx_RTOnFor
            // 
            this.gbx_RTOnFor.Controls.Add(this.chk_Toollists);
            this.gbx_RTOnFor.Controls.Add(this.chk_Tools);
            this.gbx_RTOnFor.Controls.Add(this.chk_Parts);
            this.gbx_RTOnFor.Location = new System.Drawing.Point(11, 12);
            this.gbx_RTOnFor.Name = "gbx_RTOnFor";
            this.gbx_RTOnFor.Size = new System.Drawing.Size(213, 97);
            this.gbx_RTOnFor.TabIndex = 4;
            this.gbx_RTOnFor.TabStop = false;
            this.gbx_RTOnFor.Text = "Tracking switched on for:";
            // 
            // chk_Toollists
            // 
            this.chk_Toollists.AutoSize = true;
            this.chk_Toollists.Location = new System.Drawing.Point(17, 69);
            this.chk_Toollists.Name = "chk_Toollists";
            this.chk_Toollists.Size = new System.Drawing.Size(71, 17);
            this.chk_Toollists.TabIndex = 2;
            this.chk_Toollists.Text = "Tool Lists";
            this.chk_Toollists.UseVisualStyleBackColor = true;
            this.chk_Toollists.CheckedChanged += new System.EventHandler(this.chk_Toollists_CheckedChanged);
            // 
            // chk_Tools
            // 
            this.chk_Tools.AutoSize = true;
            this.chk_Tools.Location = new System.Drawing.Point(17, 45);
            this.chk_Tools.Name = "chk_Tools";
            this.chk_Tools.Size = new System.Drawing.Size(102, 17);
            this.chk_Tools.TabIndex = 1;
            this.chk_Tools.Text = "Tool Assemblies";
            this.chk_Tools.UseVisualStyleBackColor = true;
            this.chk_Tools.CheckedChanged += new System.EventHandler(this.chk_Tools_CheckedChanged);
            // 
            // chk_Parts
            // 
            this.chk_Parts.AutoSize = true;
            this.chk_Parts.Location = new System.Drawing.Point(17, 21);
            this.chk_Parts.Name = "chk_Parts";
            this.chk_Parts.Size = new System.Drawing.Size(109, 17);
            this.chk_Parts.TabIndex = 0;
            this.chk_Parts.Text = "Tool Components";
            this.chk_Parts.UseVisualStyleBackColor = true;
            this.chk_Parts.CheckedChanged += new System.EventHandler(this.chk_Parts_CheckedChanged);
            // 
            // RCSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(425, 170);
            this.MaximumSize = new System.Drawing.Size(425, 170);
            this.MinimumSize = new System.Drawing.Size(425, 170);
            this.Name = "RCSettingsForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Text = "Revision Tracking - Settings";
            this.Load += new System.EventHandler(this.RCSettingsForm_Load);
            this.WTViewContainer.ResumeLayout(false);
            this.gbx_RTMode.ResumeLayout(false);
            this.gbx_RTMode.PerformLayout();
            this.gbx_RTOnFor.ResumeLayout(false);
            this.gbx_RTOnFor.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
