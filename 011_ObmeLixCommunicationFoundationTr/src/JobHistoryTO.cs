namespace ObmeLix.CommunicationFoundation.TransferObject
{
    /// <summary>
    /// Job status
    /// </summary>

    public enum JobStatus
    {
        /// <summary>
        /// Starts at 1, so a default zero is not a valid job status.
        /// </summary>
        Successful = 1,

        Cancelled = 2,

        Failed = 3,

        Incomplete = 4,
    }      

    /// <summary>
    /// Values mirror JSStatusExtention one for one; keep both in step when adding members.
    /// </summary>
    public enum JSStatus
    {
        /// <summary>
        /// Minus one marks no status, below the active value of zero.
        /// </summary>
        JS_NA = -1,
        JS_ACTIVE = 0,
        JS_FINISHED = 1,
        JS_CANCELLED = 2,
        JS_FAILED = 3,
        JS_INCOMPLETE = 4,
        JS_IDLE = 5,
        JS_WAITING = 6,
        JS_NOT_ATTEMPT_FAIL = 7,
        JS_NOT_ATTEMPT = 8,
    }

    public enum JSStatusExtention
    {
        JS_NA = -1,
        JS_ACTIVE = 0,
        JS_FINISHED = 1,
        JS_CANCELLED = 2,
        JS_FAILED = 3,
        JS_INCOMPLETE = 4,
        JS_IDLE = 5,
        JS_WAITING = 6,
        JS_NOT_ATTEMPT_FAIL = 7,
        JS_NOT_ATTEMPT = 8,
    }

    public enum BackupMethod
    {
        Full = 0,
        Incr = 1,
        Diff = 2,
        All = 3
    }

    /// <summary>
    /// Duration filter mode
    /// </summary> 
    public enum DurationFilterMode
    {
        /// <summary>
        /// Minus one means no duration limit, so it sits apart from the ranged values.
        /// </summary>
        All = -1,
        OneMonth = 0,
        ThreeMonths = 1,
        SixMonths = 2,
        OneYear = 3,
        ThreeYears = 4
    }
}
