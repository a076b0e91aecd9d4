/*
 * Yields a WTDataBound instance for an object that can supply one.
 */
namespace GalviDex.Base
{
    public interface IWTDataBoundCompatible
    {
        WTDataBound GetWTDataBoundInstance();
    }
}
