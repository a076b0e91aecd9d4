/*
 * Picture box that paints its image at full opacity when enabled and at 64 percent opacity when
 * disabled, centred horizontally and aligned to the top. Without an image it falls back to the
 * stock painting.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace GalviDex.Base.UI.Controls
{
  public class CustomPictureBox : PictureBox
  {
    protected override void OnPaint(PaintEventArgs pe)
    {
      if (Image != null)
      {
        Bitmap image = new Bitmap(Image, new Size(Image.Width, Image.Height));

        ImageAttributes imgAttrib = new ImageAttributes();
        ColorMatrix clrMatrix = new ColorMatrix();

        // set the opacity
        clrMatrix.Matrix33 = Enabled ? 1 : 0.64f;
        imgAttrib.SetColorMatrix(clrMatrix, ColorMatrixFlag.Default, ColorAdjustType.Default);

        // The offset centres the image. A client width of 100 and an image width of 40 give d =
        // 30. A wider image gives a negative offset and is clipped on both sides.
        int d = ClientRectangle.Width - Image.Width;
        d /= 2;

        // draw the image
        var rect = new Rectangle(
            d,
            0,
            image.Width,
            image.Height);
        pe.Graphics.DrawImage(
            image,
            rect,
            0,
            0,
            image.Width,
            image.Height,
            GraphicsUnit.Pixel,
            imgAttrib);
        imgAttrib.Dispose();
        image.Dispose();
      } else
        base.OnPaint(pe);
    }
  }
}
