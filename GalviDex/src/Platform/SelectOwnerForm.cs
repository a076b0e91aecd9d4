/*
 * A fixed-size search dialog, built on WTSearchForm, that lists catalog owners in a grid with two
 * columns bound to Description and ReleaseDescription. The public constructor runs the designer
 * layout, hides the print option, and then passes the data provider to the base Initialize. The
 * base form reaches the grid through dgv_Entities, and this class overrides SelectedValue to pull
 * the result out of the grid's current selection.
 */
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;
using GalviDex.Base.UI.Search;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform
{
    /// <summary>
    /// Search dialog listing catalog owners. The value it hands back is the chosen owner's Nr, not
    /// the owner entity.
    /// </summary>
    public class SelectOwnerForm : WTSearchForm
    {
        private System.ComponentModel.IContainer components = null;
        private OwnersDataGridView dgv_Owners;
        private Label lbl_Copyright;
        private System.Windows.Forms.DataGridViewTextBoxColumn _Desription;
        private System.Windows.Forms.DataGridViewTextBoxColumn _ReleaseDescription;

        /// <summary>
        /// Exposes dgv_Owners to the base search form. The setter casts, so assigning any grid
        /// other than an OwnersDataGridView throws InvalidCastException.
        /// </summary>
        public override WTDataBoundDataGridViewBase dgv_Entities
        {
            get
            {
                return (WTDataBoundDataGridViewBase)this.dgv_Owners;
            }
            set
            {
                this.dgv_Owners = (OwnersDataGridView)value;
            }
        }

        protected override object SelectedValue
        {
            get
            {
                return (object)this.dgv_Owners.SelectedOwner.Nr;
            }
        }

        /// <summary>
        /// This constructor can only be reached through the public constructor's this() chain, so
        /// the layout is always built before Initialize loads data.
        /// </summary>
        private SelectOwnerForm()
        {
            this.InitializeComponent();
            // InitializeComponent turns Print on, so this line has to stay after it to hide the
            // print option.
            this.Titlebar.Print = false;
        }

        /// <summary>
        /// Loads the grid through the base Initialize with the "WTT" language instance.
        /// </summary>
        public SelectOwnerForm(WTDataProvider wtdp)
          : this()
        {
            this.Initialize(wtdp, WTLanguage.GetInstance("WTT", false));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The minimum and maximum sizes are both set to 350x297, so the dialog cannot be resized.
        /// Column headers are hidden. The fill weights 98.83 and 101.17 add up to 200, so the two
        /// columns split the grid width almost evenly.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(SelectOwnerForm));
            this.lbl_Copyright = new System.Windows.Forms.Label();
            this.dgv_Owners = new OwnersDataGridView();
            this._Desription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._ReleaseDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WTViewContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgv_Owners).BeginInit();
            this.SuspendLayout();
            this.btnEsc.Location = new System.Drawing.Point(271, 268);
            this.btnEsc.TabIndex = 3;
            this.btnOK.Location = new System.Drawing.Point(190, 268);
            this.btnOK.TabIndex = 1;
            this.lbl_Counter.Location = new System.Drawing.Point(325, 171);
            this.lbl_Counter.TabIndex = 4;
            this.lbl_Counter.Visible = false;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.Location = new System.Drawing.Point(69, 316);
            this.btnPrint.TabIndex = 2;
            this.Titlebar.Help = true;
            this.Titlebar.Print = true;
            this.Titlebar.Size = new System.Drawing.Size(348, 24);
            this.WTViewContainer.Controls.Add((System.Windows.Forms.Control)this.dgv_Owners);
            this.WTViewContainer.Controls.Add((System.Windows.Forms.Control)this.lbl_Copyright);
            this.WTViewContainer.Size = new System.Drawing.Size(348, 237);
            this.WTViewContainer.Controls.SetChildIndex((System.Windows.Forms.Control)this.btnPrint, 0);
            this.WTViewContainer.Controls.SetChildIndex((System.Windows.Forms.Control)this.lbl_Copyright, 0);
            this.WTViewContainer.Controls.SetChildIndex((System.Windows.Forms.Control)this.lbl_Counter, 0);
            this.WTViewContainer.Controls.SetChildIndex((System.Windows.Forms.Control)this.dgv_Owners, 0);
            this.lbl_Copyright.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lbl_Copyright.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lbl_Copyright.Location = new System.Drawing.Point(16, 139);
            this.lbl_Copyright.Name = "lbl_Copyright";
            this.lbl_Copyright.Size = new System.Drawing.Size(322, 82);
            this.lbl_Copyright.TabIndex = 5;
            this.lbl_Copyright.Tag = (object)"/T";
            this.lbl_Copyright.Text = componentResourceManager.GetString("lbl_Copyright.Text");
            this.dgv_Owners.AllowUserToAddRows = false;
            this.dgv_Owners.AllowUserToDeleteRows = false;
            WTDataGridViewEvenRowsCellStyle viewEvenRowsCellStyle = new WTDataGridViewEvenRowsCellStyle();
            viewEvenRowsCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            viewEvenRowsCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            viewEvenRowsCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            viewEvenRowsCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            viewEvenRowsCellStyle.Format = "G";
            viewEvenRowsCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            viewEvenRowsCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            viewEvenRowsCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgv_Owners.AlternatingRowsDefaultCellStyle = (System.Windows.Forms.DataGridViewCellStyle)viewEvenRowsCellStyle;
            this.dgv_Owners.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgv_Owners.AutoFilter = false;
            this.dgv_Owners.AutoGenerateColumns = false;
            this.dgv_Owners.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_Owners.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv_Owners.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this.dgv_Owners.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Owners.ColumnHeadersVisible = false;
            this.dgv_Owners.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
            {
        (System.Windows.Forms.DataGridViewColumn) this._Desription,
        (System.Windows.Forms.DataGridViewColumn) this._ReleaseDescription
            });
            this.dgv_Owners.Counter = 0;
            WTDataGridViewCellStyle viewCellStyle = new WTDataGridViewCellStyle();
            viewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            viewCellStyle.BackColor = System.Drawing.SystemColors.Window;
            viewCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            viewCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            viewCellStyle.Format = "G";
            viewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            viewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            viewCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgv_Owners.DefaultCellStyle = (System.Windows.Forms.DataGridViewCellStyle)viewCellStyle;
            this.dgv_Owners.Location = new System.Drawing.Point(2, 2);
            this.dgv_Owners.Name = "dgv_Owners";
            this.dgv_Owners.RowHeadersVisible = false;
            WTDataGridViewCellStyle viewCellStyle1 = new WTDataGridViewCellStyle();
            viewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            viewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            viewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            viewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            viewCellStyle1.Format = "G";
            viewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            viewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            viewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dgv_Owners.RowsDefaultCellStyle = (System.Windows.Forms.DataGridViewCellStyle)viewCellStyle1;
            this.dgv_Owners.RowTemplate.Height = 16;
            this.dgv_Owners.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgv_Owners.SelectedValue = (object)null;
            this.dgv_Owners.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Owners.ShowCellToolTips = false;
            this.dgv_Owners.Size = new System.Drawing.Size(343, 122);
            this.dgv_Owners.TabIndex = 0;
            this.dgv_Owners.ValueMember = null;
            this._Desription.DataPropertyName = "Description";
            this._Desription.FillWeight = 98.83041f;
            this._Desription.HeaderText = "Description";
            this._Desription.Name = "_Desription";
            this._ReleaseDescription.DataPropertyName = "ReleaseDescription";
            this._ReleaseDescription.FillWeight = 101.1696f;
            this._ReleaseDescription.HeaderText = "ReleaseDescription";
            this._ReleaseDescription.Name = "_ReleaseDescription";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 297);
            this.MaximumSize = new System.Drawing.Size(350, 297);
            this.MinimumSize = new System.Drawing.Size(350, 297);
            this.Name = "SelectOwnerForm";
            this.Padding = new System.Windows.Forms.Padding(1, 1, 1, 3);
            this.Text = "Select Owner";
            this.WTViewContainer.ResumeLayout(false);
            this.WTViewContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgv_Owners).EndInit();
            this.ResumeLayout(false);
        }
    }
}
