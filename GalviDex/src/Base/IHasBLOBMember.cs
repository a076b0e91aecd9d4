/*
 * Describes an object with BLOB data. It has two description names, a request to display all
 * entries, display of one entry given its DataRow, and a size check by BLOB name and filter.
 */
using System.Data;

namespace GalviDex.Base
{
    public interface IHasBLOBMember
    {
        string BLOBDescriptionName1 { get; }

        string BLOBDescriptionName2 { get; }

        bool DisplayingOfAllBLOBEntriesRequested();

        bool DisplayOneBLOBEntry(DataRow drow);

        bool IsBLOBSizeAcceptable(string BLOBName, string filter);
    }
}
