/*
 * Holds a float origin and size, each readable and settable.
 */
namespace GalviDex.Base
{
    public interface IMetafileGeometry
    {
        float Height { get; set; }

        float OriginX { get; set; }

        float OriginY { get; set; }

        float Width { get; set; }
    }
}
