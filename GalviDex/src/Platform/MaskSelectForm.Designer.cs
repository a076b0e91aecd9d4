using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Platform
{
	partial class MaskSelectForm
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
			this.flpMasks = new System.Windows.Forms.FlowLayoutPanel();
			this.btnOK = new GalviDex.Base.UI.Controls.WTButton();
			this.btnCancel = new GalviDex.Base.UI.Controls.WTButton();
			this.WTViewContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// Titlebar
			// 
			this.Titlebar.Help = true;
			this.Titlebar.Location = new System.Drawing.Point(1, 1);
			this.Titlebar.Size = new System.Drawing.Size(423, 24);
			// 
			// WTViewContainer
			// 
			this.WTViewContainer.Controls.Add(this.btnCancel);
			this.WTViewContainer.Controls.Add(this.btnOK);
			this.WTViewContainer.Controls.Add(this.flpMasks);
			this.WTViewContainer.Location = new System.Drawing.Point(1, 25);
			this.WTViewContainer.Size = new System.Drawing.Size(423, 369);
			// 
			// flpMasks
			// 
			this.flpMasks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.flpMasks.AutoScroll = true;
			this.flpMasks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.flpMasks.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flpMasks.Location = new System.Drawing.Point(9, 9);
			this.flpMasks.Margin = new System.Windows.Forms.Padding(0);
			this.flpMasks.Name = "flpMasks";
			this.flpMasks.Size = new System.Drawing.Size(404, 324);
			this.flpMasks.TabIndex = 0;
			this.flpMasks.Tag = "";
			this.flpMasks.WrapContents = false;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnOK.Enabled = false;
			this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnOK.Location = new System.Drawing.Point(207, 339);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(100, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Tag = "/T";
			this.btnOK.Text = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
			this.btnCancel.Location = new System.Drawing.Point(313, 339);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Tag = "/T";
			this.btnCancel.Text = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// MaskSelectForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(425, 411);
			this.MaximumSize = new System.Drawing.Size(425, 1000);
			this.MinimumSize = new System.Drawing.Size(425, 411);
			this.Name = "MaskSelectForm";
			this.Padding = new System.Windows.Forms.Padding(1, 1, 1, 17);
			this.Tag = "/T";
			this.Text = "MaskSelection";
			this.Shown += new System.EventHandler(this.MaskSelectForm_Shown);
			this.WTViewContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private WTButton btnCancel;
		private WTButton btnOK;
		private FlowLayoutPanel flpMasks;
	}
}
