/*
 * Chooses between Windows and Unix formats; DOS_Format aliases Windows, so both are 0 and compare
 * equal.
 */
namespace GalviDex.Base
{
    public enum FILE_FORMAT
    {
        Unix = 1,
        Windows = 0,
        DOS_Format = Windows
    }
}
