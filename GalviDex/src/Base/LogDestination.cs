/*
 * Chooses where log output goes; None is 0, the default of an unset value.
 */
namespace GalviDex.Base
{
    public enum LogDestination
    {
        Console = 1,
        File = 2,
        None = 0,
        RollingFile = 3,
        Stream = 4
    }
}
