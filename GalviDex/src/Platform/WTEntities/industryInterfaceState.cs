namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Job states as the industry interface reports them (Jobs.Status): jobs below Complete are still running.
    /// </summary>
    public enum industryInterfaceState : int
    {
        Complete = 70
    }
}
