/*
 * Reports whether a registry key was newly created (1) or an existing one was opened (2).
 */
namespace GalviDex.Base
{
    public enum RegResult
    {
        CreatedNewKey = 1,
        OpenedExistingKey = 2
    }
}
