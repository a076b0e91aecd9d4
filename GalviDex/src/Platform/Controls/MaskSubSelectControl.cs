/*
 * A larger mask tile of 240 by 200 that keeps all base behavior and only anchors and resizes the
 * code label and picture.
 */
using System.Windows.Forms;

namespace GalviDex.Platform.Controls
{
    public partial class MaskSubSelectControl : MaskSelectControlGeneric
    {
        public MaskSubSelectControl()
        {
            InitializeComponent();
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
                new System.ComponentModel.ComponentResourceManager(typeof(MaskSubSelectControl));
            ((System.ComponentModel.ISupportInitialize) (this.picMasksSub)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCode
            // 
            this.lblCode.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.lblCode.Size = new System.Drawing.Size(240, 21);
            // 
            // picMasksSub
            // 
            this.picMasksSub.BackgroundImageLayout = ImageLayout.Center;
            this.picMasksSub.Image = ((System.Drawing.Image) (resources.GetObject("picMasksSub.Image")));
            this.picMasksSub.Location = new System.Drawing.Point(0, 20);
            this.picMasksSub.Size = new System.Drawing.Size(240, 180);
            this.picMasksSub.WTCPicture = new byte[] {};
            // 
            // MaskSubSelectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MaskSubSelectControl";
            this.Size = new System.Drawing.Size(240, 200);
            this.WTCPicture = new byte[] {};
            ((System.ComponentModel.ISupportInitialize) (this.picMasksSub)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
