/*
 * Maps one row of the MasksSub table, keyed by Nr, to an object and fills it from a DataRow.
 * Loading from the source reads the key and then hands the other columns to the replace method.
 * The catalog path either does the same full load or, through that replace method, copies only the
 * non-key columns.
 */
using System.Data;
using System.Data.Common;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("MasksSub", "ID", KeyName = "Nr")]
    public class MasksSub : WTDataBoundWithNumNoAutoKey, IUpdatableFromCat
    {
        public const string MaskSubCode_NONE = "00";
        public const string MaskSubCode_SOME = "99";

        [DBFieldShort(Autonumber = true)]
        public short Nr { get; set; }

        [DBFieldShort]
        public short MaskNr { get; set; }

        [DBFieldString(DefaultValue = null)]
        public string MasksSubCode { get; set; }

        [DBFieldBLOB(DefaultValue = null)]
        public byte[] MasksSubPic { get; set; }

        public MasksSub() { }

        /// <summary>
        /// The key is cast to short, so it has to lie within the short range.
        /// </summary>
        public MasksSub(WTDataProvider _wtdp, int _activeNr) : base(_wtdp)
        {
            Nr = (short)_activeNr;
        }

        public override void FillDataFromSource(DataRow dr)
        {
            Nr = Base.WTDataProvider.GetFieldValue<short>(dr, "Nr");
            ReplaceDataFromCatalog(dr);
        }

        public WTDataBound GetWTDataBoundInstance(WTDataProvider wtdp, int keyvalue)
        {
            return new MasksSub(wtdp, keyvalue);
        }

        public void FillDataFromCatalog(DataRow dr)
        {
            FillDataFromSource(dr);
        }

        /// <summary>
        /// Nr is left untouched, so an existing object keeps its key while it takes a catalog row's
        /// content.
        /// </summary>
        public void ReplaceDataFromCatalog(DataRow dr)
        {
            MaskNr = Base.WTDataProvider.GetFieldValue<short>(dr, "MaskNr");
            MasksSubCode = Base.WTDataProvider.GetFieldValue<string>(dr, "MasksSubCode");
            MasksSubPic = Base.WTDataProvider.GetFieldValue<byte[]>(dr, "MasksSubPic");
        }
    }
}
