/*
 * A base menu form with a Close button that closes the form and a Help button that calls the
 * inherited ShowHelp. The constructor is protected, so only derived forms can create it. Both
 * buttons are public fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;
using GalviDex.Shared;
namespace GalviDex.Base.UI.Forms
{
	public class WTMenuBaseForm : WTForm
	{
		public WTButton btnClose;
		public WTButton btnHelp;

		private IContainer components;
		protected WTMenuBaseForm()
		{
			this.InitializeComponent();
		}
		private void btnClose_Click(object sender, EventArgs e)
		{
			base.Close();
		}
		private void btnHelp_Click(object sender, EventArgs e)
		{
			base.ShowHelp();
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
			btnClose = new GalviDex.Base.UI.Controls.WTButton();
			btnHelp = new GalviDex.Base.UI.Controls.WTButton();
			this.SuspendLayout();
			//btnClose
			this.btnClose.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25F));
			this.btnClose.Font = null;
			this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnClose.Location = new System.Drawing.Point(441, 314);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(100, 23);
			this.btnClose.TabIndex = 10;
			this.btnClose.Tag = "/T";
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			//btnHelp
			this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnHelp.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25F));
			this.btnHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25F), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnHelp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnHelp.Image = global::cmono.QuestionButton_16x16;
			this.btnHelp.Location = new System.Drawing.Point(568, 313);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(23, 23);
			this.btnHelp.TabIndex = 1;
			this.btnHelp.Tag = "";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			//this
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(604, 346);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnHelp);
			this.Name = "WTMenuBaseForm";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.Text = "WTMenuBaseForm";
			this.ResumeLayout(false);
		}
	}
}
