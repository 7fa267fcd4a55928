namespace ObmeLix.CommunicationFoundation.TransferObject
{
    public enum SRMProberStatus
    {
        Idle = 0,
        Busy = 1,

        // Other names the callers use: an alias has the value of the member it names.
        Idel = Idle,
        Running = Busy,
        Completed = 2,
    }

    /// <summary>
    /// Implicit values, Full 0 and Partial 1; reordering changes the numbers.
    /// </summary>
    public enum RecoveryPointIntegrality
    {
        Full,
        Partial,

        // Other names the callers use: an alias has the value of the member it names.
        Integral = Full,
        FullRecoveryPt = Full,
        BackupComplete = Full,
        Conpleted = Full,
        NonIntegral = Partial,
        BackupIncomplete = Partial,
    }

    public enum Relation
    {
        /// <summary>
        /// Signs follow comparison order: negative for less, zero for equal, positive for greater.
        /// </summary>
        LESSTHAN = -2,

        LESSTHANOREQUALTO = -1,

        EQUALTO = 0,

        GREATTHANOREQUALTO = 1,

        GREATTHAN = 2,

        // Other names the callers use: an alias has the value of the member it names.
        Less = LESSTHAN,
        LessThan = LESSTHAN,
        LessEqual = LESSTHANOREQUALTO,
        LessThanOrEqualTo = LESSTHANOREQUALTO,
        Equal = EQUALTO,
        EqualTo = EQUALTO,
        GreaterEqual = GREATTHANOREQUALTO,
        GreatThanOrEqualTo = GREATTHANOREQUALTO,
        Greater = GREATTHAN,
        GreatThan = GREATTHAN,
    }
}
