namespace GalviDex.Platform.WTEntities
{
    /// <summary>A tool that could replace a duplo's tool in a netto calculation.</summary>
    public class AlternativeTool
    {
    }
}
