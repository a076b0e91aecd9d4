/*
 * Translates either the whole target, one control, or one control with its children included or
 * left out.
 */
using System.Windows.Forms;

namespace GalviDex.Base
{
    public interface ITranslator
    {
        void Translate();
        void Translate(Control ctrl);
        void Translate(Control ctrl, bool translateChildren);
    }
}
