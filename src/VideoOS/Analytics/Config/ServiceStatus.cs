namespace VideoOS.Analytics.Config
{
    /// <summary>
    /// State of a Windows service as ServiceControl reports it.
    /// </summary>
    public enum ServiceStatus
    {
        Running,
        Stopped,
        Error,
        NotRegistered
    }
}
