/*
 * Shows a small top-most progress window with a main bar and an X button that raises Cancelled;
 * the detailed variant adds a second bar underneath. The main bar's width depends on whether
 * cancel is enabled. Show turns cancel off when nothing has subscribed to Cancelled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Base.UI.Forms
{
    public class ProgressIndicatorForm : Form
    {
        private bool _cancelEnabled;

        private System.ComponentModel.IContainer components;
        public ProgressBar prb_Process;
        protected WTButton btnCancel;

        private bool CancelEnabled
        {
            get
            {
                return _cancelEnabled;
            }
            set
            {
                _cancelEnabled = value;
                // When enabled, the bar stops 6 pixels before the button; when disabled, it
                // reaches the button's right edge. With the base layout (bar at 3, button from 323
                // to 347) that gives 314 or 344.
                prb_Process.Width = _cancelEnabled
                    ? btnCancel.Left - prb_Process.Left - 6
                    : btnCancel.Right - prb_Process.Left;
            }
        }

        public event EventHandler Cancelled;

        private void OnCancelled(EventArgs ea)
        {
            if (Cancelled != null)
            {
                Cancelled(this, ea);
            }
        }

        private bool IsCancelSubscribed
        {
            get
            {
                return Cancelled != null;
            }
        }

        /// <summary>
        /// This hides Form.Show rather than overriding it, so the subscription check runs only when
        /// the call goes through this type. Assigning the property also recomputes the bar width.
        /// </summary>
        public new void Show()
        {
            CancelEnabled &= IsCancelSubscribed;
            base.Show();
        }

        private ProgressIndicatorForm() : this(true) { }

        public ProgressIndicatorForm(bool enableCancel = true)
        {
            InitializeComponent();
            CancelEnabled = enableCancel;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            OnCancelled(EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        private void InitializeComponent()
        {
            this.prb_Process = new ProgressBar();
            this.btnCancel = new WTButton();
            this.SuspendLayout();
            // 
            // prb_Process
            // 
            this.prb_Process.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.prb_Process.Location = new Point(3, 5);
            this.prb_Process.Name = "prb_Process";
            this.prb_Process.Size = new Size(314, 23);
            this.prb_Process.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            this.btnCancel.Font = null;
            this.btnCancel.ForeColor = Color.FromArgb(66, 66, 66);
            this.btnCancel.Location = new Point(323, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(24, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "X";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // ProgressIndicatorForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CausesValidation = false;
            this.ClientSize = new Size(350, 50);
            this.ControlBox = false;
            this.Controls.Add(this.prb_Process);
            this.Controls.Add(this.btnCancel);
            this.Cursor = Cursors.Default;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(600, 76);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(350, 50);
            this.Name = "ProgressIndicatorForm";
            this.Padding = new Padding(3, 0, 3, 0);
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion
    }

    public class DetailedProgressIndicatorForm : ProgressIndicatorForm
    {
        private System.ComponentModel.IContainer components;
        public ProgressBar prb_Details;

        private DetailedProgressIndicatorForm() : this(false) { }

        /// <summary>
        /// The base constructor sizes the bar before this InitializeComponent moves it, so the
        /// width is 319 until Show recomputes it: 318 with cancel, 348 without.
        /// </summary>
        public DetailedProgressIndicatorForm(bool enableCancel) : base(enableCancel)
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Runs after the base layout, shifting the inherited bar and button, and adds the detail
        /// bar along the bottom of a 76-pixel-high window.
        /// </summary>
        private void InitializeComponent()
        {
            this.prb_Details = new ProgressBar();
            this.SuspendLayout();
            // 
            // prb_Process
            // 
            this.prb_Process.Location = new Point(1, 6);
            this.prb_Process.Size = new Size(319, 23);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(325, 6);
            // 
            // prb_Details
            // 
            this.prb_Details.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.prb_Details.Location = new Point(1, 47);
            this.prb_Details.Name = "prb_Details";
            this.prb_Details.Size = new Size(348, 23);
            this.prb_Details.TabIndex = 1;
            this.prb_Details.UseWaitCursor = true;
            // 
            // DetailedProgressIndicatorForm
            // 
            this.ClientSize = new Size(350, 76);
            this.Controls.Add(this.prb_Details);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximumSize = new Size(600, 100);
            this.MinimumSize = new Size(350, 76);
            this.Name = "DetailedProgressIndicatorForm";
            this.Padding = new Padding(1);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.prb_Process, 0);
            this.Controls.SetChildIndex(this.prb_Details, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
