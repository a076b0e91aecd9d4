/*
 * Revision states: Unrevisioned is 0, followed by Edit, Release, Lock and Archive as 1 to 4.
 */
namespace GalviDex.Base
{
    public enum RevisionStates
    {
        Archive = 4,
        Edit = 1,
        Lock = 3,
        Release = 2,
        Unrevisioned = 0
    }
}
