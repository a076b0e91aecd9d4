/*
 * Gives an object a read-write 64-bit number, Nr.
 */
namespace GalviDex.Base
{
    public interface IKey
    {
        long Nr { get; set; }
    }
}
