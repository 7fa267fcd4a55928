using System;

namespace ObmeLix.CommunicationFoundation.Impl.Reports
{
    /// <summary>
    /// Report exception
    /// </summary>
    public class ReportException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ReportException()
            : base()
        {

        }
    }

    /// <summary>
    /// Given directory path not found.
    /// </summary>
    public class PathNotFoundException : ReportException
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PathNotFoundException()
            : base()
        {

        }
    }

    /// <summary>
    /// Create file fails.
    /// </summary>
    public class CreateFileException : ReportException
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CreateFileException()
            : base()
        {

        }
    }

    /// <summary>
    /// File read/write fails
    /// </summary>
    public class FileReadWriteException : ReportException
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public FileReadWriteException()
            : base()
        {

        }
    }

    /// <summary>
    /// Database operation fails.
    /// </summary>
    public class DBErrorException : ReportException
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DBErrorException()
            : base()
        {

        }
    }

}
