/*
 * An ApplicationException subtype that callers can catch apart from other errors.
 */
using System;

namespace Alvovio.GIR.MessageObjectProcessor
{
    public class MountException : ApplicationException
    {
        public MountException(string message) : base(message) 
        {
        
        }

        /// <summary>
        /// Keeps the causing exception as InnerException.
        /// </summary>
        public MountException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
