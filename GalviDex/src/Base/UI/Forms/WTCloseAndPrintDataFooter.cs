/*
 * A white footer strip with a Close button anchored bottom-right. Clicking the button goes through
 * the overridable OnCloseButtonClick, which raises CloseButtonClick to the owning form. The Paint
 * handler draws the top border line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Base.UI.Forms
{
    /// <summary>
    /// ParentControlDesigner lets other controls be dropped onto the footer at design time.
    /// </summary>
    [System.ComponentModel.Designer(
        "System.Windows.Forms.Design.ParentControlDesigner, System.Design",
        typeof(System.ComponentModel.Design.IDesigner))]

    public class WTCloseAndPrintDataFooter : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public, so containing forms can reach the button directly, for example to change its
        /// caption.
        /// </summary>
        public WTButton btn_Close;

        /// <summary>
        /// These attributes list the event under the designer's Action category, so forms can wire
        /// it there.
        /// </summary>
        [Category("Action"), Browsable(true)]
        public event EventHandler CloseButtonClick;

        public WTCloseAndPrintDataFooter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Derived footers can override this to intercept the click. The null check lets it run
        /// with no subscribers.
        /// </summary>
        protected virtual void OnCloseButtonClick(EventArgs e)
        {
            CloseButtonClick?.Invoke(this, e);
        }

        /// <summary>
        /// Draws a one-pixel black separator along the top edge. The last visible column is Width -
        /// 1.
        /// </summary>
        private void WTCloseAndPrintDataFooter_Paint(object sender, PaintEventArgs e)
        {
            Pen greypen = new Pen(Color.Red);
            Graphics dc = this.CreateGraphics();
            dc.DrawLine(Pens.Black, 0, 0, this.Width - 1, 0);
            greypen.Dispose();
            dc.Dispose();
        }

        #region Button events

        /// <summary>
        /// Goes through OnCloseButtonClick rather than raising the event itself, so a derived
        /// footer's override sees every click.
        /// </summary>
        private void btn_Close_Click(object sender, EventArgs e)
        {
            OnCloseButtonClick(e);
        }

        #endregion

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
        /// The bottom-right anchor keeps the button in its corner as the footer is resized. The
        /// Paint hook is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_Close = new WTButton();
            this.SuspendLayout();
            // 
            // btn_Close
            // 
            this.btn_Close.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btn_Close.BackColor = SystemColors.ButtonFace;
            this.btn_Close.Font = null;
            this.btn_Close.ForeColor = Color.FromArgb(66, 66, 66);
            this.btn_Close.Location = new Point(230, 13);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new Size(80, 23);
            this.btn_Close.TabIndex = 0;
            this.btn_Close.Tag = "/T";
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new EventHandler(this.btn_Close_Click);
            // 
            // WTCloseAndPrintDataFooter
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.btn_Close);
            this.Name = "WTCloseAndPrintDataFooter";
            this.Size = new Size(334, 50);
            this.Paint += new PaintEventHandler(this.WTCloseAndPrintDataFooter_Paint);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
