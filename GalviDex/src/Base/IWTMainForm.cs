/*
 * Main-window contract: close every subform except the one given, lock the menu, and set the
 * background image.
 */
using System.Windows.Forms;

namespace GalviDex.Base
{
    public interface IWTMainForm
    {
        void CloseAllSubforms(Form except);

        bool MenuLocked { get; set; }

        void SetBGImage();
    }
}
