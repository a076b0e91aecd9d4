/*
 * Tab control painted entirely by its own code. OnPaint fills the client area, outlines the page
 * area, then draws each tab header as a filled, bordered rectangle with an optional image and
 * centred text, bold for the selected tab. Header fill colours are stored per tab index.
 * BeforeDrawItem runs before each header is drawn and DrawItem is raised after it. WndProc turns
 * horizontal scroll messages into a Scrolling event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;

using GalviDex.Shared.UIConstants;

namespace GalviDex.Base.UI.Controls
{
  sealed public class FlatTabControl : TabControl
  {
    private Color _backgroundColor, _borderColor, _fontColor;
    private readonly Dictionary<int, Color> tabHeaderColors = new Dictionary<int, Color>();
    public DrawItemEventHandler BeforeDrawItem;

    public FlatTabControl()
      : base()
    {
      DrawMode = TabDrawMode.OwnerDrawFixed;
      SetStyle(ControlStyles.ResizeRedraw, true);
      SetStyle(ControlStyles.UserPaint, true);
      SetStyle(ControlStyles.DoubleBuffer, true);
      SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      SetStyle(ControlStyles.SupportsTransparentBackColor, true);
      SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

      BackgroundColor = Colors.Forms.MainBackgroundColor;
      BorderColor = Colors.Borders.DefaultBorderColor;
      FontColor = Colors.Fonts.DefaultLabelColor;
      DoubleBuffered = true;

      Font = GalviDex.Shared.UIConstants.Fonts.DefaultFonts.DefaultFont;

      ItemSize = new Size(56, 21);
    }

    private Color GetTabHeaderColor(int index)
    {
      // The first read for an index stores the main background colour, so later reads return that
      // entry until SetTabHeaderColor replaces it.
      if (!tabHeaderColors.ContainsKey(index))
        tabHeaderColors[index] = Colors.Forms.MainBackgroundColor;

      return tabHeaderColors[index];
    }

    public void SetTabHeaderColor(int index, Color color)
    {
      // No repaint is requested, so the new colour appears on the next paint.
      tabHeaderColors[index] = color;
    }

    public Color BackgroundColor
    {
      get { return _backgroundColor; }
      set
      {
        _backgroundColor = value;
        Refresh();
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color BorderColor
    {
      get { return _borderColor; }
      set
      {
        _borderColor = value;
        Refresh();
      }
    }

    public Color FontColor
    {
      get { return _fontColor; }
      set
      {
        _fontColor = value;
        Refresh();
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      if (Visible)
        DrawControl(e.Graphics);
    }

    private void DrawControl(Graphics g)
    {
      Rectangle r = ClientRectangle;
      Rectangle borderRect = DisplayRectangle;

      using (SolidBrush br = new SolidBrush(BackgroundColor))
        g.FillRectangle(br, r);

      using (Pen border = new Pen(BorderColor))
      {
        // The outline is grown by the 3D border width on each side, so it surrounds the page
        // content instead of lying on it.
        borderRect.Inflate(SystemInformation.Border3DSize.Width, SystemInformation.Border3DSize.Width);
        g.DrawRectangle(border, borderRect);
      }

      for (int i = 0; i < TabCount; i++)
        DrawTabItem(g, TabPages[i], i);

      // After the tabs are drawn, a 2-pixel strip at the left edge and the strip from the last
      // column onward are painted over with the background colour, covering any border or header
      // pixels there.
      using (SolidBrush br = new SolidBrush(BackgroundColor))
      {
        g.FillRectangle(br, 0, 0, 2, Height);
        g.FillRectangle(br, Width - 1, 0, Width, Height);
      }
    }

    private void DrawTabItem(Graphics g, TabPage tabPage, int index)
    {
      if (!DesignMode)
        tabPage.BackColor = Colors.Forms.MainBackgroundColor;

      Rectangle r = GetTabRect(index);
      bool selected = SelectedIndex == index;

      // A float copy of the tab rectangle holds the text box, so it can be narrowed for an image
      // while r keeps the full header.
      RectangleF stringLocation = GetTabRect(index);
      Point[] polygon = new Point[4];

      DrawItemEventArgs e = new DrawItemEventArgs(g, Font, r, index,
        selected ? DrawItemState.Selected : DrawItemState.Default);

      BeforeDrawItem?.Invoke(this, e);

      // DrawPolygon closes the shape, so the bottom edge is drawn as well, and for the selected
      // tab it is then painted over.
      polygon[0] = new Point(r.Left, r.Bottom);
      polygon[1] = new Point(r.Left, r.Top);
      polygon[2] = new Point(r.Right, r.Top);
      polygon[3] = new Point(r.Right, r.Bottom);

      using (Brush tabHeaderBackcolorBrush = new SolidBrush(GetTabHeaderColor(index)))
        g.FillPolygon(tabHeaderBackcolorBrush, polygon);

      using (Pen borderColor = new Pen(BorderColor))
        g.DrawPolygon(borderColor, polygon);

      if (selected)
        RemoveBottomBorderFromTab(g, r);

      // ImageIndex wins over ImageKey when both are set. Nothing is drawn without an ImageList or
      // when the lookup returns null.
      if (tabPage.ImageIndex >= 0 || tabPage.ImageKey != string.Empty)
        if (ImageList != null)
        {
          // For a 16-pixel image on an unselected tab, stringMove = 6 + 16 + 2 = 24, so the text
          // box starts 24 pixels to the right and is 24 pixels narrower. On the selected tab the
          // shift is 20.
          int imagePaddingLeft = selected ? 2 : 6;
          int imagePaddingRight = 2;
          Image img = tabPage.ImageIndex >= 0 ?
            ImageList.Images[tabPage.ImageIndex] :
            ImageList.Images[tabPage.ImageKey];
          if (img != null)
          {
            Rectangle imageRect = new Rectangle(r.X + imagePaddingLeft,
                        r.Y + 1, img.Width, img.Height);

            // Calculate how much padding is needed to align the image
            int stringMove = imagePaddingLeft + img.Width + imagePaddingRight;

            // Center the image
            imageRect.Y += (r.Height - img.Height) / 2;

            // Move the string to get room for the image
            stringLocation.X += stringMove;
            stringLocation.Width -= stringMove;

            // Draw the image
            g.DrawImage(img, imageRect);
          }
        }

      DrawStringInTab(g, tabPage, Rectangle.Round(stringLocation), selected);

      this.OnDrawItem(e);
    }

    private void DrawStringInTab(Graphics g, TabPage tabPage, Rectangle tabRectangle, bool fat = false)
    {
      using (SolidBrush br = new SolidBrush(FontColor))
      {
        using (StringFormat sf = new StringFormat())
        {
          sf.Alignment = StringAlignment.Center;
          sf.LineAlignment = StringAlignment.Center;

          using (Font boldFont = new Font(Font, fat ? FontStyle.Bold : FontStyle.Regular))
            g.DrawString(tabPage.Text, boldFont, br, tabRectangle, sf);
        }
      }
    }

    private void RemoveBottomBorderFromTab(Graphics g, Rectangle tabRectangle)
    {
      using (Pen bgPen = new Pen(BackgroundColor))
      {
        switch (Alignment)
        {
          case TabAlignment.Top:
            // The line stops one pixel short of each end, so the tab's side borders stay intact.
            g.DrawLine(bgPen, tabRectangle.Left + 1, tabRectangle.Bottom, tabRectangle.Right - 1,
                tabRectangle.Bottom);
            break;
        }
      }
    }

    #region Horizontal scroll event handler

    const int WM_HSCROLL = 0x114;
    /// <summary>
    /// Position from the last finished scroll, passed as the old value of each later Scrolling
    /// event.
    /// </summary>
    int oldValue;
    public event ScrollEventHandler Scrolling;

    protected override void WndProc(ref Message m)
    {
      base.WndProc(ref m);
      if (m.Msg == WM_HSCROLL)
        OnScrolling(new ScrollEventArgs((ScrollEventType)LoWord(m.WParam), oldValue,
            HiWord(m.WParam), ScrollOrientation.HorizontalScroll));
    }

    private void OnScrolling(ScrollEventArgs e)
    {
      Scrolling?.Invoke(this, e);
      // Only EndScroll updates oldValue, so intermediate events all report the position from the
      // last finished scroll.
      if (e.Type == ScrollEventType.EndScroll)
        oldValue = e.NewValue;
      Invalidate();
    }

    private int LoWord(IntPtr dWord)
    {
      return dWord.ToInt32() & 0xffff;
    }

    private int HiWord(IntPtr dWord)
    {
      // When bit 31 is set, the arithmetic shift keeps the sign, so 0xFFFF0000 gives -1. Otherwise
      // the result is masked to the range 0 to 65535.
      if ((dWord.ToInt32() & 0x80000000) == 0x80000000)
        return ((dWord.ToInt32() >> 16));
      else
        return ((dWord.ToInt32() >> 16) & 0xffff);
    }

    #endregion
  }
}
