namespace ObmeLix.CommunicationFoundation.TransferObject
{
    public enum SessionScanMethod
    {
        /// <summary>
        /// Later members take implicit values 1 and 2; inserting one in the middle shifts them.
        /// </summary>
        NotAttempted = 0,

        HeaderOnly,

        HeaderAndData,

        // Other names the callers use: an alias has the value of the member it names.
        NoScan = NotAttempted,
    }

    public enum SessionScanStatus
    {
        /// <summary>
        /// Implicit numbering from 1 to 5 follows declaration order, so do not reorder.
        /// </summary>
        NotAttempted = 0,

        ScannedAndDataIsGood,

        ScannedButDataIsNotGood,

        ScanIncomplete,

        ScanFailed,

        ScanCancelled,

        // Other names the callers use: an alias has the value of the member it names.
        Assured = ScannedAndDataIsGood,
    }
}
