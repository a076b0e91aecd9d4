/*
 * Identifies a data source kind, with Unknown at 0 as the default of an unset value.
 */
namespace GalviDex.Base
{
    public enum DataSourceTypes
    {
        MSAccess = 1,
        MSSQL = 2,
        Unknown = 0
    }
}
