/*
 * Registry access flags meant to be combined with OR. Read and Execute share 0x20019, which is
 * QueryValue|EnumerateSubKeys|Notify (1|8|0x10) plus 0x20000. Write 0x20006 is
 * SetValue|CreateSubKey (2|4) plus the same 0x20000, and WOW64_Res 0x300 covers both WOW64 view
 * bits.
 */
using System;

namespace GalviDex.Base
{
    [Flags]
    public enum RegSAM
    {
        AllAccess = 0xf003f,
        CreateLink = 0x20,
        CreateSubKey = 4,
        EnumerateSubKeys = 8,
        Execute = 0x20019,
        Notify = 0x10,
        QueryValue = 1,
        Read = 0x20019,
        SetValue = 2,
        WOW64_32Key = 0x200,
        WOW64_64Key = 0x100,
        WOW64_Res = 0x300,
        Write = 0x20006
    }
}
