/*
 * Lets an object render itself as an HTML string and as a plain string.
 */
namespace GalviDex.Base
{
    public interface IClipboardable
    {
        string SelfToHtml();

        string SelfToString();
    }
}
