/*
 * Signals an evaluation error by blinking the owner control's rectangle without showing any
 * message; success has no visible effect.
 */
using System.Windows.Forms;
using LanriNor.ORM;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Base.UI
{
    /// <summary>
    /// Implementation that blinks the control without displaying the error
    /// </summary>
    public class BlinkControlErrorProvider : BaseControlErrorProvider
    {
        public BlinkControlErrorProvider(Control ctrl) : base(ctrl)
        {
        }

        #region overriders

        public override void SetResult(object result)
        {
            base.SetResult(result);

            // The base call runs first so HasError reflects this result; the owner control is
            // expected to be a WTTextBox.
            if (HasError)
            {
                (Ctrl as WTTextBox).BlinkRectangle();
            }
        }

        #endregion
    }
}
