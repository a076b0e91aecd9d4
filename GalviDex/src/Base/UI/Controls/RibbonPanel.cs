/*
 * Groups child controls into a ribbon-style block: a RowlayoutPanel holds the items and a
 * bottom-docked label shows the caption. Sizing runs from the inside out. When the inner panel
 * resizes, CalcSizes sets its height to 80% of this control's height. It then either widens this
 * control to the inner panel plus PanelSpacing on each side, or narrows the inner panel to fit
 * this control, and finally enforces a minimum width from the caption text. Each resize of this
 * control recenters the inner panel and repaints, so the optional right divider line follows the
 * right edge.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GalviDex.Base.UI.Controls.Designers;
using GalviDex.Shared;

namespace GalviDex.Base.UI.Controls
{
    /// <inheritdoc />
    /// <summary>
    /// This type represents a (custom) ribbon panel, a control that arranges controls in the manner
    /// characteristic to it.
    /// </summary>
    [Designer(typeof(RibbonPanelDesigner))]
    public sealed class RibbonPanel : UserControl
    {
        private int _panelSpacing = 0;
        private IContainer components = null;

        public RibbonPanel()
        {
            FlowPanel = new RowlayoutPanel();
            DescriptionLabel = new Label();
            Width = 100;
            Height = 100;
            
            PanelSpacing = 9;
            FlowPanel.FlowDirection = FlowDirection.LeftToRight;
            DoubleBuffered = true;
            DescriptionLabel.Dock = DockStyle.Bottom;
            DescriptionLabel.TextAlign = ContentAlignment.MiddleCenter;
            DescriptionLabel.ForeColor = UIConstants.Colors.Fonts.MainMenuFontColor;
            DescriptionLabel.Font = new Font(UIConstants.Fonts.DefaultFonts.DefaultFont.FontFamily,7);
            
            VisibleChanged += (_, __) => FlowPanel.Visible = DescriptionLabel.Visible = Visible;
            
            Controls.Add(FlowPanel);
            Controls.Add(DescriptionLabel);
            Tag = "/T";
            Padding = new Padding(1,0,1,0);
            
            SizeChanged += OnSizeChanged;
            InitializeComponent();
            // From here on, any change to the inner panel's size reruns CalcSizes, including the
            // width RowlayoutPanel computes during its own layout.
            FlowPanel.SizeChanged+= (_, __) => CalcSizes();
        }

        /// <summary>
        /// The contained panel which holds and arranges the given ribbon elements
        /// </summary>
        private RowlayoutPanel FlowPanel { get; }
        /// <summary>
        /// Panel description label
        /// </summary>
        private Label DescriptionLabel { get; }
        /// <summary>
        /// Displays/Hides the visible right divider of the panel. This has to be drawn customly due to the
        /// possibility of a right-to-left drawing mode (which is way more complicated to handle via
        /// BackgroundDrawing/Paint methods)
        /// </summary>
        public bool DisplayRightDivider { get; set; }

        /// <summary>
        /// Lets the designer serialize the controls placed inside the inner panel; Content writes
        /// out its contents rather than replacing the panel object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RowlayoutPanel ControlsContainer => FlowPanel;

        /// <summary>
        /// Panel spacing for left panel side
        /// </summary>
        public int PanelSpacing
        {
            get => _panelSpacing;
            set
            {
                // Negative values become 0, e.g. -5 gives 0; the inner panel is only moved to the
                // new offset on the next CalcSizes.
                _panelSpacing = value < 0? 0 : value;
                Refresh();
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get => DescriptionLabel.Text;
            set
            {
                DescriptionLabel.Text = value;
                CalcSizes();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Refresh();
        }

        private void OnSizeChanged(object sender, EventArgs eventArgs)
        {
            // Centers the inner panel by halving the leftover width with >> 1, e.g. Width 120 and
            // inner width 100 give Left 10. When the inner panel is as wide or wider, xPos is 0 or
            // negative and its position is kept.
            var xPos = (Width - FlowPanel.Width) >> 1;
            if (xPos > 0 && FlowPanel.Left != xPos)
            {
                FlowPanel.Left = xPos;
            }
        }

        /// <summary>
        /// A Graphics is created only when none is passed, and only that one is disposed here.
        /// </summary>
        private void CalcSizes(Graphics g = null)
        {
            var ownsGraphics = g == null;
            g = g ?? CreateGraphics();

            FlowPanel.Left = PanelSpacing;
            FlowPanel.Height = (int)(Height * 0.8);

            var lblWidth = g.MeasureString(DescriptionLabel.Text, DescriptionLabel.Font);
            if (ownsGraphics)
            {
                g.Dispose();
            }

            // In AutoSize mode the inner panel decides and this control fits around it, e.g. inner
            // width 72 with spacing 9 gives 90. Otherwise the inner panel is fitted to this
            // control; a real width change raises its SizeChanged and re-enters this method.
            if (FlowPanel.AutoSize)
            {
                Width = FlowPanel.Width + 2 * PanelSpacing;
            }
            else
            {
                FlowPanel.Width = Width - PanelSpacing * 2;
            }

            // The caption sets a floor: text measured at 85.6 pixels truncates to 85, plus 30
            // gives 115, so a 90-wide panel grows to 115. Setting Width raises SizeChanged, and
            // OnSizeChanged then recenters the inner panel.
            var desiredWidth = (int)lblWidth.Width + 30;
            if (desiredWidth > Width)
            {
                Width = desiredWidth;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            const int rightDividierTopMargin = 4;
            const int rightDividierBottomMargin = 4;
            
            base.OnPaint(e);
            // The line runs down the last pixel column, from 4 pixels below the top to 4 above the
            // bottom, and is drawn only while DisplayRightDivider is set and the control is
            // visible.
            using (var p = new Pen(UIConstants.Colors.DefaultSkinColors.RibbonPanelDivider))
            {
                if (DisplayRightDivider && Visible)
                {
                    e.Graphics.DrawLine(p, Width - 1, rightDividierTopMargin, Width - 1, Height - rightDividierBottomMargin);
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
