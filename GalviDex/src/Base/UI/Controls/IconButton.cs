/*
 * Composite button showing an image above or beside a text label, sized to fit them. Format and
 * Image rearrange the two children through SetFormat and then recompute the size in ResizeControl;
 * Text only recomputes the size. Mouse enter, hover and leave on the control or either child
 * switch the back colour between a highlight and transparent, and focus changes take the same
 * path. Click handlers are attached to the control and to its children, so a click anywhere on it
 * reaches them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using GalviDex.Shared.UIConstants;

namespace GalviDex.Base.UI.Controls
{
  sealed public class IconButton : UserControl
  {
    #region Enums
    public enum IconButtonFormat
    {
      Vertical = 0,
      Horizontal = 1
    }
    #endregion

    #region Fields
    private IconButtonFormat _format;
    private IContainer components;
    #endregion

    #region Properties
    private CustomPictureBox PictureBox { get; }
    private Label DescriptionLabel { get; }
    public bool HighlightOnHover { get; set; }
    private Color NormalBackColor { get; }
    public IconButtonFormat Format
    {
      get
      {
        return _format;
      }
      set
      {
        _format = value;
        // SetFormat rearranges the children first, then ResizeControl replaces the height
        // SetFormat set with the size derived from image and text.
        SetFormat();
        ResizeControl();
        Refresh();
      }
    }

    [EditorBrowsable(EditorBrowsableState.Always)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override string Text
    {
      get => DescriptionLabel.Text;
      set
      {
        DescriptionLabel.Text = value;
        ResizeControl();
        Refresh();
      }
    }

    public Image Image
    {
      get => PictureBox.Image;
      set
      {
        PictureBox.Image = value;
        SetFormat();
        ResizeControl();
      }
    }

    protected override bool ShowFocusCues => false;

    #endregion

    #region Constructor
    public IconButton() : base()
    {
      PictureBox = new CustomPictureBox();
      DescriptionLabel = new Label();

      Width = 100;
      Height = 100;
      // Assigned before the children are docked and added, so with no image SetFormat does nothing
      // and the setter only sizes the control for empty text.
      Format = IconButtonFormat.Vertical;

      PictureBox.Dock = DockStyle.Top;
      PictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
      DescriptionLabel.Dock = DockStyle.Bottom;
      DescriptionLabel.TextAlign = ContentAlignment.MiddleCenter;
      DescriptionLabel.ForeColor = Colors.Fonts.MainMenuFontColor;
      DescriptionLabel.Font = GalviDex.Shared.UIConstants.Fonts.DefaultFonts.DefaultFont;
      HighlightOnHover = true;

      // Add event handlers
      MouseHover += new EventHandler(OnMouseHover);
      MouseLeave += new EventHandler(OnMouseLeave);
      MouseEnter += new EventHandler(OnMouseEnter);

      PictureBox.MouseHover += new EventHandler(OnMouseHover);
      PictureBox.MouseLeave += new EventHandler(OnMouseLeave);
      PictureBox.MouseEnter += new EventHandler(OnMouseEnter);

      DescriptionLabel.MouseHover += new EventHandler(OnMouseHover);
      DescriptionLabel.MouseLeave += new EventHandler(OnMouseLeave);
      DescriptionLabel.MouseEnter += new EventHandler(OnMouseEnter);

      NormalBackColor = Color.Transparent;

      Controls.Add(PictureBox);
      Controls.Add(DescriptionLabel);

      ResizeControl();

      DoubleBuffered = true;
      Tag = "/T";
    }
    #endregion

    #region public event EventHandler Click

    /// <summary>
    /// Handlers go to the children present at subscription time, so a click on the image or label
    /// also reaches them, with that child as sender. Children added later do not forward clicks.
    /// </summary>
    public new event EventHandler Click
    {
      add
      {
        base.Click += value;
        foreach (var c in Controls)
          ((Control)c).Click += value;
      }
      remove
      {
        base.Click -= value;
        foreach (var c in Controls)
          ((Control)c).Click -= value;
      }
    }
    #endregion

    #region Overrides
    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);
      // The base OnMouseEnter raises MouseEnter, which runs the highlight handler, so focus shows
      // the same highlight as hovering.
      OnMouseEnter(e);
    }

    protected override void OnLostFocus(EventArgs e)
    {
      base.OnLostFocus(e);
      // While the cursor is still over the control, losing focus keeps the highlight until the
      // mouse leaves.
      if (this.ClientRectangle.Contains(PointToClient(Cursor.Position)))
        return;
      OnMouseLeave(e);
    }
    #endregion

    #region Methods
    public void ChangeBackgroundToHighlight(EventArgs e)
    {
      if (HighlightOnHover)
        this.BackColor = Colors.DefaultSkinColors.BackColorOnHover;
    }

    #region Event Handlers
    private void OnMouseEnter(object sender, EventArgs e)
    {
      if (HighlightOnHover)
        ChangeBackgroundToHighlight(e);
    }

    private void OnMouseHover(object sender, EventArgs e)
    {
      if (HighlightOnHover)
        ChangeBackgroundToHighlight(e);
    }

    /// <summary>
    /// Moving from the control onto a child raises leave here and then enter on the child, which
    /// restores the highlight.
    /// </summary>
    private void OnMouseLeave(object sender, EventArgs e)
    {
      if (HighlightOnHover)
        this.BackColor = NormalBackColor;
    }
    #endregion

    #region OnResize
    protected override void OnResize(EventArgs e)
    {
      // The size is recomputed before the base handler runs, so a size set from outside is
      // replaced by one derived from image and text. The Width and Height assignments inside raise
      // OnResize again, but the recomputation yields the same values.
      ResizeControl();

      base.OnResize(e);
    }

    private void ResizeControl()
    {
      int horizontalTextPadding = 10; // Because of vertical separation line
      int verticalTextPadding = 4;

      // We have to calculate this early because of the size we need for WTComp objects
      SizeF size;
      using (var gISO = CreateGraphics())
        size = gISO.MeasureString(Text, DescriptionLabel.Font, new Size(200, 200), StringFormat.GenericTypographic);

      Size imageSize = new Size();
      if (PictureBox.Image != null)
      {
        imageSize = PictureBox.Image.Size;
        PictureBox.Size = imageSize;
      }

      switch (Format)
      {
        case IconButtonFormat.Vertical:
          // A 32 by 32 image with text measuring 50 by 13 gives Width 50 + 10 = 60 and Height 32 +
          // 13 + 4 = 49. Text narrower than 32 gives Width 42.
          if (size.Width > imageSize.Width)
            Width = (int)size.Width + horizontalTextPadding;
          else Width = imageSize.Width + 10;

          if (imageSize.Height > 0)
          {
            Height = imageSize.Height + (int)size.Height + verticalTextPadding;
            return;
          }

          Height = (int)size.Height + verticalTextPadding;

          break;
        case IconButtonFormat.Horizontal:
          // A 24-pixel image with text 60.3 wide gives 24 + 61 + 10 = 95. The height is the
          // picture height unless the text is taller, in which case it is the text height plus 4.
          Width = PictureBox.Width + (int)Math.Ceiling(size.Width) + horizontalTextPadding;
          Height = PictureBox.Height;

          if (size.Height > Height)
            Height = (int)size.Height + verticalTextPadding;
          break;
      }
    }
    #endregion

    #region SetFormat
    private void SetFormat()
    {
      if (Image != null)
        switch (Format)
        {
          case IconButtonFormat.Vertical:
            PictureBox.Dock = DockStyle.Top;
            PictureBox.Location = new Point(0, 0);
            PictureBox.Width = PictureBox.Image.Width;
            DescriptionLabel.Dock = DockStyle.Bottom;
            DescriptionLabel.TextAlign = ContentAlignment.MiddleCenter;
            Height = PictureBox.Image.Height;
            break;
          case IconButtonFormat.Horizontal:
            // Docking is laid out from the highest child index down, so the picture box at index 1
            // takes the left edge first and the label docks to its right.
            Controls.SetChildIndex(PictureBox, 1);
            Controls.SetChildIndex(DescriptionLabel, 0);
            PictureBox.Dock = DockStyle.Left;
            PictureBox.Location = new Point(0, 0);
            PictureBox.Width = PictureBox.Image.Width;
            DescriptionLabel.Dock = DockStyle.Left;
            DescriptionLabel.TextAlign = ContentAlignment.MiddleLeft;
            Height = PictureBox.Image.Height;
            break;
        }
    }
    #endregion
    #endregion

    #region Dispose
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }
    #endregion

    #region Component Designer generierter Code
    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf
    /// nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }
    #endregion
  }
}
