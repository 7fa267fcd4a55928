using System;
using System.Reflection;

using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Impl
{
    /// <summary>
    /// Cache the schedule variables
    /// </summary>
    /// <remarks>
    /// 1. The cache maintain a singleton instance for the schedule information.
    /// 2. The schedule is no need for each visitor, and schedule should be cached in memory.
    /// </remarks>
    public class ScheduleCache
    {
        /// <summary>
        /// Component name
        /// </summary>
        private static readonly string COMPONENT_NAME = "ScheduleCache";

        /// <summary>
        /// Instance of the cache
        /// </summary>
        private static ScheduleCache instance = null;

        /// <summary>
        /// Database service instance
        /// </summary>
        IDBService dbService;


        /// <summary>
        /// Flags the data are changed or not
        /// </summary>
        bool isDataChanged;

        /// <summary>
        /// Synchronous object used for "isDataChanged"
        /// </summary>
        readonly object lockObjectDataChanged = new object();

        /// <summary>
        /// Synchronous object used for "scheduleArray"
        /// </summary>
        readonly object lockObjectScheduleArray = new object();

        /// <summary>
        /// Cache of schedule
        /// </summary>
        Schedule[] scheduleArray;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dbService">Instance of database service</param>
        public ScheduleCache(IDBService dbService)
        {
            // The constructor registers itself as the process-wide instance, so GetInstance throws
            // until exactly one ScheduleCache has been constructed; a second construction throws
            // before touching any state.
            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Enter", MethodBase.GetCurrentMethod());
            try
            {
                if (instance != null)
                {
                    throw new ApplicationException("An instance already exists.");
                }

                if (dbService == null)
                    throw new ArgumentNullException("dbService");
                this.dbService = dbService;

                isDataChanged = false;
                scheduleArray = null;

                // Set last, so a failed argument check leaves no half-built instance registered.
                instance = this;
            }
            finally
            {
                ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Leave", MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns the instance.
        /// </summary>
        /// <returns>Instance of cache</returns>
        public static ScheduleCache GetInstance()
        {
            // Callers must construct the cache first; this never creates one lazily.
            if (instance == null)
            {
                throw new ApplicationException("No instance was initialized.");
            }
            return instance;
        }


        /// <summary>
        /// Sets the data-changed flag.
        /// </summary>
        public void SetDataChanged()
        {
            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Enter", MethodBase.GetCurrentMethod());

            // Only marks the cache stale; the reload happens on the next GetScheduleList call, not
            // here.
            lock (this.lockObjectDataChanged)
            {
                isDataChanged = true;
            }

            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Leave", MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// Load schedules from the database
        /// </summary>
        /// <returns><c>true</c> if the schedules are successfully loaded; otherwise <c>false</c></returns>
        private bool LoadData()
        {
            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Enter", MethodBase.GetCurrentMethod());
            try
            {
                // The -1 argument asks for the whole schedule list; on any exception the array is
                // reset to null so the next call retries the load.
                scheduleArray = dbService.GetScheduleList(-1);

                ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Schedules were loaded.", MethodBase.GetCurrentMethod());

                return true;
            }
            catch (Exception ex)
            {
                ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Failed to load schedules.", MethodBase.GetCurrentMethod());
                scheduleArray = null;

                return false;
            }
            finally
            {
                ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Leave", MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns the cached schedules
        /// </summary>
        /// <returns>Array of schedules</returns>
        public Schedule[] GetScheduleList()
        {
            // The data-changed lock is held for the whole check-and-reload, so concurrent callers
            // wait for one load instead of each querying the database.
            lock (this.lockObjectDataChanged)
            {
                if (scheduleArray == null || isDataChanged)
                {
                    lock (this.lockObjectScheduleArray)
                    {
                        LoadData();
                    }

                    // The flag is cleared only after a successful load; a failed load leaves the
                    // array null, so the next call tries again.
                    if (scheduleArray != null)
                    {
                        isDataChanged = false;
                    }
                }
            }
            // Read outside the locks; returns null when the load failed, and callers receive the
            // cached array itself, not a copy.
            return scheduleArray;
        }
    }
}
