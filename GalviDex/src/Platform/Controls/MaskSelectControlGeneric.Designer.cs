using GalviDex.Base.UI.Controls;

namespace GalviDex.Platform.Controls
{
    partial class MaskSelectControlGeneric
    {
        System.ComponentModel.IContainer components = null;
        protected Base.UI.Controls.PictureBoxWTComp picMasksSub;
        protected System.Windows.Forms.Label lblCode;

        #region initializeComponent();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaskSelectControlGeneric));
            this.lblCode = new System.Windows.Forms.Label();
            this.picMasksSub = new GalviDex.Base.UI.Controls.PictureBoxWTComp();
            ((System.ComponentModel.ISupportInitialize)(this.picMasksSub)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCode
            // 
            this.lblCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCode.Location = new System.Drawing.Point(0, 0);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(160, 20);
            this.lblCode.TabIndex = 11;
            this.lblCode.Text = "00 - Code";
            this.lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picMasksSub
            // 
            this.picMasksSub.BackColor = System.Drawing.SystemColors.Control;
            this.picMasksSub.BackgroundImage = GalviDex.resdata.img.NoMaskT;
            this.picMasksSub.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picMasksSub.Image = GalviDex.resdata.img.WhitePixel;
            this.picMasksSub.Location = new System.Drawing.Point(0, 19);
            this.picMasksSub.Margin = new System.Windows.Forms.Padding(0);
            this.picMasksSub.Name = "picMasksSub";
            this.picMasksSub.Size = new System.Drawing.Size(160, 120);
            this.picMasksSub.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picMasksSub.StretchFactor = 1.08;
            this.picMasksSub.TabIndex = 10;
            this.picMasksSub.TabStop = false;
            this.picMasksSub.WTCPicture = new byte[] {};
            // 
            // MaskSelectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.picMasksSub);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MaskSelectControl";
            this.Size = new System.Drawing.Size(160, 140);
            ((System.ComponentModel.ISupportInitialize)(this.picMasksSub)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
