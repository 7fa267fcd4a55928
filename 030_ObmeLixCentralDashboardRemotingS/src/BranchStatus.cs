namespace ObmeLix.CentralDashboard.RemotingService
{
    public enum BranchStatus
    {
        /// <summary>
        /// Branch db created
        /// </summary>
        DB_Created = 0,
        /// <summary>
        /// Transferring branch db
        /// </summary>
        DB_Transfer = 1,
        /// <summary>
        /// Branch 
        /// </summary>
        Normal = 2,
        /// <summary>
        /// The three suspended states follow the active states in the same order, each offset by 3:
        /// 0 to 3, 1 to 4, 2 to 5.
        /// </summary>
        Suspend_DB_Created = 3,
        Suspend_DB_Transfer = 4,
        Suspend_Normal = 5,
        Deleted = 6,
        ClearingDB = 7,
        Incremental_Sync = 8,
        // Other names the callers use: an alias has the value of the member it names.
        Ready = DB_Created,
    }
}
