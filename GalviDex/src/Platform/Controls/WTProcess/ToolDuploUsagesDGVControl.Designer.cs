namespace GalviDex.Platform.Controls.WTProcess {
    partial class ToolDuploUsagesDGVControl {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            Base.UI.Controls.WTDataGridViewEvenRowsCellStyle dataGridViewCellStyle1 = new Base.UI.Controls.WTDataGridViewEvenRowsCellStyle();
            Base.UI.Controls.WTDataGridViewCellStyle dataGridViewCellStyle2 = new Base.UI.Controls.WTDataGridViewCellStyle();
            Base.UI.Controls.WTDataGridViewCellStyle dataGridViewCellStyle3 = new Base.UI.Controls.WTDataGridViewCellStyle();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.wtDgvUsage = new GalviDex.Platform.Controls.WTProcess.ToolDuploUsagesDataGridView();
            this.colOrderNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIdent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLocationName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEndDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JobType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JobDuplosId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.How = new System.Windows.Forms.DataGridViewButtonColumn();
            this.pnlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wtDgvUsage)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.wtDgvUsage);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(443, 166);
            this.pnlContainer.TabIndex = 0;
            // 
            // wtDgvUsage
            // 
            this.wtDgvUsage.AllowUserToAddRows = false;
            this.wtDgvUsage.AllowUserToDeleteRows = false;
            this.wtDgvUsage.AllowUserToResizeColumns = false;
            this.wtDgvUsage.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.Format = "G";
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.wtDgvUsage.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.wtDgvUsage.AutoFilter = false;
            this.wtDgvUsage.AutoGenerateColumns = false;
            this.wtDgvUsage.BackgroundColor = System.Drawing.SystemColors.Window;
            this.wtDgvUsage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wtDgvUsage.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this.wtDgvUsage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.wtDgvUsage.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colOrderNo,
            this.colStatus,
            this.colIdent,
            this.colLocationName,
            this.colEndDate,
            this.colQty,
            this.JobType,
            this.JobDuplosId,
            this.colId,
            this.How});
            this.wtDgvUsage.Counter = 0;
            this.wtDgvUsage.CurrentHow = "";
            this.wtDgvUsage.Cursor = System.Windows.Forms.Cursors.Default;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Format = "G";
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.wtDgvUsage.DefaultCellStyle = dataGridViewCellStyle2;
            this.wtDgvUsage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wtDgvUsage.DT = null;
            this.wtDgvUsage.Location = new System.Drawing.Point(0, 0);
            this.wtDgvUsage.MultiSelect = false;
            this.wtDgvUsage.Name = "wtDgvUsage";
            this.wtDgvUsage.ReadOnly = true;
            this.wtDgvUsage.RowHeadersVisible = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.Format = "G";
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.wtDgvUsage.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.wtDgvUsage.RowTemplate.Height = 16;
            this.wtDgvUsage.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.wtDgvUsage.SelectedValue = null;
            this.wtDgvUsage.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.wtDgvUsage.ShowCellToolTips = false;
            this.wtDgvUsage.Size = new System.Drawing.Size(443, 166);
            this.wtDgvUsage.SortBy = "";
            this.wtDgvUsage.SQL = "";
            this.wtDgvUsage.TabIndex = 1;
            this.wtDgvUsage.Tag = "/T";
            this.wtDgvUsage.ValueMember = null;
            this.wtDgvUsage.ValueMemberColumnName = "colID";
            // 
            // colOrderNo
            // 
            this.colOrderNo.DataPropertyName = "OrderNo";
            this.colOrderNo.FillWeight = 86F;
            this.colOrderNo.HeaderText = "OrderNo";
            this.colOrderNo.Name = "colOrderNo";
            this.colOrderNo.ReadOnly = true;
            this.colOrderNo.Width = 86;
            // 
            // colStatus
            // 
            this.colStatus.DataPropertyName = "Status";
            this.colStatus.FillWeight = 105F;
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 105;
            // 
            // colIdent
            // 
            this.colIdent.DataPropertyName = "Ident";
            this.colIdent.FillWeight = 120F;
            this.colIdent.HeaderText = "Ident";
            this.colIdent.Name = "colIdent";
            this.colIdent.ReadOnly = true;
            this.colIdent.Width = 120;
            // 
            // colLocationName
            // 
            this.colLocationName.DataPropertyName = "LocationName";
            this.colLocationName.FillWeight = 45F;
            this.colLocationName.HeaderText = "LocationName";
            this.colLocationName.Name = "colLocationName";
            this.colLocationName.ReadOnly = true;
            this.colLocationName.Width = 45;
            // 
            // colEndDate
            // 
            this.colEndDate.DataPropertyName = "EndDate";
            this.colEndDate.FillWeight = 81F;
            this.colEndDate.HeaderText = "EndDate";
            this.colEndDate.Name = "colEndDate";
            this.colEndDate.ReadOnly = true;
            this.colEndDate.Width = 81;
            // 
            // colQty
            // 
            this.colQty.DataPropertyName = "Qty";
            this.colQty.FillWeight = 48F;
            this.colQty.HeaderText = "Qty";
            this.colQty.Name = "colQty";
            this.colQty.ReadOnly = true;
            this.colQty.Width = 48;
            // 
            // JobType
            // 
            this.JobType.DataPropertyName = "JobType";
            this.JobType.HeaderText = "JobType";
            this.JobType.Name = "JobType";
            this.JobType.ReadOnly = true;
            this.JobType.Visible = false;
            // 
            // JobDuplosId
            // 
            this.JobDuplosId.DataPropertyName = "JobDuplosId";
            this.JobDuplosId.HeaderText = "JobDuplosId";
            this.JobDuplosId.Name = "JobDuplosId";
            this.JobDuplosId.ReadOnly = true;
            this.JobDuplosId.Visible = false;
            // 
            // colId
            // 
            this.colId.DataPropertyName = "Id";
            this.colId.HeaderText = "Id";
            this.colId.Name = "colId";
            this.colId.ReadOnly = true;
            this.colId.Visible = false;
            // 
            // How
            // 
            this.How.DataPropertyName = "How";
            this.How.HeaderText = "How";
            this.How.Name = "How";
            this.How.ReadOnly = true;
            this.How.Visible = false;
            // 
            // ToolDuploUsagesDGVControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlContainer);
            this.Name = "ToolDuploUsagesDGVControl";
            this.Size = new System.Drawing.Size(443, 166);
            this.pnlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wtDgvUsage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlContainer;
        public ToolDuploUsagesDataGridView wtDgvUsage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOrderNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIdent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLocationName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEndDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn JobType;
        private System.Windows.Forms.DataGridViewTextBoxColumn JobDuplosId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewButtonColumn How;
    }
}
