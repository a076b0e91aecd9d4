using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Platform
{
	partial class MaskSubSelectForm
	{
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
			this.flpSubMasks = new System.Windows.Forms.FlowLayoutPanel();
			this.btnOK = new GalviDex.Base.UI.Controls.WTButton();
			this.WTViewContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// Titlebar
			// 
			this.Titlebar.Help = true;
			this.Titlebar.Location = new System.Drawing.Point(1, 1);
			this.Titlebar.Size = new System.Drawing.Size(517, 24);
			// 
			// WTViewContainer
			// 
			this.WTViewContainer.Controls.Add(this.btnOK);
			this.WTViewContainer.Controls.Add(this.flpSubMasks);
			this.WTViewContainer.Controls.Add(this.btnCancel);
			this.WTViewContainer.Location = new System.Drawing.Point(1, 25);
			this.WTViewContainer.Size = new System.Drawing.Size(517, 220);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnCancel.Font = null;
			this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnCancel.Location = new System.Drawing.Point(408, 189);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Tag = "/T";
			this.btnCancel.Text = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// flpSubMasks
			// 
			this.flpSubMasks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.flpSubMasks.AutoScroll = true;
			this.flpSubMasks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.flpSubMasks.Location = new System.Drawing.Point(9, 12);
			this.flpSubMasks.Name = "flpSubMasks";
			this.flpSubMasks.Size = new System.Drawing.Size(499, 170);
			this.flpSubMasks.TabIndex = 28;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnOK.Font = null;
			this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnOK.Location = new System.Drawing.Point(302, 189);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(100, 23);
			this.btnOK.TabIndex = 29;
			this.btnOK.Tag = "/T";
			this.btnOK.Text = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// MaskSubSelectForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(519, 262);
			this.MaximumSize = new System.Drawing.Size(519, 10000);
			this.MinimumSize = new System.Drawing.Size(519, 200);
			this.Name = "MaskSubSelectForm";
			this.Padding = new System.Windows.Forms.Padding(1, 1, 1, 17);
			this.Tag = "/T";
			this.Text = "Tool Type selection";
			this.Shown += new System.EventHandler(this.MaskSubSelectForm_Shown);
			this.WTViewContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private FlowLayoutPanel flpSubMasks;
		private WTButton btnOK;
		private WTButton btnCancel;
	}
}
