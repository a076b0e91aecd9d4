using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Represents the collection of <see cref="NCFolderStatus"/> objects
    /// </summary>
    public class NCFolderStatusList : WTDataBoundList<NCFolderStatus>
    {
        /// <summary>
        /// Default constructor for full collection apply
        /// </summary>
        public NCFolderStatusList(WTDataProvider wtdp) : base(wtdp) {}

        /// <summary>
        /// Default sort applied
        /// </summary>
        public override void DefaultSort()
        {
            SortByPos();
        }

        /// <summary>
        /// Sorts collection by <see cref="NCFolderStatus.Pos"/> property
        /// </summary>
        public void SortByPos()
        {
            Sort((e1, e2) =>
                    {
                        return e1.Pos.CompareTo(e2.Pos);
                    });
        }
    }
}
