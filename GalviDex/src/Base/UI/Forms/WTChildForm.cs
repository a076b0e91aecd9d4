/*
 * Defines two designer-laid-out base forms: a master data settings child form that positions the
 * inherited Titlebar and WTViewContainer, and a plain form with a sizable border.
 */
using System.Drawing;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;
using GalviDex.Base.UI.Controls.Messages;
using GalviDex.Shared.Logging;

namespace GalviDex.Base.UI.Forms
{
    /// <summary>
    /// Child form for master data settings.
    /// </summary>
    public class WTMasterDataSettingsForm : WTChildForm
    {
        private System.ComponentModel.IContainer components;
        public RibbonPanel ribbonPanelActions;

        public WTMasterDataSettingsForm()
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
        /// The title bar covers rows 1 to 24 and the view container starts at 26. Both are 468
        /// wide, filling the 470-pixel client area inside the 1-pixel side padding. A maximum size
        /// of 0 by 0 sets no upper limit in Windows Forms.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Titlebar
            // 
            this.Titlebar.Help = true;
            this.Titlebar.Location = new Point(1, 1);
            this.Titlebar.Size = new Size(468, 24);
            // 
            // WTViewContainer
            // 
            this.WTViewContainer.Location = new Point(1, 26);
            this.WTViewContainer.Size = new Size(468, 251);
            // 
            // WTMasterDataSettingsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(470, 294);
            this.MaximumSize = new Size(0, 0);
            this.MinimumSize = new Size(470, 294);
            this.Name = "WTMasterDataSettingsForm";
            this.Padding = new Padding(1, 1, 1, 17);
            this.Text = "WTMasterDataSettingsForm";
            this.Controls.SetChildIndex(this.Titlebar, 0);
            this.Controls.SetChildIndex(this.WTViewContainer, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Default Winform with Titlebar and a sizable border.
    /// </summary>
    public class WTBorderForm : WTForm
    {
        private System.ComponentModel.IContainer components;

        public WTBorderForm()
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
        /// Only the border style, size and padding differ from WTForm's defaults here.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WTBorderForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 262);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Name = "WTBorderForm";
            this.Padding = new Padding(1);
            this.Text = "WTBorderForm";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
