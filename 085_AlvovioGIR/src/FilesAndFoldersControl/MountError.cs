/*
 * Result of mounting a drive's images: a severity, Success by default, and the backup times of the
 * images that failed.
 */
using System.Collections.Generic;

namespace Alvovio.GIR.FilesAndFoldersControl
{
    public struct MountError
    {
        public enum ErrorSeverity : byte
        {
            Success = 0,
            Warning = 1,
            Failed = 2
        }

        private List<string> failedDates;
        public List<string> FailedDates
        {
            get 
            {
                // The list is created on first read, and as this is a struct, copies taken before
                // that read each get their own list.
                if (failedDates == null) failedDates = new List<string>();
                return failedDates; 
            }
        }

        private ErrorSeverity severity;
        public ErrorSeverity Severity
        {
            get { return severity; }
            set { severity = value; }
        }
    }
}
