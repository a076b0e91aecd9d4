/*
 * Picture box that turns binary data into a picture through a WTComp object. The data is loaded
 * into that object, rendered as PNG at the box size times StretchFactor, and shown centred. The
 * getter returns the object's current value as bytes.
 */
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace GalviDex.Base.UI.Controls
{
  public class PictureBoxWTComp : PictureBox
  {
    #region Declarations
    private WTComp wtc;

    public const double DefaultStretchFactor = 1.07;
    private double stretchFactor = DefaultStretchFactor;
    #endregion

    #region Constructor
    public PictureBoxWTComp()
      : base()
    {
      wtc = new WTComp();
      
      SizeMode = PictureBoxSizeMode.CenterImage;
    }
    #endregion
    #region Properties
    public double StretchFactor
    {
      get { return stretchFactor; }
      set { stretchFactor = value; }
    }
    public byte[] WTCPicture
    {
      get
      {
        return (byte[])wtc.value;
      }
      set
      {
        if (value == null)
        {
          // Null clears the shown image but leaves the data held by wtc unchanged.
          Image = null;
          return;
        }

        wtc.set_bin_data(value);

        // A 200 by 100 box with a border and the default factor 1.07 requests 214 - 2 = 212 by 107
        // - 2 = 105 pixels. With CenterImage, the larger picture is centred and its edges fall
        // outside the box.
        int borderWidth = BorderStyle != BorderStyle.None
            ? 2
            : 0;

        // The stream stays open for the life of the image, as GDI+ reads from it on demand.
        MemoryStream MyStream = new MemoryStream(wtc.get_png((int)(Width * StretchFactor) - borderWidth, (int)(Height * StretchFactor) - borderWidth, 100));
        Image = Image.FromStream(MyStream);
      }
    }
    #endregion
  }
}
