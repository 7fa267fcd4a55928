/*
 * Defines the error types raised by the cloud layer: an exception that carries an error id and an
 * optional message in a CErrorValue, plus a lookup for error text.
 */
using System;


namespace DalvaVik
{
    public class CErrorMessage
    {
        /// <summary>
        /// Returns the same fixed text whatever id is passed.
        /// </summary>
        public static String GetErrorMessage(IRM_ERRORID errorID)
        {
            return "No Error";
        }
    }

    public class CErrorValue
    {
        public IRM_ERRORID ErrorId;
        public String ErrorMsg;
    }

    public class CCloudException : Exception
    {
        public CErrorValue ErrorValue = new CErrorValue();
        public CCloudException(IRM_ERRORID errorId)
        {
            ErrorValue.ErrorId = errorId;
        }

        public CCloudException(IRM_ERRORID errorId, String message)
        {
            ErrorValue.ErrorId = errorId;
            ErrorValue.ErrorMsg = message;
        }
        /// <summary>
        /// These overloads wrap a caught exception, reusing its message and keeping it as
        /// InnerException, while ErrorMsg stays null unless one is given.
        /// </summary>
        public CCloudException(Exception exception, IRM_ERRORID errorId)
            : base(exception.Message, exception)
        {
            ErrorValue.ErrorId = errorId;
        }

        public CCloudException(Exception exception, IRM_ERRORID errorId, String message)
            : base(exception.Message, exception)
        {
            ErrorValue.ErrorId = errorId;
            ErrorValue.ErrorMsg = message;
        }
    };

}
