using System;
using System.Data.Common;
using GalviDex.Base;
using GalviDex.Base.Collections;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Base class for collections of CutData instances, relationed to Part or Tool
    /// </summary>
    public class CutDataList : ForeignEntitiesList<CutData>
    {
        public CutDataList(WTDataProvider wtdp = null, long toolPartId = 0)
            : base(wtdp, Convert.ToInt32(toolPartId))
        {
        }

        /// <summary>Add a new item instance to the list and to database</summary>
        /// <param name="cutData">An instance of a class defined for items in this collection, not connected to database yet, may have primary key set to 0</param>    
        public override long DBAdd(CutData cutData)
        {
            Add(cutData);
            cutData.DBInsert();
            return cutData.Nr;
        }

        /// <summary>
        /// Remove the specified item from the list and the database.
        /// </summary>
        /// <param name="cutData"></param>
        public override void DBRemove(CutData cutData)
        {
            cutData.DBDelete();
            Remove(cutData);
        }

        public override void DBRemoveAll()
        {
            Clear();
            WTDP.ExecuteNonQuery(
                "DELETE FROM CutData WHERE " + ItemKeyName + "=@" + ItemKeyName,
                new string[] { ItemKeyName },
                new object[] { ParentId });
        }

        public CutDataList GetSorted(Comparison<CutData> comparison = null)
        {
            comparison = comparison ?? CompareForSort;
            Sort(comparison);
            return this;
        }

        /// <summary>
        /// Comparison for sorting. ascending .DMC, .ap, .ae, .Nr
        /// </summary>
        public static int CompareForSort(CutData cd1, CutData cd2)
        {
            int compVal = cd1.DMC.CompareTo(cd2.DMC);
            if (compVal != 0) 
                return compVal;

            compVal = cd1.ap.CompareTo(cd2.ap);
            if (compVal != 0) 
                return compVal;

            compVal = cd1.ae.CompareTo(cd2.ae);
            if (compVal != 0) 
                return compVal;
            
            compVal = cd1.Nr.CompareTo(cd2.Nr);
            if (compVal != 0)
                return compVal;

            return 0;
        }
    }
}
