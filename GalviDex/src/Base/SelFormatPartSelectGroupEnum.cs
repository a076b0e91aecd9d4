/*
 * Selects Details or List grouping, with Details as the default 0.
 */
namespace GalviDex.Base
{
    public enum SelFormatPartSelectGroupEnum
    {
        Details = 0,
        List = 1
    }
}
