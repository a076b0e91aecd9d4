/*
 * Hosts a given control in a ToolStripDropDown sized to it and opens it under a parent control,
 * forwarding the close as its own event.
 */
using System;
using System.Windows.Forms;

namespace GalviDex.Platform.Controls
{
    /// <summary>Shows a control in a drop-down below its parent control.</summary>
    public class Popup : ToolStripDropDown
    {
        private readonly Control parent;

        public event EventHandler DropDownClosed;

        public Popup(Control content, Control parent)
        {
            this.parent = parent;
            AutoSize = false;
            Padding = Padding.Empty;
            Size = content.Size;
            Items.Add(new ToolStripControlHost(content) { AutoSize = false, Size = content.Size, Margin = Padding.Empty, Padding = Padding.Empty });
        }

        /// <summary>
        /// This hides the base Show rather than overriding it, so a call through a
        /// ToolStripDropDown reference opens the base way. This version places the popup at the
        /// parent's lower left corner.
        /// </summary>
        public new void Show()
        {
            Show(parent, 0, parent.Height);
        }

        /// <summary>
        /// DropDownClosed fires after the base close handling has run.
        /// </summary>
        protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
        {
            base.OnClosed(e);
            DropDownClosed?.Invoke(this, e);
        }
    }
}
