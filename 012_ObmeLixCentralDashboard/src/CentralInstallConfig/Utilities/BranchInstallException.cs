/*
 * An exception that carries a message plus a numeric error code, set by the constructor and
 * changeable afterwards.
 */
using System;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    class BranchInstallException : Exception
    {
        public BranchInstallException(string msg, int errCode)
            : base(msg)
        {
            this.ErrorCode = errCode;
        }

        public int ErrorCode { get; set; }
    }
}
