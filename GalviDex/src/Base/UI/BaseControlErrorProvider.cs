using System.Windows.Forms;
using LanriNor.ORM;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Base.UI
{
    /// <summary>
    /// Base class for concrete IErrorProvider implentations for WTTextboxes
    /// </summary>
    public class BaseControlErrorProvider : BaseErrorProvider
    {
        /// <summary>
        /// The reference to the owner control
        /// </summary>
        protected readonly Control Ctrl;

        /// <summary>
        /// A new BaseErrorProvider bound to the control
        /// </summary>
        /// <param name="ctrl"></param>
        protected BaseControlErrorProvider(Control ctrl)
        {
            Ctrl = ctrl;
        }
    }
}
