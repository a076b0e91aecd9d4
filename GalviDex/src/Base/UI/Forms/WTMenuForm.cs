/*
 * A menu form built on WTMasterDataSettingsForm. It enables help on the inherited title bar,
 * resizes the title bar and view container, and shows the container after InitializeComponent.
 */
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;
using GalviDex.Shared;
namespace GalviDex.Base.UI.Forms
{
	public class WTMenuForm : WTMasterDataSettingsForm
	{
		private System.ComponentModel.IContainer components = null;

		protected WTMenuForm()
		{
			this.InitializeComponent();
			this.WTViewContainer.Visible = true;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.SuspendLayout();
            //this.Titlebar
            this.Titlebar.Help = true;
            this.Titlebar.Size = new System.Drawing.Size(645, 24);
            //this.WTViewContainer
            this.WTViewContainer.Size = new System.Drawing.Size(645, 438);
            //this
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(647, 465);
            this.MinimumSize = new System.Drawing.Size(0, 0);
            this.Name = "WTMenuForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Text = "WTMenuForm";
            this.ResumeLayout(false);
        }
	}
}
