/*
 * A titled settings block: a caption label at the top, a one-pixel divider under it, and a
 * top-down FlowLayoutPanel below that holds the entries. The content panel is positioned at the
 * divider's location plus PanelToDividerSpacing whenever that spacing is set or the control
 * resizes, and is sized to fill the rest. Every Label added to the content panel, directly or
 * through AddLabel, gets the default system font, a 1-pixel margin and an underline on mouse
 * hover.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls.Designers;
using GalviDex.Shared;

namespace GalviDex.Base.UI.Controls
{
    [Designer(typeof(SettingsMenuDesigner))]
    public class SettingsMenu : UserControl
    {
        #region fields

        private int _leftMarginForPanel;
        private int _panelToDividerSpacing;
        private string _text;

        private IContainer components = null;
        private Label CaptionLabel;
        private ColoredDivider coloredDivider;
        public FlowLayoutPanel ContentPanel;

        #endregion 

        #region constructor

        public SettingsMenu()
        {
            // Must run first, because the setters below move ContentPanel relative to
            // coloredDivider, and both are created there.
            InitializeComponent();
            coloredDivider.Width = Width;

            LeftMarginForPanel = 5;
            // Set after LeftMarginForPanel, so its Location assignment decides the final position.
            // With the designer values the panel ends at (4, 22): the divider's X, and its Y plus
            // 1.
            PanelToDividerSpacing = 1;
            Tag = "/T";
            ContentPanel.FlowDirection = FlowDirection.TopDown;
            CaptionLabel.Font = UIConstants.Fonts.DefaultFonts.DefaultMenuHeaderFont;
            CaptionLabel.ForeColor = UIConstants.Colors.Fonts.DefaultLabelColor;
            // From here on, every control added to the content panel, including those from
            // AddLabel, passes through OnContentControlAdded.
            ControlsContainer.ControlAdded += OnContentControlAdded;
        }

        #endregion 

        #region properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        public FlowLayoutPanel ControlsContainer => ContentPanel;

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get => _text;
            set
            {
                // The text is kept in its own field and shown by the caption label; the base Text
                // is not updated.
                _text = value;
                CaptionLabel.Text = value;
            }
        }

        public int LeftMarginForPanel
        {
            get => _leftMarginForPanel;
            set
            {
                _leftMarginForPanel = value;
                ContentPanel.Left = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PanelToDividerSpacing
        {
            get
            {
                return _panelToDividerSpacing;
            }
            set
            {
                _panelToDividerSpacing = value;
                ContentPanel.Location = new Point(coloredDivider.Location.X, coloredDivider.Location.Y + value);
                Refresh();
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Adds a clickable label to the panel. When clicked, the given click function is invoked.
        /// </summary> 
        public Label AddLabel(string labelText, string name, EventHandler clickFunction)
        {
            var lbl = new Label();
            var defaultFont = SystemFonts.DefaultFont;
            
            lbl.Name = name;
            lbl.Click += clickFunction;
            lbl.Font = defaultFont;
            lbl.ForeColor = UIConstants.Colors.Fonts.DefaultLabelColor;
            lbl.BackColor = Color.Transparent;
            lbl.AutoSize = true;
            lbl.TabIndex = 1;
            lbl.Text = labelText;
            lbl.Name = name;
            lbl.Tag = "/T";
         
            lbl.Margin = new Padding(1);
            lbl.Padding = new Padding(0);
            // Adding the label raises ControlAdded, so OnContentControlAdded reapplies font,
            // margin and padding and wires the hover underline.
            ContentPanel.Controls.Add(lbl);

            return lbl;
        }

        private void OnContentControlAdded(object sender, ControlEventArgs e)
        {
            var defaultFont = SystemFonts.DefaultFont;
            if (e.Control is Label)
            {
                e.Control.Font = defaultFont;
                e.Control.Margin = new Padding(1);
                e.Control.Padding = new Padding(0);

                // Hovering underlines the label by giving it a font with the same name and
                // size. Leaving restores the regular style.
                var underlineFont = new Font(
                    defaultFont.Name, defaultFont.SizeInPoints, FontStyle.Underline);
                // Each label gets its own underline font, which is released when that label is
                // disposed.
                e.Control.Disposed += (s, args) => underlineFont.Dispose();
                // The cast to Label holds because these handlers are attached only to labels;
                // Refresh repaints the whole menu after the font swap.
                e.Control.MouseEnter += (s, args) =>
                {
                    ((Label)s).Font = underlineFont;
                    Refresh();
                };
                e.Control.MouseLeave += (s, args) =>
                {
                    ((Label)s).Font = defaultFont;
                    Refresh();
                };
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ContentPanel.Left = LeftMarginForPanel;
            // Uses the panel's current Y, read before Location is reset below. With Size 169×254
            // and Y 22 the height is 232, and the width is 169 - 5 = 164.
            ContentPanel.Height = Height - ContentPanel.Location.Y;
            ContentPanel.Width = Width - LeftMarginForPanel;
            coloredDivider.Width = Width;
            ContentPanel.Location = new Point(coloredDivider.Location.X,
                                              coloredDivider.Location.Y + PanelToDividerSpacing);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout places the caption at (4, 4), a 100×1 black divider at (4, 21) and the
        /// content panel at (7, 46); the constructor then moves the panel under the divider.
        /// </summary>
        private void InitializeComponent()
        {
            CaptionLabel = new Label();
            ContentPanel = new FlowLayoutPanel();
            coloredDivider = new ColoredDivider();
            SuspendLayout();
            // 
            // CaptionLabel
            // 
            CaptionLabel.AutoSize = true;
            CaptionLabel.Location = new Point(4, 4);
            CaptionLabel.Name = "CaptionLabel";
            CaptionLabel.Size = new Size(35, 13);
            CaptionLabel.TabIndex = 0;
            CaptionLabel.Text = "label1";
            // 
            // ContentPanel
            // 
            ContentPanel.Location = new Point(7, 46);
            ContentPanel.Name = "ContentPanel";
            ContentPanel.Size = new Size(152, 198);
            ContentPanel.TabIndex = 2;
            // 
            // coloredDivider
            // 
            coloredDivider.Color = Color.Black;
            coloredDivider.Location = new Point(4, 21);
            coloredDivider.Name = "coloredDivider";
            coloredDivider.Size = new Size(100, 1);
            coloredDivider.TabIndex = 1;
            // 
            // SettingsMenu
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ContentPanel);
            Controls.Add(coloredDivider);
            Controls.Add(CaptionLabel);
            Name = "SettingsMenu";
            Size = new Size(169, 254);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion //methods
    }
}
