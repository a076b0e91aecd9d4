/*
 * Entity change states, each a distinct single bit from 1 to 0x10.
 */
namespace GalviDex.Base
{
    public enum EntityState
    {
        Added = 4,
        Deleted = 8,
        Detached = 1,
        Modified = 0x10,
        Unchanged = 2
    }
}
