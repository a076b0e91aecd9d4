/*
 * Registry key option flags to OR together; NonVolatile is 0, so it means only that Volatile is
 * absent.
 */
using System;

namespace GalviDex.Base
{
    [Flags]
    public enum RegOption
    {
        BackupRestore = 4,
        CreateLink = 2,
        NonVolatile = 0,
        OpenLink = 8,
        Volatile = 1
    }
}
