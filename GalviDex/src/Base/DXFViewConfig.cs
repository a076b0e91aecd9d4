/*
 * Picks one of four views by integer 0 to 3, with PicDetail as the default 0.
 */
namespace GalviDex.Base
{
    public enum DXFViewConfig
    {
        PartShape = 3,
        PicDetail = 0,
        PicDraft1 = 1,
        PicDraft2 = 2
    }
}
