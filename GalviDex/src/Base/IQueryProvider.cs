/*
 * Returns the query string associated with a property name.
 */
namespace GalviDex.Base
{
    public interface IQueryProvider
    {
        string GetQueryByPropertyName(string propName);
    }
}
