using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
    public class WTDebugToolTip : WTToolTip
    {
        public int X { get; set; }
        public int Y { get; set; }
        public Control ParentControl { get; set; }

        /// <summary>
        /// Copies the settings onto an existing tooltip. CustomFont and CustomIcon are copied, as
        /// each tooltip disposes its own.
        /// </summary>
        public void CopyTo(ref WTDebugToolTip targetTT)
        {
            targetTT.ParentControl = ParentControl;
            targetTT.CustomFont = CustomFont?.Clone() as System.Drawing.Font;
            targetTT.CustomIcon = CustomIcon?.Clone() as System.Drawing.Icon;
            targetTT.ForeColor = ForeColor;
            targetTT.BackColor = BackColor;
            targetTT.X = X;
            targetTT.Y = Y;
            targetTT.FillBackground = FillBackground;
        }
    }
}
