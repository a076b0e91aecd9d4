/*
 * Child form base that carries the general skin and the "WTT" language attributes and lays out a
 * title bar above a view container.
 */
using System.Drawing;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Shared;

namespace GalviDex.Platform
{
    [SkinInfo(UIConstants.SkinIds.General)]
    [WTLanguageInfo("WTT")]
    public class WTTechForm : WTChildForm
    {
        protected WTTechForm()
        {
            InitializeComponent();
            
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Titlebar
            // 
            this.Titlebar.Help = true;
            this.Titlebar.Location = new System.Drawing.Point(1, 1);
            this.Titlebar.Size = new System.Drawing.Size(282, 24);
            // 
            // WTViewContainer
            // 
            this.WTViewContainer.Location = new System.Drawing.Point(1, 25);
            this.WTViewContainer.Size = new System.Drawing.Size(282, 236);
            // 
            // WTTechForm
            // 
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.MaximumSize = new System.Drawing.Size(0, 0);
            this.Name = "WTTechForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ResumeLayout(false);

        }
    }
}
