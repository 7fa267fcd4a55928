namespace ObmeLix.CommunicationFoundation.TransferObject
{
    public enum SRMProberStatus
    {
        Idle = 0,
        Busy = 1
    }

    /// <summary>
    /// Implicit values, Full 0 and Partial 1; reordering changes the numbers.
    /// </summary>
    public enum RecoveryPointIntegrality { Full, Partial, }

    public enum DateType
    {
        Daily = 1,

        Weekly = 2,

        Monthly = 3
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

        GREATTHAN = 2
    }
}
