using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
    public class WTDebugToolTip : WTToolTip
    {
        public int X { get; set; }
        public int Y { get; set; }
        public Control ParentControl { get; set; }

        /// <summary>
        /// Copies the settings onto an existing tooltip. CustomFont and CustomIcon are shared by
        /// reference, and each tooltip disposes them.
        /// </summary>
        public void CopyTo(ref WTDebugToolTip targetTT)
        {
            targetTT.ParentControl = ParentControl;
            targetTT.CustomFont = CustomFont;
            targetTT.CustomIcon = CustomIcon;
            targetTT.ForeColor = ForeColor;
            targetTT.BackColor = BackColor;
            targetTT.X = X;
            targetTT.Y = Y;
            targetTT.FillBackground = FillBackground;
        }
    }
}
