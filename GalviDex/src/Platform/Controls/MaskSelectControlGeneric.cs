/*
 * Base tile for picking a mask: a code label above a picture box, both forwarding clicks and
 * double-clicks as events that carry the tile's Nr. Selected highlights the code label with a
 * colour and a bold font, Activated enables the tile and clears its image when off, and Clear
 * resets text, picture, selection and activation together. Subclasses add or resize parts and hook
 * extra controls to the same protected handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Platform.Controls
{
    public partial class MaskSelectControlGeneric : UserControl
    {
        /// <summary>
        /// Backing field of Selected, protected so subclasses can read it directly.
        /// </summary>
        protected bool selected;

        private bool activated;

        /// <summary>
        /// Font made by the last Selected assignment, kept so it can be disposed when the next one
        /// replaces it.
        /// </summary>
        private Font codeFont;

        public MaskSelectControlGeneric()
        {
            InitializeComponent();

            lblCode.Click += control_Click;
            picMasksSub.Click += control_Click;
            lblCode.DoubleClick += control_DoubleClick;
            picMasksSub.DoubleClick += control_DoubleClick;

            // Every tile starts empty, unselected and inactive.
            Clear();
        }

        #region MaskSelectControlEventHandling

        // Ereignis
        public event EventHandler<MaskSelectControlEventArgs> Click;

        // Wrapper-Methode für das Raise des Ereignisses
        public void OnClick(object sender, MaskSelectControlEventArgs e)
        {
            Click?.Invoke(this, e);
        }

        // Event-Unterprogramm für die Unterelemente
        protected void control_Click(object sender, EventArgs e)
        {
            // Nr is read at click time, so handlers get the tile's current number rather than the
            // one it had at construction.
            OnClick(sender, new MaskSelectControlEventArgs {Nr = Nr});
        }

        // Ereignis
        public event EventHandler<MaskSelectControlEventArgs> DoubleClick;

        // Wrapper-Methode für das Raise des Ereignisses
        public void OnDoubleClick(object sender, MaskSelectControlEventArgs e)
        {
            DoubleClick?.Invoke(this, e);
        }

        // Event-Unterprogramm für die Unterelemente
        protected void control_DoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick(sender, new MaskSelectControlEventArgs {Nr = Nr});
        }

        #endregion

        #region selectedProperties

        public bool Activated
        {
            get => activated;
            set
            {
                activated = value;
                // Deactivating disables the whole control and also removes the displayed image.
                Enabled = value;
                if (!value)
                    picMasksSub.Image = null;
            }
        }

        public short Nr { get; set; }

        public string Code
        {
            get => lblCode.Text;
            set => lblCode.Text = value;
        }

        public byte[] WTCPicture
        {
            get => picMasksSub.WTCPicture;
            set => picMasksSub.WTCPicture = value;
        }

        public virtual bool Selected
        {
            get => selected;
            set
            {
                selected = value;
                lblCode.BackColor = selected
                    ? Color.FromArgb(195, 218, 249)
                    : SystemColors.Control;
                // The new font is assigned before the old one is disposed, so the label never
                // holds a disposed font; on the first call there is no previous font.
                var previousFont = codeFont;
                codeFont = new Font(lblCode.Font, selected ? FontStyle.Bold : FontStyle.Regular);
                lblCode.Font = codeFont;
                previousFont?.Dispose();
            }
        }

        #endregion

        #region utilityFunctions

        public virtual void Clear()
        {
            lblCode.Text = "";
            picMasksSub.WTCPicture = null;
            Selected = false;
            // Clear leaves the tile inactive and disabled, so callers set Activated to true after
            // filling it.
            Activated = false;
        }

        public virtual bool UpperMask
        {
            // Base factors are 1.4 for an upper mask and 1.07 otherwise; SetNoStretch uses 1.
            set => picMasksSub.StretchFactor = value ? 1.4 : 1.07;
        }

        public void SetNoStretch()
        {
            picMasksSub.StretchFactor = 1;
        }

        public void SetToolTip(ToolTip tooltip, string Caption)
        {
            tooltip.SetToolTip(this, Caption);
            // Sets the same caption on the tile and on each direct child, since hovering a child
            // does not show the parent's tooltip.
            foreach (Control ctl in Controls)
                tooltip.SetToolTip(ctl, Caption);
        }

        #endregion
    }

    public class MaskSelectControlEventArgs : EventArgs
    {
        /// <summary>
        /// Number of the tile that raised the event, copied from its Nr.
        /// </summary>
        public short Nr;
    }
}
