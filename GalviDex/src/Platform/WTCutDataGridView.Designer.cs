using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Platform
{
    partial class WTCutDataGridView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
      private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
      GalviDex.Base.UI.Controls.WTDataGridViewCellStyle wtDataGridViewCellStyle7 = new GalviDex.Base.UI.Controls.WTDataGridViewCellStyle();
      this.Nr = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.DMC = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.MatNorm1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ap = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ae = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.DM = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Teeth = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Vc = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.fz = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.S = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.F = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.TypeOfCut = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.CoolentType = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.P = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.T = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.MatClassNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.MaterialNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Metric = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.Rem = new System.Windows.Forms.DataGridViewTextBoxColumn();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.AllowUserToAddRows = false;
      this.AllowUserToDeleteRows = false;
      this.AllowUserToResizeRows = false;
      this.AutoFilter = false;
      this.AutoGenerateColumns = false;
      this.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.BackgroundColor = System.Drawing.SystemColors.Window;
      this.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
      dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
      this.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DMC,
            this.Nr,
            this.MatNorm1,
            this.ap,
            this.ae,
            this.DM,
            this.Teeth,
            this.Vc,
            this.fz,
            this.S,
            this.F,
            this.TypeOfCut,
            this.CoolentType,
            this.P,
            this.T,
            this.MatClassNr,
            this.MaterialNr,
            this.Metric,
            this.Rem});
      this.Counter = 0;
      dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.DefaultCellStyle = dataGridViewCellStyle5;
      this.Dock = System.Windows.Forms.DockStyle.Fill;
      this.Location = new System.Drawing.Point(3, 3);
      this.MultiSelect = false;
      this.Name = "dgvCutData";
      this.ReadOnly = true;
      dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
      this.RowHeadersVisible = false;
      wtDataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      wtDataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
      wtDataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      wtDataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
      wtDataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      wtDataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      wtDataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.RowsDefaultCellStyle = wtDataGridViewCellStyle7;
      this.RowTemplate.Height = 16;
      this.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.Size = new System.Drawing.Size(636, 180);
      this.TabIndex = 1;
      this.Tag = "/T";
      // 
      // Nr
      // 
      this.Nr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.Nr.DataPropertyName = "Nr";
      this.Nr.HeaderText = "Nr";
      this.Nr.MinimumWidth = 8;
      this.Nr.Name = "Nr";
      this.Nr.ReadOnly = true;
      this.Nr.Visible = false;
      this.Nr.Width = 24;
      // 
      // DMC
      // 
      this.DMC.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.DMC.DataPropertyName = "DMC";
      this.DMC.HeaderText = "DMC";
      this.DMC.Name = "DMC";
      this.DMC.ReadOnly = true;
      this.DMC.Width = 40;
      // 
      // MatNorm1
      // 
      this.MatNorm1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.MatNorm1.DataPropertyName = "MatNorm1";
      this.MatNorm1.HeaderText = "MatNorm1";
      this.MatNorm1.Name = "MatNorm1";
      this.MatNorm1.ReadOnly = true;
      this.MatNorm1.Width = 60;
      // 
      // ap
      // 
      this.ap.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.ap.DataPropertyName = "ap";
      this.ap.HeaderText = "ap";
      this.ap.Name = "ap";
      this.ap.ReadOnly = true;
      this.ap.Width = 40;
      // 
      // ae
      // 
      this.ae.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.ae.DataPropertyName = "ae";
      this.ae.HeaderText = "ae";
      this.ae.Name = "ae";
      this.ae.ReadOnly = true;
      this.ae.Width = 40;
      // 
      // DM
      // 
      this.DM.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.DM.DataPropertyName = "DM";
      this.DM.HeaderText = "D";
      this.DM.Name = "DM";
      this.DM.ReadOnly = true;
      this.DM.Width = 40;
      // 
      // Teeth
      // 
      this.Teeth.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.Teeth.DataPropertyName = "Teeth";
      this.Teeth.HeaderText = "z";
      this.Teeth.Name = "Teeth";
      this.Teeth.ReadOnly = true;
      this.Teeth.Width = 40;
      // 
      // Vc
      // 
      this.Vc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.Vc.DataPropertyName = "Vc";
      this.Vc.HeaderText = "Vc";
      this.Vc.Name = "Vc";
      this.Vc.ReadOnly = true;
      this.Vc.Width = 50;
      // 
      // fz
      // 
      this.fz.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.fz.DataPropertyName = "fz";
      this.fz.HeaderText = "fz";
      this.fz.Name = "fz";
      this.fz.ReadOnly = true;
      this.fz.Width = 50;
      // 
      // S
      // 
      this.S.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.S.DataPropertyName = "S";
      this.S.HeaderText = "S";
      this.S.Name = "S";
      this.S.ReadOnly = true;
      this.S.Width = 50;
      // 
      // F
      // 
      this.F.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.F.DataPropertyName = "F";
      this.F.HeaderText = "F";
      this.F.Name = "F";
      this.F.ReadOnly = true;
      this.F.Width = 50;
      // 
      // TypeOfCut
      // 
      this.TypeOfCut.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.TypeOfCut.DataPropertyName = "TypeOfCutName";
      this.TypeOfCut.HeaderText = "TypeOfCut";
      this.TypeOfCut.Name = "TypeOfCut";
      this.TypeOfCut.ReadOnly = true;
      this.TypeOfCut.Width = 70;
      // 
      // CoolentType
      // 
      this.CoolentType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.CoolentType.DataPropertyName = "CoolentTypeName";
      this.CoolentType.HeaderText = "Coolent";
      this.CoolentType.Name = "CoolentType";
      this.CoolentType.ReadOnly = true;
      this.CoolentType.Width = 95;
      // 
      // P
      // 
      this.P.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.P.DataPropertyName = "P";
      this.P.HeaderText = "P(kW)";
      this.P.Name = "P";
      this.P.ReadOnly = true;
      this.P.Width = 50;
      // 
      // T
      // 
      this.T.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.T.DataPropertyName = "TimeString";
      this.T.HeaderText = "T";
      this.T.Name = "T";
      this.T.ReadOnly = true;
      this.T.Width = 50;
      // 
      // MatClassNr
      // 
      this.MatClassNr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.MatClassNr.DataPropertyName = "MatClassNr";
      this.MatClassNr.HeaderText = "MatClassNr";
      this.MatClassNr.Name = "MatClassNr";
      this.MatClassNr.ReadOnly = true;
      this.MatClassNr.Visible = false;
      // 
      // MaterialNr
      // 
      this.MaterialNr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.MaterialNr.DataPropertyName = "MaterialNr";
      this.MaterialNr.HeaderText = "MaterialNr";
      this.MaterialNr.Name = "MaterialNr";
      this.MaterialNr.ReadOnly = true;
      this.MaterialNr.Visible = false;
      // 
      // Metric
      // 
      this.Metric.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.Metric.DataPropertyName = "Metric";
      this.Metric.HeaderText = "Inch";
      this.Metric.Name = "Metric";
      this.Metric.ReadOnly = true;
      this.Metric.Visible = false;
      this.Metric.Width = 34;
      // 
      // Rem
      // 
      this.Rem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.Rem.DataPropertyName = "Rem";
      this.Rem.HeaderText = "Rem";
      this.Rem.Name = "Rem";
      this.Rem.ReadOnly = true;
      this.Rem.Width = 240;
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

    protected System.Windows.Forms.DataGridViewTextBoxColumn Nr;
    protected System.Windows.Forms.DataGridViewTextBoxColumn DMC;
    protected System.Windows.Forms.DataGridViewTextBoxColumn MatNorm1;
    protected System.Windows.Forms.DataGridViewTextBoxColumn ap;
    protected System.Windows.Forms.DataGridViewTextBoxColumn ae;
    protected System.Windows.Forms.DataGridViewTextBoxColumn DM;
    protected System.Windows.Forms.DataGridViewTextBoxColumn Teeth;
    protected System.Windows.Forms.DataGridViewTextBoxColumn Vc;
    protected System.Windows.Forms.DataGridViewTextBoxColumn fz;
    protected System.Windows.Forms.DataGridViewTextBoxColumn S;
    protected System.Windows.Forms.DataGridViewTextBoxColumn F;
    protected System.Windows.Forms.DataGridViewTextBoxColumn TypeOfCut;
    protected System.Windows.Forms.DataGridViewTextBoxColumn CoolentType;
    protected System.Windows.Forms.DataGridViewTextBoxColumn P;
    protected System.Windows.Forms.DataGridViewTextBoxColumn T;
    protected System.Windows.Forms.DataGridViewTextBoxColumn MatClassNr;
    protected System.Windows.Forms.DataGridViewTextBoxColumn MaterialNr;
    protected System.Windows.Forms.DataGridViewCheckBoxColumn Metric;
    protected System.Windows.Forms.DataGridViewTextBoxColumn Rem;
    }
}
