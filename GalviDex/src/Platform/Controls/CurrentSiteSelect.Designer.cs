using System.Drawing;

namespace GalviDex.Platform.Controls
{
    partial class CurrentSiteSelect
    {
        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Designervariable.
        /// </summary>
        System.ComponentModel.IContainer components = null;

        GalviDex.Base.UI.Controls.MultiColumnListBox lstSites;

        /// <summary>
        /// Bereinigen der verwendeten Ressourcen.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CurrentSiteSelect));
            this.lstSites = new GalviDex.Base.UI.Controls.MultiColumnListBox();
            this.btnOk = new GalviDex.Base.UI.Controls.WTButton();
            this.lblCaption = new System.Windows.Forms.Label();
            this.pnlAutoSizeContainer = new System.Windows.Forms.TableLayoutPanel();
            this.pnlAutoSizeContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstSites
            // 
            this.lstSites.ColumnNames = "Nr;Name";
            this.lstSites.ColumnPadding = 6;
            this.lstSites.ColumnWidths = "50;264";
            this.lstSites.DisplayMember = "Nr";
            this.lstSites.DisplayValueMemberAsBold = true;
            this.lstSites.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstSites.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstSites.FormattingEnabled = true;
            stringFormat1.Alignment = System.Drawing.StringAlignment.Near;
            stringFormat1.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
            stringFormat1.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat1.LineAlignment = System.Drawing.StringAlignment.Near;
            stringFormat1.Trimming = System.Drawing.StringTrimming.Character;
            this.lstSites.ItemStringFormat = stringFormat1;
            this.lstSites.Location = new System.Drawing.Point(71, 83);
            this.lstSites.Margin = new System.Windows.Forms.Padding(62, 3, 62, 3);
            this.lstSites.MultiColumn = true;
            this.lstSites.Name = "lstSites";
            this.lstSites.RowPadding = 0;
            this.lstSites.Size = new System.Drawing.Size(283, 251);
            this.lstSites.TabIndex = 0;
            this.lstSites.ValueMember = "Nr";
            this.lstSites.DoubleClick += new System.EventHandler(this.lstSites_DoubleClick);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnOk.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnOk.Font = null;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.btnOk.Location = new System.Drawing.Point(175, 340);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 8;
            this.btnOk.Tag = "/T";
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Location = new System.Drawing.Point(15, 21);
            this.lblCaption.Margin = new System.Windows.Forms.Padding(6, 12, 6, 20);
            this.lblCaption.MaximumSize = new System.Drawing.Size(410, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(395, 39);
            this.lblCaption.TabIndex = 9;
            this.lblCaption.Text = resources.GetString("lblCaption.Text");
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnlAutoSizeContainer
            // 
            this.pnlAutoSizeContainer.AutoSize = true;
            this.pnlAutoSizeContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlAutoSizeContainer.ColumnCount = 1;
            this.pnlAutoSizeContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlAutoSizeContainer.Controls.Add(this.lblCaption, 0, 0);
            this.pnlAutoSizeContainer.Controls.Add(this.btnOk, 0, 2);
            this.pnlAutoSizeContainer.Controls.Add(this.lstSites, 0, 1);
            this.pnlAutoSizeContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAutoSizeContainer.Location = new System.Drawing.Point(1, 1);
            this.pnlAutoSizeContainer.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAutoSizeContainer.Name = "pnlAutoSizeContainer";
            this.pnlAutoSizeContainer.Padding = new System.Windows.Forms.Padding(9);
            this.pnlAutoSizeContainer.RowCount = 3;
            this.pnlAutoSizeContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlAutoSizeContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlAutoSizeContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlAutoSizeContainer.Size = new System.Drawing.Size(425, 362);
            this.pnlAutoSizeContainer.TabIndex = 10;
            // 
            // CurrentSiteSelect
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(427, 380);
            this.Controls.Add(this.pnlAutoSizeContainer);
            this.MinimumSize = new System.Drawing.Size(427, 380);
            this.Name = "CurrentSiteSelect";
            this.Padding = new System.Windows.Forms.Padding(1, 1, 1, 17);
            this.Text = "Select current site";
            this.pnlAutoSizeContainer.ResumeLayout(false);
            this.pnlAutoSizeContainer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal GalviDex.Base.UI.Controls.WTButton btnOk;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.TableLayoutPanel pnlAutoSizeContainer;
    }
}
