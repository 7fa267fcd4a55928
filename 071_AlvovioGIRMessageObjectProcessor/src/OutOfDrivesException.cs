/*
 * A separate ApplicationException subtype with matching message and inner-exception constructors.
 */
using System;

namespace Alvovio.GIR.MessageObjectProcessor
{
    public class OutOfDrivesException : ApplicationException
    {
        public OutOfDrivesException(string message) : base(message) { }
            /// <summary>
            /// Chains the causing exception through InnerException.
            /// </summary>
            public OutOfDrivesException(string message, Exception innerException): base(message, innerException) { }

    }
}
