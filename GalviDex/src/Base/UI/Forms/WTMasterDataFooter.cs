/*
 * A footer strip holding a Previous and a Next button. Each button's Click handler calls a
 * protected virtual raiser, which fires the matching public event with this control as sender. A
 * host therefore subscribes to PrevButtonClick or NextButtonClick rather than to the buttons
 * themselves.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
namespace GalviDex.Base.UI.Forms
{
	[Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(IDesigner))]
	public class WTMasterDataFooter : UserControl
	{
		private IContainer components;
		private GalviDex.Base.UI.Controls.WTButton btnPrev;
		private GalviDex.Base.UI.Controls.WTButton btnNext;
		[Browsable(true), Category("Action")]
		public event EventHandler PrevButtonClick;
		[Browsable(true), Category("Action")]
		public event EventHandler NextButtonClick;
		/// <summary>
		/// Hides the inherited DesignMode and is true only when the running process is named
		/// devenv. It checks the host process, not whether this instance is sited in a designer.
		/// </summary>
		public bool DesignMode
		{
			get
			{
				return Process.GetCurrentProcess().ProcessName == "devenv";
			}
		}
		public WTMasterDataFooter()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// Derived classes can override this to change or suppress raising the event. With no
		/// subscribers, nothing happens.
		/// </summary>
		protected virtual void OnPrevButtonClick(EventArgs e)
		{
			if (this.PrevButtonClick != null)
			{
				this.PrevButtonClick(this, e);
			}
		}
		protected virtual void OnNextButtonClick(EventArgs e)
		{
			if (this.NextButtonClick != null)
			{
				this.NextButtonClick(this, e);
			}
		}
		private void WTMasterDataFooter_Paint(object sender, PaintEventArgs e)
		{
		}
		private void btnPrev_Click(object sender, EventArgs e)
		{
			this.OnPrevButtonClick(e);
		}
		private void btnNext_Click(object sender, EventArgs e)
		{
			this.OnNextButtonClick(e);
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
			this.btnPrev = new GalviDex.Base.UI.Controls.WTButton();
			this.btnNext = new GalviDex.Base.UI.Controls.WTButton();
			this.SuspendLayout();
			//btnPrev
			this.btnPrev.Location = new System.Drawing.Point(3, 3);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.Size = new System.Drawing.Size(75, 23);
			this.btnPrev.TabIndex = 0;
			this.btnPrev.Tag = "/T";
			this.btnPrev.Text = "Previous";
			this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
			//btnNext
			this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnNext.Location = new System.Drawing.Point(547, 3);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(75, 23);
			this.btnNext.TabIndex = 1;
			this.btnNext.Tag = "/T";
			this.btnNext.Text = "Next";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			//this
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
			this.Controls.Add(this.btnPrev);
			this.Controls.Add(this.btnNext);
			this.Name = "WTMasterDataFooter";
			this.Size = new System.Drawing.Size(625, 30);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.WTMasterDataFooter_Paint);
			this.ResumeLayout(false);
		}
	}
}
