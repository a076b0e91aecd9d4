/*
 * Provides a strip of five clickable picture-box buttons in one unwrapped row, each raising its
 * own event when clicked, plus a balloon tooltip helper. Visibility properties hide or show single
 * buttons, and SetLabelBitmaps swaps every image between the normal and inactive sets. BalloonTip
 * remembers the last control it showed on so that Hide can close that tip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalviDex.resdata;

namespace GalviDex.Base.UI.Controls
{
    /// <summary>
    /// The window buttons of a Titlebar (print, help, minimize, maximize, close), right to left.
    /// A button is shown only while its property is true.
    /// </summary>
    public class TitlebarControl : UserControl
    {
        private readonly PictureBox btnPrint, btnHelp, btnMinimize, btnMaximize, btnClose;

        public event EventHandler MinimizeClicked, MaximizeClicked, CloseClicked, HelpClicked, PrintClicked;

        public TitlebarControl()
        {
            var flow = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Fill, WrapContents = false, Margin = Padding.Empty, BackColor = Color.Transparent };
            // Each handler reads the event field at click time, so subscribers added after
            // construction are still called, and with none attached a click does nothing.
            btnPrint = AddButton(flow, "Print", () => PrintClicked?.Invoke(this, EventArgs.Empty));
            btnHelp = AddButton(flow, "Help", () => HelpClicked?.Invoke(this, EventArgs.Empty));
            btnMinimize = AddButton(flow, "Minimize", () => MinimizeClicked?.Invoke(this, EventArgs.Empty));
            btnMaximize = AddButton(flow, "Maximize", () => MaximizeClicked?.Invoke(this, EventArgs.Empty));
            btnClose = AddButton(flow, "Close", () => CloseClicked?.Invoke(this, EventArgs.Empty));
            Controls.Add(flow);
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Starts with the active images, so every button has a picture before the first
            // activation change.
            SetLabelBitmaps(true);
        }

        private static PictureBox AddButton(FlowLayoutPanel flow, string name, Action click)
        {
            // Fixed 30x24 size with the image centered and no margin, so the buttons sit edge to
            // edge.
            var pb = new PictureBox { Name = "btn" + name, SizeMode = PictureBoxSizeMode.CenterImage, Size = new Size(30, 24), Margin = Padding.Empty, Cursor = Cursors.Hand };
            pb.Click += (s, e) => click();
            flow.Controls.Add(pb);
            return pb;
        }

        public bool Print { get { return btnPrint.Visible; } set { btnPrint.Visible = value; } }
        public bool Help { get { return btnHelp.Visible; } set { btnHelp.Visible = value; } }
        public bool Minimize { get { return btnMinimize.Visible; } set { btnMinimize.Visible = value; } }
        public bool Maximize { get { return btnMaximize.Visible; } set { btnMaximize.Visible = value; } }
        public bool Close { get { return btnClose.Visible; } set { btnClose.Visible = value; } }

        /// <summary>Active buttons show the normal images, inactive ones the "_I" variants.</summary>
        public void SetLabelBitmaps(bool isActive)
        {
            btnPrint.Image = isActive ? cmono.Printer_16x16 : cmono.Printer_16x16_I;
            btnHelp.Image = isActive ? cmono.QuestionButton_16x16 : cmono.QuestionButton_16x16_I;
            btnMinimize.Image = isActive ? img.tbarMinimize_42x29 : img.tbarMinimize_42x29_I;
            btnMaximize.Image = isActive ? img.tbarMaximize_42x29 : img.tbarMaximize_42x29_I;
            btnClose.Image = isActive ? img.tbarClose_42x29 : img.tbarClose_42x29_I;
        }
    }

    /// <summary>A balloon tooltip shown at a point of a control.</summary>
    public class BalloonTip
    {
        public enum ICON { NONE, INFO, WARNING, ERROR }

        private readonly ToolTip toolTip = new ToolTip { IsBalloon = true };
        private Control shownOn;

        /// <summary>timeout 0 keeps the tip until Hide; focus is taken by the control when asked.</summary>
        public void Show(string text, Control control, string title, ICON icon, int timeout, bool focus, short x, short y)
        {
            shownOn = control;
            toolTip.ToolTipTitle = title;
            // ICON values from INFO on are cast to ToolTipIcon by number: INFO 1, WARNING 2 and
            // ERROR 3 match ToolTipIcon.Info, Warning and Error.
            toolTip.ToolTipIcon = icon == ICON.NONE ? ToolTipIcon.None : (ToolTipIcon)(int)icon;
            // A positive timeout is passed as the display duration in milliseconds; zero or a
            // negative value uses the overload without a duration, so the tip stays until hidden.
            if (timeout > 0) toolTip.Show(text, control, x, y, timeout); else toolTip.Show(text, control, x, y);
            if (focus) control.Focus();
        }

        public void Hide()
        {
            // Without an earlier Show there is no control to hide the tip from, so nothing
            // happens.
            if (shownOn != null) toolTip.Hide(shownOn);
        }
    }
}
