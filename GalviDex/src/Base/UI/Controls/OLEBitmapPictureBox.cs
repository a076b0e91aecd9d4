using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
    public class OLEBitmapPictureBox : PictureBox
    {

        /// <summary>
        /// Default control constructor
        /// </summary>
        public OLEBitmapPictureBox()
        {
            InitializeComponent();
        }

        public bool SetImage(byte[] data)
        {
            try
            {
                MemoryStream ms = new MemoryStream(data);
                Image previous = Image;
                Image = new Bitmap(ms);
                if (previous != null) previous.Dispose();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Images loaded from database via entities are OLEObj. Hence we need to extract the Actual BMP 
        /// </summary>
        /// <param name="OLEObj"></param>
        /// <returns></returns>
        public bool SetImageFromOLEBitmap(byte[] OLEObj)
        {
            try
            {
                MemoryStream ms = new MemoryStream(OLEHelper.GetBitmapFromOLE(OLEObj));
                Image = new Bitmap(ms);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
