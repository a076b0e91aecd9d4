/*
 * Binds an object to a WTDataProvider. FillData returns an IWTDataBound, so calls can chain, and
 * delete, insert and update each return an int.
 */
namespace GalviDex.Base
{
    public interface IWTDataBound
    {
        IWTDataBound FillData(bool beQuiet);

        int DBDelete();

        int DBInsert();

        int DBUpdate();

        WTDataProvider WTDP { get; set; }
    }
}
