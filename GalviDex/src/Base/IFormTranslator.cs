/*
 * Extends ITranslator with the WinForms ContainerControl it works on, readable and settable.
 */
using System.Windows.Forms;

namespace GalviDex.Base
{
    public interface IFormTranslator : ITranslator
    {
        ContainerControl _containerControl { get; set; }
    }
}
