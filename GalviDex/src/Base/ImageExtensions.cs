/*
 * Makes a brightened or darkened copy of a bitmap by drawing it through a GDI+ color matrix.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace GalviDex.Base
{
    public static class ImageExtensions
    {
        public static Bitmap AdjustImageBrightness(this Bitmap image, float delta)
        {
            // A null image yields null instead of throwing.
            if (image == null)
            {
                return null;
            }
            // The bottom row adds delta to R, G and B on the normalized 0..1 scale. Delta 0.2
            // raises each channel by about 51 of 255, a negative delta darkens, and alpha is
            // unchanged.
            ColorMatrix cm = new ColorMatrix(new[] {
                new float[] { 1, 0, 0, 0, 0},
                new float[] { 0, 1, 0, 0, 0},
                new float[] { 0, 0, 1, 0, 0},
                new float[] { 0, 0, 0, 1, 0},
                new float[] { delta, delta, delta, 0, 1}
            });
            ImageAttributes ia = new ImageAttributes();
            ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            // The copy is a new bitmap of the same size, and the caller owns it. The input bitmap
            // is left unchanged.
            Bitmap output = new Bitmap((int)Convert.ToInt32(image.Width), (int)Convert.ToInt32(image.Height));
            using (Graphics g = Graphics.FromImage(output))
            {
                g.DrawImage(image, new Rectangle(0, 0, output.Width + 1, output.Height + 1),
                           0, 0, output.Width + 1, output.Height + 1, GraphicsUnit.Pixel, ia);
            }
            ia.Dispose();
            return output;
        }
    }
}
