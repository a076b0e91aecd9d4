/*
 * Dialog that creates a new site or renames an existing one, and exposes the result through
 * SelectedValue. Built with a Site, it opens in rename mode with the name filled in; built without
 * one, it opens in create mode. btnOK_Click trims the name and checks that no other site has it.
 * In create mode it also checks the licensed site count before inserting. A successful save calls
 * ChangeData, and a failure shows a localized error. Cancel closes through the button's
 * DialogResult and has no handler.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Windows.Forms;

using GalviDex.Base;
using GalviDex.Base.UI;
using GalviDex.Base.UI.Search;
using GalviDex.Base.UI.Grid;
using GalviDex.Base.UI.Grid.Extenders;
using GalviDex.Base.UI.Controls;
using GalviDex.Platform;
using GalviDex.Platform.WTObjects;
using GalviDex.Platform.WTEntities;


namespace GalviDex.Platform
{
	[WTLanguageInfo("WTT")]
	public class SiteForm : WTSearchFormBase {

		private Site site;

		/// <summary>
		/// This is null until a site is passed in or created by btnOK_Click.
		/// </summary>
		protected override object SelectedValue { get { return site; } }

		public SiteForm(Site _site = null) : base() {
			
			this.InitializeComponent();
			
			
			this.site = _site;
			
			if (this.site != null) {
				this.txtSiteName.Text = this.site.Name;
			}
		}
		
		private void btnOK_Click(object sender, EventArgs e)
		{
			// A blank or whitespace-only name does nothing: no message appears and the dialog
			// stays open.
			if (this.txtSiteName.Text.Trim() != "") {
				string _siteName = this.txtSiteName.Text.Trim();
				if (this.site == null) {
					// Looked up apart from this.site: after a duplicate name the dialog stays in create mode.
					if (WTEntities.Site.GetSiteByName(this.WTDP, _siteName) == null) {
						// Example: with 3 licensed sites and 3 existing, 3 < 3 fails, so an error
						// is shown and the form quits.
						if (WTEntities.Site.NumberOfSites(this.WTDP) < ModuleLicense.NumberOfLicensedSites()) {
							this.site = new Site(this.WTDP, 0, _siteName);
							// site is set before ChangeData runs, so SelectedValue already returns
							// the new record, and a later OK takes the rename branch.
							this.site.DBInsert();
							this.ChangeData();
							return;
						} else {
							this.ShowErrorMessageBox(WTLang.GetMsgSafe(95, "You already have the maximum number of Sites allowed by your License."));
							// Reaching the licence limit closes the form through Quit, while a
							// duplicate name leaves it open.
							this.Quit();
							return;
						}
					} else {
						this.ShowErrorMessageBox(string.Format(WTLang.GetMsgSafe(94, "There already exists a Site named as '{0}'"), _siteName));
						return;
					}
				} else {
					// The comparison ignores case, so changing only the letter case (say "north"
					// to "North") counts as the same name, and the click saves nothing.
					if (!string.Equals(this.site.Name, _siteName, StringComparison.InvariantCultureIgnoreCase)) {
						if (WTEntities.Site.GetSiteByName(this.WTDP, _siteName) == null) {
							this.site.Name = _siteName;
							this.site.DBUpdate();
							this.ChangeData();
							return;
						} else {
							this.ShowErrorMessageBox(string.Format(WTLang.GetMsgSafe(94, "There already exists a Site named as '{0}'"), _siteName));
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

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
			this.btnCancel = new GalviDex.Base.UI.Controls.WTButton();
			this.btnOK = new GalviDex.Base.UI.Controls.WTButton();
			this.lblName = new System.Windows.Forms.Label();
			this.txtSiteName = new System.Windows.Forms.TextBox();
			this.WTViewContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// WTViewContainer
			// 
			this.WTViewContainer.Controls.Add(this.txtSiteName);
			this.WTViewContainer.Controls.Add(this.lblName);
			this.WTViewContainer.Controls.Add(this.btnOK);
			this.WTViewContainer.Controls.Add(this.btnCancel);
			this.WTViewContainer.Location = new System.Drawing.Point(1, 25);
			this.WTViewContainer.Size = new System.Drawing.Size(396, 36);
			// 
			// btnCancel
			// 
			this.btnCancel.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = null;
			this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnCancel.Location = new System.Drawing.Point(314, 7);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Tag = "/T";
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnOK.Font = null;
			this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnOK.Location = new System.Drawing.Point(233, 7);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 7;
			this.btnOK.Tag = "/T";
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblName
			// 
			this.lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.lblName.Location = new System.Drawing.Point(12, 11);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(90, 13);
			this.lblName.TabIndex = 8;
			this.lblName.Tag = "/T";
			this.lblName.Text = "Name";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtSiteName
			// 
			this.txtSiteName.Location = new System.Drawing.Point(105, 8);
			this.txtSiteName.Margin = new System.Windows.Forms.Padding(0);
			this.txtSiteName.Name = "txtSiteName";
			this.txtSiteName.Size = new System.Drawing.Size(125, 20);
			this.txtSiteName.TabIndex = 9;
			// 
			// SiteForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(398, 62);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximumSize = new System.Drawing.Size(398, 62);
			this.MinimumSize = new System.Drawing.Size(398, 62);
			this.Name = "SiteForm";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.Text = "Site";
			this.WTViewContainer.ResumeLayout(false);
			this.WTViewContainer.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private TextBox txtSiteName;
		private Label lblName;
		private WTButton btnOK;
		private WTButton btnCancel;
	}
	
}
