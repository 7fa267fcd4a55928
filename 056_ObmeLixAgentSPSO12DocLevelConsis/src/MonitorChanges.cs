/*
 * Records change-log events for one content database while a backup runs. It then merges the
 * events that happened before the backup's finish time into XML files. The constructor fixes the
 * start of the change window from the server's UTC clock and takes an initial recycle-bin state.
 * QueryInfo then polls in passes, dispatching each event to a handler chosen by object type and
 * adding recycle-bin changes, until the abort or backup-finished event is set. Results stay in one
 * list across passes and are merged only when the backup event ends the loop. QueryInfo sets the
 * monitor-finished event last, and IsMonitorSucceed and CatalogException then give the outcome.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Serialization;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog
{
    public class MonitorChanges
    {
        //methods
        public MonitorChanges(SqlConnectionStringBuilder connBuilder, string strDatabaseName, string strDBId, string strDirectory,
            ManualResetEvent backupEvent, ManualResetEvent monitorEvent, ManualResetEvent abortMonitorEvent, string strShareName)
        {
            // Construction queries the server clock and throws DBUTCTimeInvalidException when it
            // gets no time, so no instance exists without a valid window start.
            SPSO12Log.Verbose("MonitorChanges.MonitorChanges() Entered");

            m_connbuilder = connBuilder;
            m_DatabaseName = strDatabaseName;
            // The window start comes from the database server rather than the local clock, so it
            // is on the same clock as the end times QueryInfo reads on each pass.
            m_beginTimeUTC = GetUTCNowFromDB(m_connbuilder, m_DatabaseName);
            m_strDirectory = strDirectory;
            // DateTime.MaxValue is the sentinel GetUTCNowFromDB returns when its query yields no
            // row.
            if (m_beginTimeUTC == DateTime.MaxValue)
            {
                throw new DBUTCTimeInvalidException();
            }
            m_changesInfoList = new List<SPChangeInfoForXml>();
            m_finishedbackupEvent = backupEvent;
            m_finishedmonitorEvent = monitorEvent;
            m_abortMonitorEvent = abortMonitorEvent;
            // The provider always gets the directory with a trailing backslash, so a value such as
            // C:\dump becomes C:\dump\.
            if (!m_strDirectory.EndsWith("\\"))
                m_strDirectory += "\\";
            m_provider = new XmlSerializerProvider(m_strDirectory, strDBId, m_abortMonitorEvent);
            m_RecycleBin = new MonitorRecycleBin(m_connbuilder.ConnectionString, m_DatabaseName);
            // The initial recycle-bin state is taken here, before any polling, and so precedes
            // every getNeedChangedDocs call in QueryInfo.
            m_RecycleBin.getInitState();
            // Starts true; only QueryInfo clears it, on abort or on an exception.
            m_bSucceed = true;
            m_strBackupShareName = strShareName;

            SPSO12Log.Verbose("MonitorChanges.MonitorChanges() Exited");
        }

        /// <summary>
        /// Runs until the backup-finished or abort event is set. Exceptions raised in the try block
        /// are stored and mark failure instead of reaching the caller.
        /// </summary>
        public void QueryInfo()
        {
            SPSO12Log.Verbose("MonitorChanges.QueryInfo() Entered");

            try
            {
                SqlConnInfo SqlConnInfo = new SqlConnInfo(m_connbuilder.ConnectionString);
                // dateTimeFrom never changes after this point; every pass queries from the
                // constructor's start time, and startChangeID is what moves forward.
                DateTime dateTimeFrom = m_beginTimeUTC;
                // Datetime to must less than the changelog update time, or we will fail with DB error (4874) when call GetChanges()
                DateTime dateTimeTo = MonitorChanges.GetUTCNowFromDB(m_connbuilder, m_DatabaseName);
                if (dateTimeTo == DateTime.MaxValue)
                {
                    throw new DBUTCTimeInvalidException();
                }

                SPCatalogChanges spcatalog = new SPCatalogChanges(m_connbuilder.ConnectionString, m_DatabaseName);
                spcatalog.EventTypeMask = 126976;
                spcatalog.ObjectTypeMask = 63;

                // Becomes true only on abort, and then suppresses the merge step after the loop.
                bool bSpecifiedChangeToken = false;
                long startChangeID = -1;
                // Filled through ref by GetCatalogChanges. lastChangeID remembers the value
                // already used to advance startChangeID, so the two can be compared after each
                // pass.
                long parameterLastChangeId = -1;
                long lastChangeID = parameterLastChangeId;
                int sleepTimeForAdd;
                while (true)
                {
                    // the default sleeptime is SLEEPTIMEFORQUERY (1s)
                    sleepTimeForAdd = SLEEPTIMEFORQUERY;
                    // When the query returns false, the pass skips the event handling and goes
                    // straight to the recycle-bin check.
                    if (spcatalog.GetCatalogChanges(dateTimeFrom, dateTimeTo,
                        startChangeID, ref parameterLastChangeId))
                    {
                        IEnumerable<SPEventChange> spenumEvent = spcatalog.GetEventChanges();

                        foreach (SPEventChange spevent in spenumEvent)
                        {
                            // Reset for each event, so only the event that takes the branch below
                            // sleeps.
                            bool bSleepFortmpDBAbsent = false;
                            SPSO12Log.Verbose("get {0} changes in time {1} ~ {2}", 
                                spcatalog.GetEventChangesNumber(), dateTimeFrom, dateTimeTo);

                            SPEventChange.SPEventObjectType enumObjType = (SPEventChange.SPEventObjectType)spevent.ObjectType;
                            if ((spevent.EventType & Convert.ToInt32(SPEventChange.SPEventType.Add)) != 0)
                            {
                                //if taken long time for last query, then need not sleep for adding
                                if (sleepTimeForAdd == SLEEPTIMEFORQUERY)
                                {
                                    // Only the first Add event of a pass takes this branch,
                                    // because the subtraction leaves 500, which no longer equals
                                    // SLEEPTIMEFORQUERY. That event sleeps SLEEPTIMEFORADD inside
                                    // QueryInfoForAllChanges, and the end-of-pass wait shrinks to
                                    // 500 ms. A pass with adds therefore still idles about 1000
                                    // ms: 500 sleeping plus 500 waiting.
                                    sleepTimeForAdd -= SLEEPTIMEFORADD;
                                    bSleepFortmpDBAbsent = true;
                                }
                            }
                            // Each case builds the handler for its object type; a null result
                            // means nothing to record and is dropped. Object types outside these
                            // cases are ignored.
                            switch (enumObjType)
                            {
                                case SPEventChange.SPEventObjectType.Site:
                                    {
                                        SPHandleSiteEventChanges SPHandleSiteEventChange
                                            = new SPHandleSiteEventChanges(spevent, SqlConnInfo);
                                        SPChangeInfoForXml SPSiteChangeInfoForXml =
                                           QueryInfoForAllChanges(spevent.EventType, SPHandleSiteEventChange, bSleepFortmpDBAbsent);
                                        if (SPSiteChangeInfoForXml != null)
                                            m_changesInfoList.Add(SPSiteChangeInfoForXml);
                                        break;
                                    }
                                case SPEventChange.SPEventObjectType.Web:
                                    {
                                        SPHandleWebEventChanges SPHandleWebEventChange
                                            = new SPHandleWebEventChanges(spevent, SqlConnInfo);
                                        SPChangeInfoForXml SPWebChangeInfoForXml =
                                                QueryInfoForAllChanges(spevent.EventType, SPHandleWebEventChange, bSleepFortmpDBAbsent);
                                        if (SPWebChangeInfoForXml != null)
                                            m_changesInfoList.Add(SPWebChangeInfoForXml);
                                        break;
                                    }
                                case SPEventChange.SPEventObjectType.List:
                                    {
                                        SPHandleListEventChanges SPHandleListEventChange
                                            = new SPHandleListEventChanges(spevent, SqlConnInfo);
                                        SPChangeInfoForXml SPListChangeInfoForXml =
                                                QueryInfoForAllChanges(spevent.EventType, SPHandleListEventChange, bSleepFortmpDBAbsent);
                                        if (SPListChangeInfoForXml != null)
                                            m_changesInfoList.Add(SPListChangeInfoForXml);
                                        break;
                                    }
                                // File, folder and list-item events share one handler, and
                                // CombinXmlFiles groups them the same way.
                                case SPEventChange.SPEventObjectType.File:
                                case SPEventChange.SPEventObjectType.Folder:
                                case SPEventChange.SPEventObjectType.ListItem:
                                    {
                                        SPHandleListItemEventChanges SPHandleListItemEventChange
                                            = new SPHandleListItemEventChanges(spevent, SqlConnInfo);
                                        SPChangeInfoForXml SPLIstItemChangeInfoForXml =
                                                QueryInfoForAllChanges(spevent.EventType, SPHandleListItemEventChange, bSleepFortmpDBAbsent);
                                        if (SPLIstItemChangeInfoForXml != null)
                                            m_changesInfoList.Add(SPLIstItemChangeInfoForXml);
                                        break;
                                    }
                            }
                        }
                    }

                    // Recycle-bin changes are gathered on every pass, whether or not the catalog
                    // query returned true.
                    Hashtable hashChangedDocIDAndTime = m_RecycleBin.getNeedChangedDocs();
                    foreach (string key in hashChangedDocIDAndTime.Keys)
                    {
                        SPEventChange spevent = new SPEventChange();
                        // Each key carries a GUID before its first underscore, which becomes the
                        // document id; the hashtable value, a DateTime, becomes the event time.
                        spevent.DocID = new Guid(key.Substring(0, key.IndexOf("_")));
                        spevent.EventTime = (DateTime)hashChangedDocIDAndTime[key];
                        // Every synthetic recycle-bin event gets these fixed type values and is
                        // queried through QueryInfoForRecycleBin rather than
                        // QueryInfoForAllChanges.
                        spevent.EventType = 8192;
                        spevent.ObjectType = 0;
                        SPHandleListItemEventChanges SPHandleRecycleBinEventChanges
                               = new SPHandleListItemEventChanges(spevent, SqlConnInfo);
                        SPChangeInfoForXml SPLIstItemChangeInfoForXml =
                               SPHandleRecycleBinEventChanges.QueryInfoForRecycleBin();
                        if (SPLIstItemChangeInfoForXml != null)
                            m_changesInfoList.Add(SPLIstItemChangeInfoForXml);
                    }

                    ManualResetEvent[] AbortEvents = new ManualResetEvent[1];
                    AbortEvents[0] = m_abortMonitorEvent;
                    // A zero timeout makes this a non-blocking check of the abort event. On abort
                    // the loop exits with nothing merged, and CatalogException stays null.
                    if (ManualResetEvent.WaitAll(AbortEvents, 0, false))
                    {
                        SPSO12Log.Verbose("Monitoring catalog change is aborted by agent");
                        bSpecifiedChangeToken = true;
                        m_bSucceed = false;
                        break;
                    }
                    ManualResetEvent[] BackupEvents = new ManualResetEvent[1];
                    BackupEvents[0] = m_finishedbackupEvent;

                    if(sleepTimeForAdd < SLEEPTIMEFORADD)
                        sleepTimeForAdd = SLEEPTIMEFORADD;
                    // Blocks up to sleepTimeForAdd ms (1000, or 500 after an Add) for the backup
                    // to finish; this wait is also the polling interval.
                    int returnWaitAny = ManualResetEvent.WaitAny(BackupEvents, sleepTimeForAdd, false);
                    // A timeout means the backup is still running, so another pass follows.
                    if (returnWaitAny == WaitHandle.WaitTimeout)
                    {
                        // catalog changelog need continous last changeid
                        if (lastChangeID != parameterLastChangeId)
                        {
                            // Advances only when the last query reported a new id. If it reported
                            // 57 while lastChangeID was -1, the next pass starts at 58 and
                            // lastChangeID becomes 57. An unchanged id leaves startChangeID where
                            // it was.
                            startChangeID = parameterLastChangeId + 1;
                            lastChangeID = parameterLastChangeId;
                        }

                        // As on the first pass, later end times are taken from the database server
                        // clock.
                        dateTimeTo = MonitorChanges.GetUTCNowFromDB(m_connbuilder, m_DatabaseName);
                        if (dateTimeTo == DateTime.MaxValue)
                        {
                            throw new DBUTCTimeInvalidException();
                        }
                        // Clears the changes held by spcatalog before the next query.
                        // m_changesInfoList is not cleared, so results from all passes remain for
                        // the merge.
                        spcatalog.ClearChanges();
                        continue;
                    }
                    SPSO12Log.Warning("Update {0} finished at {1}", m_DatabaseName, DateTime.Now.ToString());
                    // Reached only when the backup-finished event is signaled within the wait.
                    break;
                }

                if (!bSpecifiedChangeToken)
                {
                    // A MaxValue result means no matching backup row with a finish date was found.
                    // The exception thrown below ends the merge through the generic catch.
                    DateTime dtBackupTime = GetUTCBackupTime();
                    SPSO12Log.Warning("backup time for dabase {0} : {1}", m_DatabaseName, dtBackupTime.ToString());
                    if (dtBackupTime == DateTime.MaxValue)
                    {
                        SPSO12Log.Warning("get backup time for database {0} failed.", m_DatabaseName);
                        throw new Exception("Internal exception: GetUTCBackupTime() failed");
                    }

                    foreach (SPChangeInfoForXml changeinfoforxml in m_changesInfoList)
                    {
                        SPSO12Log.Warning("changeinfo event type {0}, object type {1}, eventtime {2}(dbname: {3}, url {4})",
                            changeinfoforxml.ChangeEventType.ToString(), changeinfoforxml.Type.ToString(),
                            changeinfoforxml.EventTime.ToString(), m_DatabaseName, changeinfoforxml.FullUrl);

                        // Only changes strictly earlier than the backup's finish are merged. With
                        // a finish of 10:00:00 UTC, an event at 09:59:59 is merged and one at
                        // 10:00:00 is not.
                        if (changeinfoforxml.EventTime < dtBackupTime)
                        {
                            CombinXmlFiles(changeinfoforxml);
                        }
                    }
                }
            }
            catch (SPSO12Exception e)
            {
                // Both catch blocks record the same outcome; they differ only in their log text.
                m_bSucceed = false;
                m_catalogException = e;
                SPSO12Log.Warning("SPSO12Exception throw, exception type : {0}, exception message : {1}, exception call Stack : {2}",
                        e.GetType().FullName, e.Message, e.StackTrace);
            }
            catch (Exception e)
            {
                m_catalogException = e;
                SPSO12Log.Warning("Exception ({0}) in QueryInfo: {1}, Call Stack : {2}"
                    , e.GetType().FullName
                    , e.Message
                    , e.StackTrace
                    );
                m_bSucceed = false;
            }

            // Reached on success, abort and failure alike, so the waiter is always released.
            // IsMonitorSucceed and CatalogException are final by then.
            m_finishedmonitorEvent.Set();
            SPSO12Log.Warning("The Combin processing for contentdatabase {0} have finished", m_DatabaseName);
            SPSO12Log.Verbose("MonitorChanges.QueryInfo() Exited");
        }

        /// <summary>
        /// Picks one handler query from the event-type bit flags, testing Add, Delete, Modify,
        /// Rename and MoveInto in that order. The first set bit wins, so an event with both Add and
        /// Modify bits is handled only as an Add. bSleep matters only for Add. A value with none of
        /// these bits throws, which ends QueryInfo's loop through its catch blocks.
        /// </summary>
        private SPChangeInfoForXml QueryInfoForAllChanges(int eventtype, SPHandleEventChanges handleChanges, bool bSleep)
        {
            SPSO12Log.Verbose("MonitorChanges.QueryInfoForAllChanges() Entered");

            if ((eventtype & Convert.ToInt32(SPEventChange.SPEventType.Add)) != 0)
            {
                //sleep some time for avoid consuming too much cpu resource
                if (bSleep)
                    Thread.Sleep(SLEEPTIMEFORADD);
                return handleChanges.QueryInfoForAdd();
            }
            else if ((eventtype & Convert.ToInt32(SPEventChange.SPEventType.Delete)) != 0)
            {
                return handleChanges.QueryInfoForDelete();
            }
            else if ((eventtype & Convert.ToInt32(SPEventChange.SPEventType.Modify)) != 0)
            {
                return handleChanges.QueryInfoForModify();
            }
            else if ((eventtype & Convert.ToInt32(SPEventChange.SPEventType.Rename)) != 0)
            {
                return handleChanges.QueryInfoForRename();
            }
            else if ((eventtype & Convert.ToInt32(SPEventChange.SPEventType.MoveInto)) != 0)
            {
                return handleChanges.QueryInfoForMoveInto();
            }
            else
            {
                SPSO12Log.Warning("Can not handle invalid EventType {0}", eventtype.ToString());
                DBInvalidChangeEventTypeException eSysOp = new DBInvalidChangeEventTypeException(eventtype);
                throw eSysOp;
            }
        }

        /// <summary>
        /// Writes one collected change through m_provider. Any change with the Delete bit is merged
        /// through the base type, whatever its object type. Other changes are cast to the subclass
        /// for their object type, which relies on QueryInfo having created that subclass, since a
        /// mismatched 'as' cast yields null.
        /// </summary>
        private void CombinXmlFiles(SPChangeInfoForXml changinfoforxml)
        {
            SPSO12Log.Verbose("MonitorChanges.CombinXmlFiles() Entered");

            if ((Convert.ToInt32(SPEventChange.SPEventType.Delete) & changinfoforxml.ChangeEventType) != 0)
            {
                changinfoforxml.CombinXml(m_provider);
            }
            else
            {
                SPEventChange.SPEventObjectType enumObjType = (SPEventChange.SPEventObjectType)changinfoforxml.Type;

                switch (enumObjType)
                {
                    case SPEventChange.SPEventObjectType.Site:
                        {
                            SPSiteChangeInfoForXml SPSiteChangeInfoForXml = changinfoforxml as SPSiteChangeInfoForXml;
                            SPSiteChangeInfoForXml.CombinXml(m_provider);
                            break;
                        }
                    case SPEventChange.SPEventObjectType.Web:
                        {
                            SPWebChangeInfoForXml SPWebChangeInfoForXml = changinfoforxml as SPWebChangeInfoForXml;
                            SPWebChangeInfoForXml.CombinXml(m_provider);
                            break;
                        }
                    case SPEventChange.SPEventObjectType.List:
                        {
                            SPListChangeInfoForXml SPListChangeInfoForXml = changinfoforxml as SPListChangeInfoForXml;
                            SPListChangeInfoForXml.CombinXml(m_provider);
                            break;
                        }
                    case SPEventChange.SPEventObjectType.File:
                    case SPEventChange.SPEventObjectType.Folder:
                    case SPEventChange.SPEventObjectType.ListItem:
                        {
                            SPListItemChangeInfoForXml SPLisItemtChangeInfoForXml = changinfoforxml as SPListItemChangeInfoForXml;
                            SPLisItemtChangeInfoForXml.CombinXml(m_provider);
                            break;
                        }
                    // An unrecognised object type throws, which stops the remaining merges in
                    // QueryInfo's loop.
                    default:
                        SPSO12Log.Warning("Can not handle invalid SPEventChange {0}", changinfoforxml.Type.ToString());
                        DBInvalidChangeEventTypeException eSysOp = new DBInvalidChangeEventTypeException(changinfoforxml.Type);
                        throw eSysOp;
                }
            }

            SPSO12Log.Verbose("MonitorChanges.CombinXmlFiles() Exited");
        }

        /// <summary>
        /// Finds when the most recent matching backup of this database finished, in UTC. Returns
        /// DateTime.MaxValue when there is no row or the date is NULL.
        /// </summary>
        private DateTime GetUTCBackupTime()
        {
            SPSO12Log.Verbose("MonitorChanges.GetUTCBackupTime() Entered");

            //get dbname and data source directory
            string strDBUsed = null;
            DateTime dtTempBackupTime;
            // This connection is opened only to read the server name from DataSource, which is
            // then used to log in to msdb with the same user id and password.
            string strconnForGetDBName = m_connbuilder.ConnectionString;
            using (SqlConnection conGetDBName = new SqlConnection(strconnForGetDBName))
            {
                conGetDBName.Open();
                strDBUsed = conGetDBName.DataSource;
                conGetDBName.Close();
            }
            SqlConnInfo SqlConnInfo = new SqlConnInfo(strDBUsed, "msdb", m_connbuilder.UserID, m_connbuilder.Password);
            using (SqlSession SqlSessionForGetBackupTime = new SqlSession(SqlConnInfo))
            {
                // we need use MSDB to login for get backup time.
                string sqlcmd = " select top 1\r\n" +
                                "dateadd(second,(select datediff(second,GetDate(),GetUTCDate())), backup_finish_date)\r\n" +
                                "from msdb.dbo.backupset a, msdb.dbo.backupmediafamily b\r\n" +
                                "where a.media_set_id =  b.media_set_id and a.database_name = @dbName and ";
                // Among backup sets whose device name begins with the share name, compared
                // case-insensitively, the highest backup_set_id wins. The finish date is shifted
                // from server local time to UTC by the server's current offset in seconds: at
                // UTC+8 the difference is -28800, so 18:00 local becomes 10:00 UTC.
                string filterCmd = string.Format("{0} PATINDEX (UPPER('%' + @shareName + '%'),UPPER([physical_device_name])) = 1 order by backup_set_id desc"
                     , sqlcmd);
                SqlCommand cmd = SqlSessionForGetBackupTime.CreateSqlCommand(filterCmd);
                cmd.Parameters.AddWithValue("@dbName", this.m_DatabaseName);
                // A null share name is sent as an empty string, so the parameter always carries a
                // value.
                cmd.Parameters.AddWithValue("@shareName", (object)m_strBackupShareName ?? string.Empty);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                        {
                            dtTempBackupTime = reader.GetDateTime(0);
                            return dtTempBackupTime;
                        }
                    }
                }
            }
            return DateTime.MaxValue;
        }

        /// <summary>
        /// Reads the server's UTC clock with a one-row query. MaxValue signals that no row came
        /// back, and the callers in this class turn that into DBUTCTimeInvalidException.
        /// </summary>
        internal static DateTime GetUTCNowFromDB(SqlConnectionStringBuilder connbuilder, string databasename)
        {
            SPSO12Log.Verbose("MonitorChanges.GetUTCNowFromDB() Entered");

            SqlConnInfo SqlConnInfo = new SqlConnInfo(connbuilder.ConnectionString);
            using (SqlSession SqlSession = new SqlSession(SqlConnInfo))
            {
                string sqlcmd = "select GetUTCDate()";
                SqlCommand cmd = SqlSession.CreateSqlCommand(sqlcmd);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return reader.GetDateTime(0);
                    }
                }
            }
            return DateTime.MaxValue;
        }
        /// <summary>
        /// Runs the same query as the overload above, but opens the session from a raw connection
        /// string.
        /// </summary>
        internal static DateTime GetUTCNowFromDB(String strconn)
        {
            using (SqlSession SqlSession = new SqlSession(strconn))
            {
                string sqlcmd = "select GetUTCDate()";
                SqlCommand cmd = SqlSession.CreateSqlCommand(sqlcmd);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return reader.GetDateTime(0);
                    }
                }
            }
            return DateTime.MaxValue;
        }

        /// <summary>
        /// False after an abort or any exception in QueryInfo; it is final only once
        /// m_finishedmonitorEvent is set.
        /// </summary>
        public bool IsMonitorSucceed
        {
            get { return m_bSucceed; }
        }

        /// <summary>
        /// Holds the exception caught in QueryInfo; it stays null on success and on abort.
        /// </summary>
        public Exception CatalogException
        {
            get { return m_catalogException; }
        }

        //member variables
        private SqlConnectionStringBuilder m_connbuilder;
        private string m_DatabaseName;
        /// <summary>
        /// Lower bound of every change query, read once from the server clock in the constructor.
        /// </summary>
        private DateTime m_beginTimeUTC;
        /// <summary>
        /// Filled across all polling passes and read only by the merge step after the loop.
        /// </summary>
        private List<SPChangeInfoForXml> m_changesInfoList;
        private ManualResetEvent m_finishedbackupEvent;
        private ManualResetEvent m_finishedmonitorEvent;
        private XmlSerializerProvider m_provider;
        private string m_strDirectory;
        private bool m_bSucceed;
        private Exception m_catalogException;//if update failed for metabase issue, we record this exception
        private string m_strBackupShareName;
        private MonitorRecycleBin m_RecycleBin;
        private ManualResetEvent m_abortMonitorEvent;
        /// <summary>
        /// Both values are milliseconds: 1000 is the idle time per pass, and 500 is the part of it
        /// spent sleeping during the first Add event.
        /// </summary>
        public const int SLEEPTIMEFORQUERY = 1000;
        public const int SLEEPTIMEFORADD = 500;
    }
}
