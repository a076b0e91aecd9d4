/*
 * Lets an object apply new data identified by a string ID.
 */
namespace GalviDex.Base
{
    public interface INewDataApplicable
    {
        void ApplyNewData(string newID);
    }
}
