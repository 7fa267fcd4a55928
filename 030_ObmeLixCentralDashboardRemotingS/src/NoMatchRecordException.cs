/*
 * Exception type whose only constructor passes a required message to Exception.
 */
using System;

namespace ObmeLix.CentralDashboard.RemotingService
{
    public class NoMatchRecordException : Exception
    {
        public NoMatchRecordException(string message) : base(message)
        {
            
        }
    }
}
