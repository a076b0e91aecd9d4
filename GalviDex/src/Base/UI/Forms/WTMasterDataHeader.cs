/*
 * A header bar that exposes action events through internal raisers, so code in the same assembly
 * can fire them while other code can only subscribe. Ctrl+Left and Ctrl+Right pressed on the
 * parent control are turned into the Prev and Next events. Adding or removing a child calls
 * SetChildrenDividers directly. A child's visibility change or the control's Load goes through
 * UpdateLayout, which calls SetChildrenDividers as well.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
namespace GalviDex.Base.UI.Forms
{
	[Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(IDesigner))]
	public sealed class WTMasterDataHeader : UserControl
	{
		private IContainer components;
		[Browsable(true), Category("Action")]
		public event EventHandler SaveButtonClick;
		[Browsable(true), Category("Action")]
		public event EventHandler NewButtonClick;
		[Browsable(true), Category("Action")]
		public event EventHandler CopyButtonClick;
		[Browsable(true), Category("Action")]
		public event EventHandler DeleteButtonClick;
		[Browsable(true), Category("Action")]
		public event EventHandler RCStatusButtonClick;
		[Browsable(true), Category("Action")]
		public event EventHandler PrevButtonClick;
		[Browsable(true), Category("Action")]
		public event EventHandler NextButtonClick;
		[Browsable(true), Category("Action")]
		public event EventHandler SWinButtonClick;
		public WTMasterDataHeader()
		{
			this.InitializeComponent();
			// Runs after InitializeComponent, so this shared colour replaces the grey set there.
			this.BackColor = GalviDex.Shared.UIConstants.Colors.Forms.MainMenuBackgroundColor;
			this.DoubleBuffered = true;
			// Hooks every child added from now on, including those added by a host's designer
			// code, so that its visibility changes reach UpdateLayout.
			base.ControlAdded += new ControlEventHandler(this.OnControlAdded);
			base.ControlRemoved += new ControlEventHandler(this.OnControlRemoved);
			// The Load handler runs UpdateLayout once, when the control is first loaded and its
			// children are in place.
			EventHandler eventHandler = null;
			eventHandler = delegate
				{
					this.UpdateLayout();
				};
			base.Load += eventHandler;
		}
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			// Subscribes to the new parent's KeyDown so that the shortcuts fire when the parent
			// raises KeyDown.
			if (base.Parent != null)
			{
				base.Parent.KeyDown += new KeyEventHandler(this.Parent_KeyDown);
			}
		}
		private void Parent_KeyDown(object sender, KeyEventArgs e)
		{
			// This is an exact comparison, so Ctrl+Shift+Left gives Control|Shift, which does not
			// match, and no event fires.
			if (e.Modifiers == Keys.Control)
			{
				if (e.KeyCode == Keys.Left)
				{
					// Suppressing the key press marks the key as handled and stops its KeyPress,
					// so the arrow does not also move within the focused control.
					e.SuppressKeyPress = true;
					this.OnPrevButtonClick(EventArgs.Empty);
					return;
				}
				if (e.KeyCode == Keys.Right)
				{
					e.SuppressKeyPress = true;
					this.OnNextButtonClick(EventArgs.Empty);
				}
			}
		}
		/// <summary>
		/// All eight raisers follow this pattern: sender is this header, and with no subscribers
		/// the call does nothing.
		/// </summary>
		internal void OnSaveButtonClick(EventArgs e)
		{
			if (this.SaveButtonClick != null)
			{
				this.SaveButtonClick(this, e);
			}
		}
		internal void OnNewButtonClick(EventArgs e)
		{
			if (this.NewButtonClick != null)
			{
				this.NewButtonClick(this, e);
			}
		}
		internal void OnCopyButtonClick(EventArgs e)
		{
			if (this.CopyButtonClick != null)
			{
				this.CopyButtonClick(this, e);
			}
		}
		internal void OnDeleteButtonClick(EventArgs e)
		{
			if (this.DeleteButtonClick != null)
			{
				this.DeleteButtonClick(this, e);
			}
		}
		internal void OnRCStatusButtonClick(EventArgs e)
		{
			if (this.RCStatusButtonClick != null)
			{
				this.RCStatusButtonClick(this, e);
			}
		}
		internal void OnPrevButtonClick(EventArgs e)
		{
			if (this.PrevButtonClick != null)
			{
				this.PrevButtonClick(this, e);
			}
		}
		internal void OnNextButtonClick(EventArgs e)
		{
			if (this.NextButtonClick != null)
			{
				this.NextButtonClick(this, e);
			}
		}
		internal void OnSWinButtonClick(EventArgs e)
		{
			if (this.SWinButtonClick != null)
			{
				this.SWinButtonClick(this, e);
			}
		}
		private void SetChildrenDividers()
		{
		}
		private void OnControlAdded(object a, ControlEventArgs e)
		{
			e.Control.VisibleChanged += new EventHandler(this.OnControlVisibleChanged);
			this.SetChildrenDividers();
		}
		private void OnControlRemoved(object a, ControlEventArgs e)
		{
			// A new delegate with the same target and method still removes the handler added in
			// OnControlAdded, so a removed child stops triggering layout.
			e.Control.VisibleChanged -= new EventHandler(this.OnControlVisibleChanged);
			this.SetChildrenDividers();
		}
		private void OnControlVisibleChanged(object sender, EventArgs e)
		{
			this.UpdateLayout();
		}
		private void UpdateLayout()
		{
			this.SetChildrenDividers();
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
			//this
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
			this.Name = "WTMasterDataHeader";
			this.Size = new System.Drawing.Size(625, 85);
			this.ResumeLayout(false);
		}
	}
}
