namespace ObmeLix.CommunicationFoundation.TransferObject
{
    /// <summary>
    /// DR protect status.
    /// </summary>
    public enum DR_Status
    {
        /// <summary>
        /// Zero is the protected case, so a default value reads as WithDR.
        /// </summary>
        WithDR = 0,
        WithoutDR = 1,

        // Other names the callers use: an alias has the value of the member it names.
        Yes = WithDR,
        WithDRStatus = WithDR,
        DRReady = WithDR,
        No = WithoutDR,
        WithoutDRStatus = WithoutDR,
        DRNotReady = WithoutDR,
    }

    /// <summary>
    /// DR method, it could be backup or replication.
    /// </summary>
    public enum DR_DRMethod
    {
        Backup = 0,
        Replication = 1
    }
}
