/*
 * Small carrier types for cross-thread calls and installer errors: ThreadSyncObject pairs a
 * delegate with the argument it receives and a slot for a failure, MsgBoxParam holds a message
 * box's text and result, and two exception types add an integer code.
 */
using System;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    class ThreadSyncObject
    {
      /// <summary>
      /// The ref parameter lets the delegate replace the object passed to it.
      /// </summary>
      public delegate void SyncDelegate(ref object param);
      public SyncDelegate ThreadSyncCall { get; set; }

      public object CallParam { get; set; }

      public ThreadSyncException Exception { get; set; }
    }

    class MsgBoxParam
    {
        public string Caption { get; set; }

        public string Message { get; set; }

        public System.Windows.MessageBoxResult Result { get; set; }
    }

    class ThreadSyncException : System.Exception
    {
      public ThreadSyncException(string msg, int errCode)
        : base(msg)
      {
        ReturnCode = errCode;
      }

      public int ReturnCode { get; set; }
    }

    class CentralInstallException : Exception
    {
        public CentralInstallException(string msg, int errCode) : base(msg)
        {
            ErrorCode = errCode;
        }

        public int ErrorCode { get; set; }
    }
}
