using System;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    class CommonConst
    {
        /// <summary>
        /// Size of database file for stream.
        /// </summary>
        public const int FileSizeForStream = 2 * 1024 * 1024; // 2 MB 

        // Known error messages
        public const string FileWasBlocked = "The file you are attempting to save or retrieve has been blocked from this Web site by the server administrators.";
        public const string NotFoundFile = "The system cannot find the file specified. (Exception from HRESULT: 0x80070002)";
    }
}
