using System.Windows.Forms;

namespace GalviDex.Base
{
    /// <summary>
    /// Implementation of <see cref="IFormTranslator"/> that does not do any translation.
    /// </summary>

    public class DummyFormTranslator: IFormTranslator, ITranslator
    {
        public ContainerControl _containerControl { get; set; }

        public void Translate()
        {

        }

        public void Translate(System.Windows.Forms.Control ctrl)
        {
            
        }

        public void Translate(System.Windows.Forms.Control ctrl, bool translateChildren)
        {
            
        }
    }
}
