/*
 * Registry value type codes. REG_DWORD_LITTLE_ENDIAN aliases REG_DWORD at 4, and the big-endian
 * form is 5.
 */
namespace GalviDex.Base
{
    public enum RegValueType
    {
        REG_BINARY = 3,
        REG_DWORD = 4,
        REG_DWORD_BIG_ENDIAN = 5,
        REG_DWORD_LITTLE_ENDIAN = 4,
        REG_EXPAND_SZ = 2,
        REG_LINK = 6,
        REG_MULTI_SZ = 7,
        REG_NONE = 0,
        REG_SZ = 1
    }
}
