/*
 * Extends the mask tile with a text label under the code; clicks on that label raise the same
 * Click and DoubleClick events as the inherited parts, and Text reads and writes the label.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace GalviDex.Platform.Controls
{
    public partial class MaskSelectControl : MaskSelectControlGeneric
    {
        public MaskSelectControl()
        {
            InitializeComponent();

            lblText.Click += control_Click;
            lblText.DoubleClick += control_DoubleClick;

            // Applies this class's larger upper factor of 1.8 before Clear resets the tile.
            UpperMask = true;

            Clear();
        }

        public override bool Selected
        {
            get => base.Selected;
            set => base.Selected = value;
        }

        public override string Text
        {
            get => lblText.Text;
            set => lblText.Text = value;
        }

        public override bool UpperMask
        {
            // Setter only, replacing the base factors: true gives 1.8, false gives 1.07.
            set => picMasksSub.StretchFactor = value ? 1.8 : 1.07;
        }

        public override void Clear()
        {
            base.Clear();
        }

        #region initializeComponent();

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
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                    typeof(MaskSelectControl));
            this.lblText = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize) (this.picMasksSub)).BeginInit();
            this.SuspendLayout();
            //
            // lblCode
            //
            this.lblCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblCode.Location = new System.Drawing.Point(119, 0);
            this.lblCode.Size = new System.Drawing.Size(265, 25);
            this.lblCode.Text = "1 - FSN";
            this.lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // picMasksSub
            //
            this.picMasksSub.Image = ((System.Drawing.Image) (resources.GetObject("picMasksSub.Image")));
            this.picMasksSub.Location = new System.Drawing.Point(-1, -1);
            this.picMasksSub.Size = new System.Drawing.Size(120, 60);
            this.picMasksSub.WTCPicture = new byte[] {};
            //
            // lblText
            //
            this.lblText.Location = new System.Drawing.Point(119, 24);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(265, 32);
            this.lblText.TabIndex = 12;
            this.lblText.Text = "Bohr-, Senk- und Reibwerkzeuge mit auswechselbaren Schneiden";
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // MaskSelectControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Code = "1 - FSN";
            this.Controls.Add(this.lblText);
            this.Name = "MaskSelectControl";
            this.Size = new System.Drawing.Size(385, 58);
            this.WTCPicture = new byte[] {};
            this.Controls.SetChildIndex(this.picMasksSub, 0);
            this.Controls.SetChildIndex(this.lblCode, 0);
            this.Controls.SetChildIndex(this.lblText, 0);
            ((System.ComponentModel.ISupportInitialize) (this.picMasksSub)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
