/*
 * Exception that carries a SyncErrorCode and a string of extra data along with its message, so
 * callers can branch on the kind of failure. TotalSynchronizer puts the failing directory or table
 * name in ExtraData.
 */
using System;


namespace BranchCFG
{
    internal class SyncException : Exception
    {
        public SyncException(string msg, SyncErrorCode retValue, string extraData)
            : base(msg)
        {
            ErrorCode = retValue;
            ExtraData = extraData;
        }
        public SyncException(string msg, SyncErrorCode retValue, string extraData, Exception innerException)
            : base(msg, innerException)
        {
            ErrorCode = retValue;
            ExtraData = extraData;
        }

        public SyncErrorCode ErrorCode { get; set; }
        public string ExtraData { get; set; }
    }
}
