/*
 * Names a connection kind by a distinct integer from 0 to 4; the values are not flags.
 */
namespace GalviDex.Base
{
    public enum ConnectionTypes
    {
        MSJet = 0,
        ODBC = 1,
        OleDb = 2,
        Oracle = 4,
        SQLClient = 3
    }
}
