/*
 * Exception type that carries a message and, optionally, the inner exception that caused it.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    public class DLException : Exception
    {
        public DLException(string msg)
            : base(msg)
        {
        }
        public DLException(string msg, Exception exp)
            : base(msg, exp)
        {
        }
    }
}
