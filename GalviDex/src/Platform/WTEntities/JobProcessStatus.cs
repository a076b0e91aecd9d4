namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Process states of a job (Jobs.Status); each state has its S&lt;value&gt;Date/S&lt;value&gt;User columns.
    /// </summary>
    public enum JobProcessStatus : int
    {
        WaitingForPreparation = 10
    }
}
