namespace GalviDex.Platform.Controls
{
    partial class frmPresetSelect
    {
        global::System.ComponentModel.IContainer components;
        PresetROCombo cboPresetFileDef;
        private Base.UI.Controls.WTButton btnOK;

        #region Windows-Code

        /// <summary>
        /// Benutzte Ressources bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        void InitializeComponent()
        {
            System.Drawing.StringFormat stringFormat1 = new System.Drawing.StringFormat();
            this.cboPresetFileDef = new GalviDex.Platform.Controls.PresetROCombo();
            this.btnOK = new GalviDex.Base.UI.Controls.WTButton();
            this.WTViewContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // Titlebar
            // 
            this.Titlebar.Help = true;
            this.Titlebar.Size = new System.Drawing.Size(245, 24);
            // 
            // WTViewContainer
            // 
            this.WTViewContainer.Controls.Add(this.btnOK);
            this.WTViewContainer.Controls.Add(this.cboPresetFileDef);
            this.WTViewContainer.Size = new System.Drawing.Size(245, 99);
            // 
            // cboPresetFileDef
            // 
            this.cboPresetFileDef.BackColor = System.Drawing.Color.White;
            this.cboPresetFileDef.ColumnPadding = 6;
            this.cboPresetFileDef.DenyLeavingOnAbsentEntry = false;
            this.cboPresetFileDef.DisplayMember = "PresetFileName";
            this.cboPresetFileDef.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.cboPresetFileDef.DropDownHeight = 200;
            this.cboPresetFileDef.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPresetFileDef.DropDownWidth = 0;
            this.cboPresetFileDef.ForcePopDown = true;
            this.cboPresetFileDef.IsDroppedDown = false;
            stringFormat1.Alignment = System.Drawing.StringAlignment.Near;
            stringFormat1.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
            stringFormat1.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat1.LineAlignment = System.Drawing.StringAlignment.Near;
            stringFormat1.Trimming = System.Drawing.StringTrimming.Character;
            this.cboPresetFileDef.ItemStringFormat = stringFormat1;
            this.cboPresetFileDef.Location = new System.Drawing.Point(12, 28);
            this.cboPresetFileDef.MaxDropDownItems = 0;
            this.cboPresetFileDef.MaximizeHeightWhenDroppingDown = false;
            this.cboPresetFileDef.Name = "cboPresetFileDef";
            this.cboPresetFileDef.NullValueEnabled = false;
            this.cboPresetFileDef.ReadOnly = true;
            this.cboPresetFileDef.RowPadding = 4;
            this.cboPresetFileDef.SelectedIndex = -1;
            this.cboPresetFileDef.SelectedItem = null;
            this.cboPresetFileDef.Size = new System.Drawing.Size(225, 20);
            this.cboPresetFileDef.Sorted = false;
            this.cboPresetFileDef.TabIndex = 0;
            this.cboPresetFileDef.TextAreaBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.cboPresetFileDef.ValueMember = "PresetFileName";
            // 
            // btnOK
            // 
            this.btnOK.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnOK.Font = null;
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.btnOK.Location = new System.Drawing.Point(87, 59);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Tag = "/T";
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // frmPresetSelect
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(247, 125);
            this.MaximumSize = new System.Drawing.Size(247, 125);
            this.MinimumSize = new System.Drawing.Size(247, 125);
            this.Name = "frmPresetSelect";
            this.Text = "Generate presetting data";
            this.Load += new System.EventHandler(this.frmPresetSelect_Load);
            this.WTViewContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    
    }
}
