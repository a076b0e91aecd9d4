namespace GalviDex.Base
{
    /// <summary>Marks a grid that reloads its rows when the entities it shows change.</summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class AutoRefreshAttribute : System.Attribute
    {
    }
}
