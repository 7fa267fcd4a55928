/*
 * Exception that carries a server error code, parsed from its decimal text and cast to the
 * ServerErrorCode enum.
 */
using System;

using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Client
{
    public class ServiceException : Exception
    {
        private ServerErrorCode errorCode;

        public ServiceException(string errorCode, string message, Exception innerException)
            : base(message, innerException)
        {
            // Int32.Parse throws on non-numeric or out-of-range text, so construction fails then.
            // The text "12" becomes (ServerErrorCode)12 even if no member has that value.
            this.errorCode = (ServerErrorCode) Int32.Parse(errorCode);
        }

        public ServerErrorCode ErrorCode
        {
            get
            {
                return this.errorCode;
            }
        }
    }
}
