/*
 * Links an object to a parent through a read-write int ParentId.
 */
namespace GalviDex.Base
{
    public interface IValueDependent
    {
        int ParentId { get; set; }
    }
}
