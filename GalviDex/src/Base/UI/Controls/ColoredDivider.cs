/*
 * Draws a one-pixel-high bar filled with a settable colour, using double buffering. Setting Color
 * repaints at once and then raises ColorChanged, which fires only when a handler is attached.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
  sealed public class ColoredDivider : UserControl
  {
    private Color _color;
    private IContainer components;

    public Color Color
    {
      get { return _color; }
      set
      {
        _color = value;

        // Refresh repaints synchronously, so the new colour is already on screen when ColorChanged
        // handlers run.
        Refresh();

        OnColorChanged();
      }
    }

    public ColoredDivider()
      : base()
    {
      Color = Color.Black;

      // The initial width follows the parent form, then the parent control, and is 100 pixels when
      // neither is set.
      if (ParentForm != null)
        Width = base.ParentForm.Width;
      else if (Parent != null)
        Width = base.Parent.Width;
      else Width = 100;

      Height = 1;

      InitializeComponent();

      DoubleBuffered = true;
    }

    public event EventHandler ColorChanged;

    public void OnColorChanged()
    {
      if (ColorChanged != null)
        ColorChanged(this, EventArgs.Empty);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);

      using (SolidBrush brush = new SolidBrush(Color))
        e.Graphics.FillRectangle(brush, 0, 0, Width, Height);
    }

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
