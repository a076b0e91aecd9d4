/*
 * A list that loads, clears, sorts by default and counts its items. DBAdd and DBRemove take
 * WTDataBound objects, and the base interface yields a WTDataBound for the list itself.
 */
namespace GalviDex.Base
{
    public interface IWTDataBoundList : IWTDataBoundCompatible
    {
        void Clear();

        void DBAdd(WTDataBound foreignObject);

        void DBRemove(WTDataBound foreignObject);

        void DefaultSort();

        void Load();

        int Count { get; }
    }
}
