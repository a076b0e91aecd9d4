using System;
using System.Drawing;
using System.Windows.Forms;
using GalviDex.Shared;
namespace GalviDex.Base.UI.Controls
{
    /// <summary>
    /// Caption bar with its own window buttons. Pressing the bar or its caption drags the parent
    /// form.
    /// </summary>
    public class Titlebar : UserControl
    {
        /// <summary>
        /// Win32 message for a left button press in a window's non-client area, and the hit-test
        /// code that marks the press as being on the caption.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HT_CAPTION = 0x2;

        private bool active;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private TitlebarControl TitlebarControl;
        private System.Windows.Forms.Label lbl_Caption;

        /// <summary>
        /// Gets or sets the Caption Text
        /// </summary>
        [System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("Gets or sets the Caption Text")]
        public override string Text
        {
            get
            {
                return lbl_Caption.Text;
            }
            set
            {
                lbl_Caption.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets maximize button visibility
        /// </summary>
        [System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("Gets or sets maximize button visibility")]
        public bool Maximize
        {
            get
            {
                return this.TitlebarControl.Maximize;
            }
            set
            {
                this.TitlebarControl.Maximize = value;
            }
        }

        /// <summary>
        /// Gets or sets minimize button visibility
        /// </summary>
        [System.ComponentModel.Description("Gets or sets minimize button visibility"),
        System.ComponentModel.Category("Appearance")]
        public bool Minimize
        {
            get
            {
                return this.TitlebarControl.Minimize;
            }
            set
            {
                this.TitlebarControl.Minimize = value;
            }
        }

        /// <summary>
        /// Gets or sets help button visibility
        /// </summary>
        [System.ComponentModel.Description("Gets or sets help button visibility"),
        System.ComponentModel.Category("Appearance")]
        public bool Help
        {
            get
            {
                return this.TitlebarControl.Help;
            }
            set
            {
                this.TitlebarControl.Help = value;
            }
            
        }


        /// <summary>
        /// Gets or sets print button visibility
        /// </summary> 
        [System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("Gets or sets print button visibility")]
        public bool Print
        {
            get
            {
                return this.TitlebarControl.Print;
            }
            set
            {
                this.TitlebarControl.Print = value;
            }
        }

        /// <summary>
        /// Event raised when minimize button is clicked
        /// </summary>
        public event System.EventHandler MinimizeClicked;

        /// <summary>
        /// Raises the MinimizeClicked event
        /// </summary>
        private void OnMinimizeClicked(EventArgs ea)
        {
            if (MinimizeClicked != null)
                MinimizeClicked(this, ea);
        }

        /// <summary>
        /// Event raised when maximize button is clicked
        /// </summary>
        public event System.EventHandler MaximizeClicked;

        /// <summary>
        /// Raises the MaximizeClicked event
        /// </summary>
        private void OnMaximizeClicked(EventArgs ea)
        {
            if (MaximizeClicked != null)
                MaximizeClicked(this, ea);
        }

        /// <summary>
        /// Event raised when help button is clicked
        /// </summary>
        public event System.EventHandler HelpClicked;

        /// <summary>
        /// Raises the HelpClicked event
        /// </summary>
        private void OnHelpClicked(EventArgs ea)
        {
            if (HelpClicked != null)
                HelpClicked(this, ea);
        }

        /// <summary>
        /// Event raised when close button is clicked
        /// </summary>
        public event System.EventHandler CloseClicked;

        /// <summary>
        /// Raises the CloseClicked event
        /// </summary>
        private void OnCloseClicked(EventArgs ea)
        {
            if (CloseClicked != null)
                CloseClicked(this, ea);
        }

        /// <summary>
        /// Event raised when print button is clicked
        /// </summary>
        public event System.EventHandler PrintClicked;

        /// <summary>
        /// Raises the PrintClicked event
        /// </summary>
        private void OnPrintClicked(EventArgs ea)
        {
            if (PrintClicked != null)
                PrintClicked(this, ea);
        }

        /// <summary>
        /// Forecolor when form active
        /// </summary>
        public Color ActiveForeColor = UIConstants.Colors.Fonts.DefaultLabelColor;

        /// <summary>
        /// Forecolor when form inactive
        /// </summary>
        public Color InactiveForeColor = UIConstants.Colors.Fonts.DefaultLabelColor;

        /// <summary>
        /// Backcolor when form active
        /// </summary>
        public Color ActiveBackColor = Color.White;

        /// <summary>
        /// Backcolor when form inactive
        /// </summary>
        public Color InactiveBackColor = Color.White;


        public Titlebar()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Button clicks are raised again with this Titlebar as sender. Each event fires only
            // when it has subscribers.
            this.TitlebarControl.MinimizeClicked += (_, ea) => OnMinimizeClicked(ea);
            this.TitlebarControl.MaximizeClicked += (_, ea) => OnMaximizeClicked(ea);
            this.TitlebarControl.CloseClicked += (_, ea) => OnCloseClicked(ea);
            this.TitlebarControl.HelpClicked += (_, ea) => OnHelpClicked(ea);
            this.TitlebarControl.PrintClicked += (_, ea) => OnPrintClicked(ea);
            // The caption follows ForeColor, so the Active setter also recolours the caption.
            this.ForeColorChanged += (_, args) => lbl_Caption.ForeColor = ForeColor;
        }

        private void SetLabelBitmaps(bool isActive)
        {
            TitlebarControl.SetLabelBitmaps(isActive);
        }

        /// <summary>
        /// Changes the appearance according to active state
        /// </summary>
        public bool Active
        {
            // Applies the colour pair for the state and switches the button bitmaps. The default
            // active and inactive colours are equal, so there is no visible change unless the
            // colour fields are set.
            set
            {
                this.active = value;
                SuspendLayout();
                ForeColor = active ? ActiveForeColor : InactiveForeColor;
                BackColor = active ? ActiveBackColor : InactiveBackColor;
                SetLabelBitmaps(active);
                ResumeLayout();
            }
            get { return active; }
        }

        private void Caption_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a single left press on a form that is not maximized starts a drag. A double
            // click skips this. ParentForm is dereferenced, so the bar must be hosted on a form.
            if (e.Button == MouseButtons.Left && e.Clicks == 1 && ParentForm.WindowState != FormWindowState.Maximized)
            {
                // The pressed control holds mouse capture. It has to be released so that Windows
                // receives the faked caption press and runs its own window-move loop.
                NativeMethods.ReleaseCapture();
                NativeMethods.SendMessage(this.ParentForm.Handle, WM_NCLBUTTONDOWN, (IntPtr)HT_CAPTION, IntPtr.Zero);
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.TitlebarControl = new  TitlebarControl();
            this.lbl_Caption = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // TitlebarControl
            // 
            this.TitlebarControl.AutoSize = true;
            this.TitlebarControl.BackColor = System.Drawing.Color.Transparent;
            this.TitlebarControl.Close = true;
            this.TitlebarControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.TitlebarControl.Help = true;
            this.TitlebarControl.Location = new System.Drawing.Point(172, 0);
            this.TitlebarControl.Maximize = false;
            this.TitlebarControl.Minimize = false;
            this.TitlebarControl.Name = "TitlebarControl";
            this.TitlebarControl.Print = true;
            this.TitlebarControl.Size = new System.Drawing.Size(102, 24);
            this.TitlebarControl.TabIndex = 0;
            // 
            // lbl_Caption
            // 
            this.lbl_Caption.AutoSize = true;
            this.lbl_Caption.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_Caption.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lbl_Caption.Location = new System.Drawing.Point(0, 0);
            this.lbl_Caption.Margin = new System.Windows.Forms.Padding(7, 0, 3, 0);
            this.lbl_Caption.Name = "lbl_Caption";
            this.lbl_Caption.Padding = new System.Windows.Forms.Padding(7, 5, 0, 0);
            this.lbl_Caption.Size = new System.Drawing.Size(7, 18);
            this.lbl_Caption.TabIndex = 1;
            this.lbl_Caption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Caption_MouseDown);
            // 
            // Titlebar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.TitlebarControl);
            this.Controls.Add(this.lbl_Caption);
            this.DoubleBuffered = true;
            this.Name = "Titlebar";
            this.Size = new System.Drawing.Size(274, 24);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Caption_MouseDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
