/*
 * Defines the status, backup-method and time-window codes that job history data carries, as enums
 * whose extra names alias existing values. JSStatus and JSStatusExtention agree on the values -1
 * to 8, so casting one to the other keeps the meaning there. From 9 up they part: 9 is MAJOR in
 * one and NotAttemptSchProtected in the other. Because many names share a value, Enum.ToString may
 * return any of them, so compare values rather than names.
 */
namespace ObmeLix.CommunicationFoundation.TransferObject
{
    /// <summary>
    /// Job status
    /// </summary>

    public enum JobStatus
    {
        /// <summary>
        /// No member is zero, so default(JobStatus) has no name. Values 1 to 4 match the finished,
        /// cancelled, failed and incomplete values of JSStatus, so a JobStatus of 3 cast to
        /// JSStatus reads as JS_FAILED.
        /// </summary>
        Successful = 1,

        Cancelled = 2,

        Failed = 3,

        Incomplete = 4,

        // Other names the callers use: an alias has the value of the member it names.
        Canceled = Cancelled,
        Incompleted = Incomplete,
    }      

    public enum JSStatus
    {
        /// <summary>
        /// Minus one stands for no status, below JS_ACTIVE at zero, so the default value of a
        /// JSStatus field is JS_ACTIVE, not JS_NA.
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

        // Other names the callers use: an alias has the value of the member it names.
        NA = JS_NA,
        Unknown = JS_NA,
        Active = JS_ACTIVE,
        Finished = JS_FINISHED,
        Successful = JS_FINISHED,
        Success = JS_FINISHED,
        Completed = JS_FINISHED,
        JobSuccessful = JS_FINISHED,
        NORMAL = JS_FINISHED,
        Cancelled = JS_CANCELLED,
        Canceled = JS_CANCELLED,
        CANCELLED = JS_CANCELLED,
        JobCancelled = JS_CANCELLED,
        Failed = JS_FAILED,
        FAILED = JS_FAILED,
        JobFailed = JS_FAILED,
        CRITICAL = JS_FAILED,
        Incomplete = JS_INCOMPLETE,
        Incompleted = JS_INCOMPLETE,
        INCOMPLETE = JS_INCOMPLETE,
        JobIncomplete = JS_INCOMPLETE,
        WARNING = JS_INCOMPLETE,
        Idle = JS_IDLE,
        INACTIVE = JS_IDLE,
        Waiting = JS_WAITING,
        Missed = JS_NOT_ATTEMPT_FAIL,
        JobMissed = JS_NOT_ATTEMPT_FAIL,
        NOT_ATTEMPTED = JS_NOT_ATTEMPT,
        JobNotAttempted = JS_NOT_ATTEMPT,
        MAJOR = 9,
        MINOR = 10,
        UNMANAGED = 11,
        UNAVAILABLE = 12,
        /// <summary>
        /// JobStatus_All and No_Selection share minus two, outside every state from -1 to 12.
        /// </summary>
        JobStatus_All = -2,
        No_Selection = JobStatus_All,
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

        // Other names the callers use: an alias has the value of the member it names.
        Unknown = JS_NA,
        Unknow = JS_NA,
        None = JS_NA,
        Active = JS_ACTIVE,
        JSS_Active = JS_ACTIVE,
        Running = JS_ACTIVE,
        JJS_Running = JS_ACTIVE,
        Finished = JS_FINISHED,
        Successful = JS_FINISHED,
        Success = JS_FINISHED,
        JSS_Finished = JS_FINISHED,
        JJS_Complete = JS_FINISHED,
        JOB_ENGINE_STATUS_SUCCESSFUL = JS_FINISHED,
        Cancelled = JS_CANCELLED,
        JSS_Cancelled = JS_CANCELLED,
        JJS_Cancelled = JS_CANCELLED,
        JOB_ENGINE_STATUS_CANCELLED = JS_CANCELLED,
        Failed = JS_FAILED,
        JSS_Failed = JS_FAILED,
        JJS_Failed = JS_FAILED,
        JOB_ENGINE_STATUS_FAILED = JS_FAILED,
        Incomplete = JS_INCOMPLETE,
        JSS_Incomplete = JS_INCOMPLETE,
        JJS_Incomplete = JS_INCOMPLETE,
        JOB_ENGINE_STATUS_INCOMPLETE = JS_INCOMPLETE,
        JSS_Idle = JS_IDLE,
        Waiting = JS_WAITING,
        JSS_Waiting = JS_WAITING,
        JJS_Queued = JS_WAITING,
        Missed = JS_NOT_ATTEMPT_FAIL,
        JSS_QueuFailed = JS_NOT_ATTEMPT_FAIL,
        NotAttempted = JS_NOT_ATTEMPT,
        NotAttempt = JS_NOT_ATTEMPT,
        JSS_NotAttempt = JS_NOT_ATTEMPT,
        JJS_NotAttempted = JS_NOT_ATTEMPT,
        JOB_ENGINE_STATUS_NOT_ATTEMPTED = JS_NOT_ATTEMPT,
        /// <summary>
        /// Values from 9 to 16 have no counterpart among the JS_ names, and the same numbers in
        /// JSStatus name other states.
        /// </summary>
        NotAttemptSchProtected = 9,
        MachineIsInactiveStatus = 10,
        JOB_ENGINE_STATUS_FAILED_TO_RECOVER = 11,
        Crashed = 12,
        CompletedWithException = 13,
        DataTransferPartialSuccess = 14,
        BeforeJobScript = 15,
        RunningJobScript = 16,
    }

    public enum BackupMethod
    {
        Full = 0,
        Incr = 1,
        Diff = 2,
        /// <summary>
        /// All sits at 3, between the three methods and Copy at 4, so a range check such as value
        /// &gt;= Full &amp;&amp; value &lt;= Diff takes in only Full, Incr and Diff.
        /// </summary>
        All = 3,

        // Other names the callers use: an alias has the value of the member it names.
        ALL = All,
        BackupMethodAll = All,
        FULL = Full,
        BackupMethodFull = Full,
        FullBackup = Full,
        INCR = Incr,
        INCREMENTAL = Incr,
        Incremental = Incr,
        BackupMethodIncremental = Incr,
        DIFF = Diff,
        DIFFERENTIAL = Diff,
        Differential = Diff,
        BackupMethodDiffer = Diff,
        Copy = 4,
        IncrementalOrDifferentialBackup = 5,
        RawVolumeBackup = 6,
        Unknown = -1,
    }

    /// <summary>
    /// Duration filter mode
    /// </summary> 
    public enum DurationFilterMode
    {
        All = -1,
        /// <summary>
        /// OneMonth is zero and thus the default value, while All at minus one marks no filter.
        /// </summary>
        OneMonth = 0,
        ThreeMonths = 1,
        SixMonths = 2,
        OneYear = 3,
        ThreeYears = 4,

        // Other names the callers use: an alias has the value of the member it names.
        None = All,
        ThreeMonth = ThreeMonths,
        SixMonth = SixMonths,
        ThreeYear = ThreeYears,
        /// <summary>
        /// The DurationMonth names share values with the fixed windows, so DurationMonth1to3 equals
        /// ThreeMonths (1) and a switch may list only one of them as a case label. Only
        /// DurationGreaterThan3Years, at 5, has no twin.
        /// </summary>
        DurationMonth1to3 = ThreeMonths,
        DurationMonth3to6 = SixMonths,
        DurationMonth6to12 = OneYear,
        DurationYear1to3 = ThreeYears,
        DurationGreaterThan3Years = 5,
    }
}
