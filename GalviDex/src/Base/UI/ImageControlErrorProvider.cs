using System;
using System.Windows.Forms;
using LanriNor.ORM;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Base.UI
{
    /// <summary>
    /// BaseControlErrorProvider that displays the error message in an image on failure, hides it on success
    /// </summary>
    public class ImageControlErrorProvider : BaseControlErrorProvider
    {
        public ImageControlErrorProvider(Control ctrl) : base(ctrl)
        {
        }

        #region overriders

        public override void SetResult(object result)
        {
            base.SetResult(result);

            if (HasError)
            {
                (Ctrl as ImageTextBox).ShowImage((result as Exception).Message);
            }
            else
            {
                (Ctrl as ImageTextBox).HideImage();
            }
        }

        #endregion
    }
}
