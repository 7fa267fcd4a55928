using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Dynamic;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
    /// <summary>
    /// A thin entry point over TotalSynchronizer; all export work is done by the base class.
    /// </summary>
    internal class SynchronizerSQL : TotalSynchronizer
    {
        public SynchronizerSQL(string connectionString, TraceSource logWriter, string strConfigFile, int serverTimeOffset)
            : base(logWriter, connectionString, strConfigFile, serverTimeOffset)
        {
        }

        /// <summary>
        /// Passes null for both the connection string and the configuration file, leaving those to
        /// the base class.
        /// </summary>
        public SynchronizerSQL(TraceSource logWriter, int serverTimeOffset)
            : base(logWriter, null, null, serverTimeOffset)
        {
        }

        /// <summary>
        /// Synchronize the report database
        /// </summary>
        /// <param name="dataPath">
        /// <para>
        /// The specified path is used to store the generate .dmp and .csv files for import
        /// </para>
        /// </param>
        /// <param name="dbWinAuth">
        /// <para>If true, use windows authentication</para>
        /// </param>
        /// <param name="sqlInstance">
        /// <para>
        /// The SQL server instance.
        /// Example: myPC\SQLExpress
        /// </para>
        /// </param>
        public override void Synchronize(string dataPath, bool dbWinAuth, string sqlInstance, string userName, string pwd)
        {
            // configPath comes from the base class; the credentials are forwarded unchanged,
            // whatever dbWinAuth is.
            ExportData(configPath, dataPath, dbWinAuth, sqlInstance, userName, pwd);
        }
    }
}
