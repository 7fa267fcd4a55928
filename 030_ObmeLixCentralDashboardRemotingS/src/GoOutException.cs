/*
 * Exception type carrying no message or data of its own.
 */
using System;

namespace ObmeLix.CentralDashboard.RemotingService
{
    public class GoOutException : Exception
    {
        public GoOutException()
        {
        }
    }
}
