using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;
using GalviDex.Base.UI.Data;
using GalviDex.Base.UI.Forms;

namespace GalviDex.Base.UI.Search
{
    partial class WTSearchForm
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
            btnEsc = new WTButton();
            btnOK = new WTButton();
            lbl_Counter = new Label();
            btnPrint = new WTButton();
            WTViewContainer.SuspendLayout();
            SuspendLayout();
            // 
            // Titlebar
            // 
            Titlebar.Help = true;
            Titlebar.Size = new Size(353, 24);
            // 
            // WTViewContainer
            // 
            WTViewContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            WTViewContainer.Controls.Add(btnPrint);
            WTViewContainer.Controls.Add(lbl_Counter);
            WTViewContainer.Dock = DockStyle.None;
            WTViewContainer.Size = new Size(353, 172);
            // 
            // btnEsc
            // 
            btnEsc.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnEsc.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            btnEsc.DialogResult = DialogResult.Cancel;
            btnEsc.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnEsc.ForeColor = Color.FromArgb(66, 66, 66);
            btnEsc.Location = new Point(195, 205);
            btnEsc.Name = "btnEsc";
            btnEsc.Size = new Size(75, 23);
            btnEsc.TabIndex = 29;
            btnEsc.Tag = "/T";
            btnEsc.Text = "btnEsc";
            btnEsc.UseVisualStyleBackColor = true;
            btnEsc.Click += btn_Cancel_Click;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnOK.ForeColor = Color.FromArgb(66, 66, 66);
            btnOK.Location = new Point(276, 205);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 28;
            btnOK.Tag = "/T";
            btnOK.Text = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btn_OK_Click;
            // 
            // lbl_Counter
            // 
            lbl_Counter.AutoSize = true;
            lbl_Counter.ForeColor = SystemColors.ControlDark;
            lbl_Counter.Location = new Point(337, 0);
            lbl_Counter.Name = "lbl_Counter";
            lbl_Counter.Size = new Size(13, 13);
            lbl_Counter.TabIndex = 30;
            lbl_Counter.Text = "0";
            // 
            // btnPrint
            // 
            btnPrint.Anchor = AnchorStyles.Bottom;
            btnPrint.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            btnPrint.FlatAppearance.BorderSize = 0;
            btnPrint.Font = null;
            btnPrint.ForeColor = Color.FromArgb(66, 66, 66);
            btnPrint.Image = cmono.Printer_32x32;
            btnPrint.Location = new Point(3, 137);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(32, 32);
            btnPrint.TabIndex = 31;
            btnPrint.Tag = "/T";
            btnPrint.UseVisualStyleBackColor = true;
            btnPrint.Visible = false;
            // 
            // WTSearchForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnEsc;
            ClientSize = new Size(355, 248);
            Controls.Add(btnEsc);
            Controls.Add(btnOK);
            Name = "WTSearchForm";
            Padding = new Padding(1, 1, 1, 17);
            FormClosing += WTSearchForm_FormClosing;
            FormClosed += WTSearchForm_FormClosed;
            Load += WTSearchForm_Load;
            Controls.SetChildIndex(btnOK, 0);
            Controls.SetChildIndex(btnEsc, 0);
            Controls.SetChildIndex(Titlebar, 0);
            Controls.SetChildIndex(WTViewContainer, 0);
            WTViewContainer.ResumeLayout(false);
            WTViewContainer.PerformLayout();
            ResumeLayout(false);

        }

        #endregion

        private WTDataBoundDataGridViewBase _dgv_Entities;

        protected WTButton btnEsc;
        protected WTButton btnOK;
        protected Label lbl_Counter;
        protected WTButton btnPrint;
    }
}
