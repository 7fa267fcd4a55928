/*
 * Builds a document-level catalog for the content databases found under a backup target and later
 * hands that catalog back out as numbered nodes. The constructor walks the target tree once to
 * collect the content databases. DoMonitor and GenerateInitCatalog each start background threads:
 * one monitor per database, and one thread that writes every database's root catalog objects to
 * XML files in a folder named by the database Guid. Callers poll CheckMonitorfinished and
 * CheckinitCatalogfinish, which wait on the manual-reset events those threads were given, and
 * AbortGenerateinitCatalog sets the abort event they all share. During restore,
 * BeginGenerateCatalogInfo opens one database's XML files through DocLevelCatalogInfo, and
 * repeated Next calls walk them breadth-first, giving each node the next self ID until null is
 * returned.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using Microsoft.Win32;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.Backup;
using System.Data.SqlClient;
using System.IO;
using ObmeLix.Agent.SPSO12.DocLevel.Catalog;
using ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// This class is manage document level catalog.
    /// </summary>
    internal class SPSO12DocLevelCatalogManager : ISPSO12DocLevelCatalogManager
    {
        #region Const ------------------------------------------------------------------------------

        /// <summary>
        /// Registry key read once by the constructor to find where catalog files are kept.
        /// </summary>
        private const string ConfigurationKeyName = "HKEY_LOCAL_MACHINE\\SOFTWARE\\EvbeRex\\CA PellaRa Backup\\SPS12Adp\\Configuration";
        /// <summary>
        /// When this value is found, its text gets "\Catalog" appended to form m_catalogRepository.
        /// </summary>
        private const string CatalogLocationValueName = "CatalogLocation";
        /// <summary>
        /// The repository of catalog files.
        /// </summary>
        public const string Repository="Catalog";

        #endregion

        #region Private Fields ---------------------------------------------------------------------------

        /// <summary>
        /// Set from the constructor argument. It supplies the target tree, the backup-end event,
        /// the shared folder path and the target's IsRoot flag.
        /// </summary>
        private SPSO12BackupManager m_BackupManager;

        /// <summary>
        /// A SPContentDatabase List, all content databse will be process.
        /// </summary>
        private List<SPContentDatabase> m_spDatabaselist;
        
        /// <summary>
        /// The repository of catalog file, src sql server and target sql server can not be same
        /// </summary>
        private string m_catalogRepository;
        
        /// <summary>
        /// Replaced by each successful BeginGenerateCatalogInfo and read by Next. It is null until
        /// the first such call, so a Next before it fails inside its try and returns a critical
        /// message.
        /// </summary>
        private DocLevelCatalogInfo  m_currentcatalogInfo;

        /// <summary>
        /// Highest self ID given out so far across databases. BeginGenerateCatalogInfo raises it to
        /// the caller's MaxSelfId when that is larger, and Next sets it to the last ID used once a
        /// database runs out, so numbering for the next database continues after it.
        /// </summary>
        private int m_maxSelfID;

        /// <summary>
        /// One event per monitor, added in the same order as m_montiors. CheckMonitorfinished waits
        /// on these in batches.
        /// </summary>
        private List<ManualResetEvent> m_finishedMonitorEventlist;
        /// <summary>
        /// Set to true only when CheckMonitorfinished sees every monitor event signaled.
        /// </summary>
        private bool m_bMonitorfinished;
        /// <summary>
        /// Left at the default false by the constructor. It becomes true only when
        /// CheckMonitorfinished finds all monitors done and none failed.
        /// </summary>
        private bool m_bMonitorSucceed;
        /// <summary>
        /// Monitor objects whose IsMonitorSucceed and CatalogException are read after every
        /// finished event is set.
        /// </summary>
        private List<MonitorChanges> m_montiors;

        /// <summary>
        /// internalInitCatalog checks this before each database and stops the loop when it is true.
        /// </summary>
        private bool m_bGeneratefinished;
        /// <summary>
        /// Set to true when the generation thread starts. It is cleared when a serializer reports
        /// an abort or when an exception is caught.
        /// </summary>
        private bool m_bGenerateSucceed;
        /// <summary>
        /// The same manual-reset event is given to every monitor and every serializer. Once
        /// AbortGenerateinitCatalog sets it, it stays set, because nothing here resets it.
        /// </summary>
        private ManualResetEvent m_abortGenerateEvent;
        /// <summary>
        /// Set when internalInitCatalog ends, whatever the outcome. It is never reset here, so
        /// after the first run CheckinitCatalogfinish reports finished on every later call.
        /// </summary>
        private ManualResetEvent m_finishGenerateEvent;
        /// <summary>
        /// Messages gathered by the generation thread. It is null until that thread assigns it.
        /// </summary>
        ISPSO12CallResultInformation m_catalogResult;
        #endregion

        #region Constructors -----------------------------------------------------------------------

        /// <summary>
        /// Constructor
        /// Precondition: \a backupManger is not Null and it is of type SPSO12BackupManager
        /// Postcondition: Ready
        /// </summary>
        /// <exception cref="SPSO12InvalidParameterException">
        /// Exception thrown when:
        /// 1. \a backupManger is null
        /// 2. backupManger does not referenes a valid backup object of target.
        /// </exception>
        /// <exception cref="SPSO12Exception">
        /// Unexpected internal exception happened.
        /// </exception>
        /// <param name="backupManger">
        /// The SPSO12BackupManager object that this catalog class is associated with.
        /// </param>
        public SPSO12DocLevelCatalogManager(ISPSO12BackupManager backupManger)
        {
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.SPSO12DocLevelCatalogManager() Entered");
            // The as cast yields null for a null argument and for any other ISPSO12BackupManager
            // implementation, so the check below rejects both, as well as a manager that has no
            // target object.
            this.m_BackupManager = backupManger as SPSO12BackupManager;
            if (this.m_BackupManager == null
                || this.m_BackupManager.m_spBRObjectTarget == null)
            {
                SPSO12Log.Debug("SPSO12DocLevelCatalogManager.SPSO12DocLevelCatalogManager() input parameter \"backupManager\" Is Not a \"SPSO12BackupManager\"");
                throw new SPSO12InvalidParameterException("SPSO12DocLevelCatalogManager.SPSO12DocLevelCatalogManager", "backupManager");
            }

            try
            {
                // GetValue returns null when the key is missing, which leaves m_catalogRepository
                // null. When the key exists but the value does not, it returns the supplied
                // default 1, which produces the path "1\Catalog".
                object repo = Registry.GetValue(ConfigurationKeyName, CatalogLocationValueName, 1);
                if (repo != null)
                {
                    string strRepo = System.Convert.ToString(repo);
                    m_catalogRepository = strRepo + "\\" + Repository;
                }
            }
            catch (Exception)
            {
                // Reached only if GetValue throws. Unlike the registry branch, no backslash is
                // inserted between the home path and the folder name.
                m_catalogRepository = SPSO12Log.getAgentHomePath() + Repository; 
            }
            

            // The database list is fixed at construction time. GetDatabaseList can throw
            // SPSO12InvalidParameterException, and that exception propagates out of the
            // constructor uncaught.
            m_spDatabaselist = GetDatabaseList();
            m_maxSelfID = 0;

            m_finishedMonitorEventlist = new List<ManualResetEvent>();
            m_bMonitorfinished = false;
            m_montiors = new List<MonitorChanges>();

            m_bGeneratefinished = false;
            m_bGenerateSucceed = false;
            m_abortGenerateEvent = new ManualResetEvent(false);
            m_finishGenerateEvent = new ManualResetEvent(false);
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.SPSO12DocLevelCatalogManager() End");
        }

        #endregion
        #region Internal Types ---------------------------------------------------------------------

        /// <summary>
        /// An enum that indicates the scenario of backup.
        /// Farm: backup the entire farm
        /// WebApplication: backup a web application and its components
        /// </summary>
        private enum BackupDocLevelTargetType
        {
            Farm,
            WebApplicationColl,
            WebApplication,
            ContentDatabase,
            NoContainContentDatabase
        }

        #endregion
        #region ISPSO12DocLevelCatalogManager Members ----------------------------------------------

        /// <summary>
        /// Check does the backup target include at least one content database.
        /// </summary>
        /// <returns></returns>
        public bool canDoDocLevelRestore()
        {
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.canDoDocLevelRestore() Entered");
            bool bCanDoDocLevelRestore = false;
            // Returns true exactly when the target tree gave at least one content database.
            if (m_spDatabaselist.Count == 0)
            {
                bCanDoDocLevelRestore = false;
            }
            else
            {
                bCanDoDocLevelRestore = true;
            }
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.canDoDocLevelRestore() End");
            return bCanDoDocLevelRestore;
        }

        /// <summary>
        /// Each content DB will monitor by a monitor class.
        /// </summary>
        /// <returns></returns>
        public ISPSO12CallResultInformation DoMonitor()
        {
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.DoMonitor() Entered");
            SPSO12CallResultInformation CallResultInfo = new SPSO12CallResultInformation();
            try
            {
                // Starts one monitor and one thread per database. Calling DoMonitor again appends
                // more events and monitors to the same lists rather than replacing them.
                foreach (SPContentDatabase sqlDB in m_spDatabaselist)
                {
                    // The builder throws on a malformed connection string. The general catch below
                    // turns that into a critical message.
                    SqlConnectionStringBuilder connBuilder = new SqlConnectionStringBuilder(sqlDB.DatabaseConnectionString);

                    // The per-database folder is named by the database Guid. This is the same path
                    // internalInitCatalog writes the XML files into.
                    string sPath = m_catalogRepository + "\\" + sqlDB.Id;
                    ManualResetEvent finishedEvent = new ManualResetEvent(false);
                    m_finishedMonitorEventlist.Add(finishedEvent);
                    // Each monitor receives the backup-end event, its own finished event, the
                    // shared abort event and the shared folder path.
                    MonitorChanges montior = new MonitorChanges(connBuilder, sqlDB.Name, sqlDB.Id.ToString(), sPath, m_BackupManager.m_backupendEvent, finishedEvent, this.m_abortGenerateEvent, m_BackupManager.BackupOption.SharedFolderPath);
                    m_montiors.Add(montior);

                    // The thread is started and never joined here. Completion is observed only
                    // through the finished event handed to the monitor.
                    System.Threading.Thread monitorJob = new Thread(new ThreadStart(montior.QueryInfo));
                    monitorJob.Start();
                }
            }
            catch (SPSO12Exception ex)
            {
                SPSO12Message sps12Message = new SPSO12Message(ex);
                SPSO12Log.Error(sps12Message, "SPSO12DocLevelCatalogManager.GenerateInitCatalog() SPSO12Exception");
                SPSO12Log.Log(sps12Message);
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                CallResultInfo.AddMessage(sps12Message);
                // On failure the backup-end event is set. That is the same event already passed to
                // every monitor started before the failure, and threads already running are left
                // running.
                m_BackupManager.m_backupendEvent.Set();

            }
            catch (Exception ex)
            {
                SPSO12Message sps12Message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(sps12Message, "SPSO12DocLevelCatalogManager.GenerateInitCatalog() Exception");
                SPSO12Log.Log(sps12Message);
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                CallResultInfo.AddMessage(sps12Message);
                m_BackupManager.m_backupendEvent.Set();

            }
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.DoMonitor() End");

            return CallResultInfo;
        }

        public ISPSO12CallResultInformation CheckMonitorfinished(out bool bfinish)
        {
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.CheckMonitorfinished() Entered");
            SPSO12CallResultInformation CallResultInfo = new SPSO12CallResultInformation();

            bfinish = false;
            try
            {
                int iFinishCheckNum = 0;
                int iTmp = 0;
                // Polls completion by waiting up to one second per batch of at most 64 handles,
                // because WaitHandle.WaitAll accepts no more than 64 handles at a time.
                int iMonitorNum = m_finishedMonitorEventlist.Count;
                int iBegin = 0;
                int iEnd = 64;
                // Batch count is the ceiling of the monitor count over 64. For example, 130
                // monitors give 3 batches covering indexes 0–63, 64–127 and 128–129. With no
                // monitors the count is 0, the loop is skipped, and 0 equals 0, so the method
                // reports finished at once.
                int iTotal = (int)System.Math.Ceiling(iMonitorNum / (double)64);

                if (iMonitorNum < iEnd)
                    iEnd = iMonitorNum;

                for (int i = 0; i < iTotal; i++)
                {
                    iTmp = iEnd - iBegin;

                    // GetRange copies the slice from iBegin with iTmp handles. A batch already
                    // finished in an earlier call returns immediately here, since manual-reset
                    // events stay set.
                    if (WaitHandle.WaitAll(m_finishedMonitorEventlist.GetRange(iBegin, iTmp).ToArray(), 1000, false))
                    {
                        iFinishCheckNum++;
                    }

                    iBegin = iBegin + 64;
                    iEnd = iEnd + 64;
                    if (iEnd > iMonitorNum)
                        iEnd = iMonitorNum;
                }

                // Finished only when every batch in this call reported all of its handles
                // signaled. Otherwise bfinish stays false and the caller polls again.
                if (iFinishCheckNum == iTotal)
                {
                    bfinish = true;
                    m_bMonitorfinished = true;
                    m_bMonitorSucceed = true;
                    // The loop stops at the first failed monitor, so only that monitor's exception
                    // is logged and returned. A failed monitor with no exception adds no message
                    // but still clears the success flag.
                    foreach (MonitorChanges montior in m_montiors)
                    {
                        if (!montior.IsMonitorSucceed)
                        {
                            m_bMonitorSucceed = false;


                            SPSO12Message sps12Message = null;
                            Exception montiorException = montior.CatalogException;
                            if (montiorException != null)
                            {
                                // An SPSO12Exception keeps the severity it carries, while any
                                // other exception is reported as critical.
                                if ((montiorException as SPSO12Exception) != null)
                                {
                                    sps12Message = new SPSO12Message(montiorException as SPSO12Exception);

                                }
                                else
                                {
                                    sps12Message = new SPSO12Message(montiorException, SPSO12MessageSeverity.Critical);
                                }
                                SPSO12Log.Error(sps12Message, "MonitorChanges.QueryInfo() Exception");
                                SPSO12Log.Log(sps12Message);
                                SPSO12Log.Warning("The exception call stack: {0}", montiorException.StackTrace);
                                CallResultInfo.AddMessage(sps12Message);
                            }
                            break;
                        }
                        
                    }                    

                }

            }
            catch (SPSO12Exception ex)
            {
                SPSO12Message sps12Message = new SPSO12Message(ex);
                SPSO12Log.Error(sps12Message, "SPSO12DocLevelCatalogManager.CheckMonitorfinished() SPSO12Exception");
                SPSO12Log.Log(sps12Message);
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                CallResultInfo.AddMessage(sps12Message);
            }
            catch (Exception ex)
            {
                SPSO12Message sps12Message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(sps12Message, "SPSO12DocLevelCatalogManager.CheckMonitorfinished() Exception");
                SPSO12Log.Log(sps12Message);
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                CallResultInfo.AddMessage(sps12Message);
            }

            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.CheckMonitorfinished() Exited");
            return CallResultInfo;
        }

        /// <summary>
        /// After generate the Initialized catalog. user can use this function to check the status of generating.
        /// </summary>
        /// <param name="bfinish">Generating catalog completed or not</param>
        /// <returns></returns>
        public ISPSO12CallResultInformation CheckinitCatalogfinish(out bool bfinish)
        {
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.CheckinitCatalogfinish() Entered");
            SPSO12CallResultInformation CallResultInfo = new SPSO12CallResultInformation();

            bfinish = false;
            try
            {
                ManualResetEvent[] finishedEventArry = new ManualResetEvent[1];
                finishedEventArry[0] = m_finishGenerateEvent;
                // Waits at most 100 ms on the single finish event and leaves bfinish false on
                // timeout, so the caller is expected to poll.
                if (WaitHandle.WaitAll(finishedEventArry, 100, false))
                {
                    bfinish = true;
                }

            }
            catch (SPSO12Exception ex)
            {
                SPSO12Message sps12Message = new SPSO12Message(ex);
                SPSO12Log.Error(sps12Message, "SPSO12DocLevelCatalogManager.CheckinitCatalogfinish() SPSO12Exception");
                SPSO12Log.Log(sps12Message);
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                CallResultInfo.AddMessage(sps12Message);
            }
            catch (Exception ex)
            {
                SPSO12Message sps12Message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(sps12Message, "SPSO12DocLevelCatalogManager.CheckinitCatalogfinish() Exception");
                SPSO12Log.Log(sps12Message);
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                CallResultInfo.AddMessage(sps12Message);
            }
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.CheckinitCatalogfinish() Exited");
            return CallResultInfo;
        }

        /// <summary>
        /// Read this only after CheckinitCatalogfinish reports finished. Before the generation
        /// thread starts it is false, and while the thread runs it is true.
        /// </summary>
        public bool IsGenerateCatalogSucceed
        {
            get
            {
                return m_bGenerateSucceed;
            }

        }

        public ISPSO12CallResultInformation CatalogResult
        {
            get
            {
                // Null until the generation thread assigns it at the end of internalInitCatalog.
                return m_catalogResult;
            }

        }

        public ISPSO12CallResultInformation AbortGenerateinitCatalog()
        {
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.AbortGenerateinitCatalog() Entered");
            SPSO12CallResultInformation CallResultInfo = new SPSO12CallResultInformation();
            try
            {
                // Only sets the shared abort event. The generation thread notices it through each
                // serializer's IsAbortSerializer after a root object is serialized, and the
                // monitors were given the same event.
                m_abortGenerateEvent.Set();
                
            }
            catch (SPSO12Exception ex)
            {
                SPSO12Message sps12Message = new SPSO12Message(ex);
                SPSO12Log.Error(sps12Message, "SPSO12DocLevelCatalogManager.AbortGenerateinitCatalog() SPSO12Exception");
                SPSO12Log.Log(sps12Message);
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                CallResultInfo.AddMessage(sps12Message);
            }
            catch (Exception ex)
            {
                SPSO12Message sps12Message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(sps12Message, "SPSO12DocLevelCatalogManager.AbortGenerateinitCatalog() Exception");
                SPSO12Log.Log(sps12Message);
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                CallResultInfo.AddMessage(sps12Message);
            }
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.AbortGenerateinitCatalog() Exited");
            return CallResultInfo;
        }

        /// <summary>
        /// Generate the Initialized catalog.
        /// If Target does not include at least one content database. Don't need generate any catalog.
        /// This action should be beginning before backup actually happened. And it was async operation. using
        /// CheckinitCatalogfinish to check the status of generating.
        /// generating catalog completed or not
        /// </summary>
        /// <returns></returns>
        public ISPSO12CallResultInformation GenerateInitCatalog()
        {
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.GenerateInitCatalog() Entered");
            SPSO12CallResultInformation CallResultInfo = new SPSO12CallResultInformation();
            try
            {
                // Runs internalInitCatalog on a new thread and returns at once. The catches here
                // cover only starting the thread, and errors from the work itself show up in
                // CatalogResult and IsGenerateCatalogSucceed.
                System.Threading.Thread thread = new Thread(new ThreadStart(internalInitCatalog));
                thread.Start();

            }
            catch (SPSO12Exception ex)
            {
                SPSO12Message sps12Message = new SPSO12Message(ex);
                SPSO12Log.Error(sps12Message, "SPSO12DocLevelCatalogManager.GenerateInitCatalog() SPSO12Exception");
                SPSO12Log.Log(sps12Message);
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                CallResultInfo.AddMessage(sps12Message);
            }
            catch (Exception ex)
            {
                SPSO12Message sps12Message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(sps12Message, "SPSO12DocLevelCatalogManager.GenerateInitCatalog() Exception");
                SPSO12Log.Log(sps12Message);
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                CallResultInfo.AddMessage(sps12Message);
            }
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.GenerateInitCatalog() End");
            return CallResultInfo;
        }


        internal void internalInitCatalog()
        {
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.internalInitCatalog() Entered");

            SPSO12CallResultInformation CallResultInfo = new SPSO12CallResultInformation();

            // Starts optimistic and is cleared on abort or on any caught exception.
            m_bGenerateSucceed = true;
            try
            {
                // With no content databases, an empty result is published and the finish event is
                // set so that pollers stop waiting.
                if (!canDoDocLevelRestore())
                {
                    SPSO12Log.Verbose("Don't need generate doc level catalog");
                    m_catalogResult = CallResultInfo;
                    m_finishGenerateEvent.Set();
                    return;
                }
                bool bAbortSerializer = false;

                foreach (SPContentDatabase sqlDB in m_spDatabaselist)
                {
                    // Checked once per database, so a stop takes effect only between databases.
                    if (m_bGeneratefinished == true)
                    {
                        SPSO12Log.Verbose("Generating initialized catalog end by agent");
                        break;
                    }

                    SqlConnectionStringBuilder connBuilder = new SqlConnectionStringBuilder(sqlDB.DatabaseConnectionString);
                    SqlConnInfo connInfo = new SqlConnInfo(connBuilder.ConnectionString);
                    ObmeLix.Agent.SPSO12.DocLevel.Catalog.ICtlProvider ctlProvider = new ObmeLix.Agent.SPSO12.DocLevel.Catalog.CtlRstSrcDBProvider(connInfo);
                    // Root catalog objects of this database, requested with a null parent and the
                    // database Id.
                    IEnumerable<CtlObject> rootObjects = ctlProvider.GetRootObjects(null, sqlDB.Id);
                    // Creates the repository folder on first use. Directory.CreateDirectory also
                    // creates any missing parent folders.
                    if (!System.IO.Directory.Exists(m_catalogRepository))
                    {
                        Directory.CreateDirectory(m_catalogRepository);
                    }
                    string sPath = m_catalogRepository + "\\" + sqlDB.Id;
                    if (!System.IO.Directory.Exists(sPath))
                    {
                        Directory.CreateDirectory(sPath);
                    }
                    else
                    {
                        // Clears files left by an earlier run from this database's folder so they
                        // do not mix with the new ones. GetFiles returns only top-level files, so
                        // subfolders are left untouched.
                        string[] oldSubPath = Directory.GetFiles(sPath);

                        foreach (string op in oldSubPath)
                        {
                            // Counts retries for this file. Trace: each failure while i is at most
                            // 10 raises i and sleeps 1 s; the failure with i at 11 skips the file,
                            // giving 12 attempts and 11 sleeps in total.
                            int i = 0;
                            while (true)
                            {
                                try
                                {
                                    // remove the ReadOnly attribute, if any
                                    System.IO.File.SetAttributes(op, System.IO.FileAttributes.Normal);
                                    System.IO.File.Delete(op);
                                    break;
                                }
                                catch (System.IO.IOException)
                                {
                                    if (i <= 10)
                                    {
                                        i++;
                                        SPSO12Log.Verbose("Failed to delete {0}. Attempt# : {1}, going to sleep now...", op, i );    
                                        System.Threading.Thread.Sleep(1000);
                                    }
                                    else
                                    {
                                        SPSO12Log.Verbose("Failed to delete {0}. After {1} attempts. Skipping this file...", op, i);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // A fresh serializer writes each root object into the database folder, tagged
                    // with the database Id and watching the shared abort event.
                    foreach (CtlObject rootObj in rootObjects)
                    {
                        XmlSerializerProvider serializer = new XmlSerializerProvider(sPath, sqlDB.Id.ToString(), m_abortGenerateEvent);
                        serializer.Serialize(rootObj, null);
                        if (serializer.IsAbortSerializer == true)
                        {
                            bAbortSerializer = true;
                            m_bGenerateSucceed = false;
                            break;
                        }
                    }

                    // An abort also stops the outer loop, so databases after this one get no new
                    // XML files.
                    if (bAbortSerializer)
                        break;
                }


            }
            catch (SPSO12Exception ex)
            {
                SPSO12Message sps12Message = new SPSO12Message(ex);
                SPSO12Log.Error(sps12Message, "SPSO12DocLevelCatalogManager.internalInitCatalog() SPSO12Exception");
                SPSO12Log.Log(sps12Message);
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                CallResultInfo.AddMessage(sps12Message);
                // The catches sit outside the database loop, so an exception on one database skips
                // all databases after it.
                m_bGenerateSucceed = false;

            }
            catch (Exception ex)
            {
                SPSO12Message sps12Message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(sps12Message, "SPSO12DocLevelCatalogManager.internalInitCatalog() Exception");
                SPSO12Log.Log(sps12Message);
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                CallResultInfo.AddMessage(sps12Message);
                m_bGenerateSucceed = false;
            }
            // Reached after either catch as well, because neither one rethrows. The finish event
            // is therefore always set once the thread gets past its start.
            m_finishGenerateEvent.Set();

            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.internalInitCatalog() End");

            m_catalogResult = CallResultInfo;
        }

        /// <summary>
        /// Collects content databases from the target tree breadth-first: each object is tested,
        /// and its children are queued whether or not it matched.
        /// </summary>
        private List<SPContentDatabase> GetDatabaseList()
        {
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.GetDatabaseList() Entered");

            List<SPContentDatabase> dbList = new List<SPContentDatabase>();
            Queue<SPBackupRestoreObject> sqlQueue = new Queue<SPBackupRestoreObject>();

            //start with the backup target
            sqlQueue.Enqueue(m_BackupManager.m_spBRObjectTarget);
            while (sqlQueue.Count > 0)
            {
                SPBackupRestoreObject sqlObject = sqlQueue.Dequeue();

                // Null entries, including a null target, are skipped, so an empty list is
                // possible.
                if (sqlObject != null)
                {
                    /*
                     * For UserWebApplicationContentDatabase, SqlBackupMethod is setted to "None" when selecting.       
                     * For SSPAdministrationWebApplicationContentDatabase,SqlBackupMethod set to Full when selecting,
                     * but agent manager will overwrite SqlBackupMethod from "Full" to "None".
                     * so here, don't use "SPSO12SPBackupRestoreObjectParserUtil.GetInstancesByType(sqlObject,typeof(SPContentDatabase)).Count >0" and 
                     * "SPSO12SPBackupRestoreObjectParserUtil.GetObjIdofDBByObj(sqlObject)" to check
                     */
                    if (SPSO12SPBackupRestoreObjectParserUtil.IsUserWebApplicationContentDatabase(sqlObject)
                        || SPSO12SPBackupRestoreObjectParserUtil.IsSSPAdministrationWebApplicationContentDatabase(sqlObject)
                        )
                    {
                        SPContentDatabase contentDB = sqlObject.IBackupRestore as SPContentDatabase;
                        if (contentDB != null)
                        {
                            dbList.Add(contentDB);
                        }
                        else
                        {
                            SPSO12Log.Debug("IBackupRestore of object {0} is not a SPContentDatabase ", sqlObject.Name);
                            // Any matching object whose IBackupRestore is not an SPContentDatabase
                            // aborts the whole walk with this exception.
                            throw new SPSO12InvalidParameterException("SPSO12DocLevelCatalogManager.SPSO12DocLevelCatalogManager", "backupManager");
                        }

                    }

                    foreach (SPBackupRestoreObject child in sqlObject.Children)
                    {
                        sqlQueue.Enqueue(child);
                    }
                }
            }
            
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.GetDatabaseList() End");
            return dbList;
        }

        private bool IsContentDB(string strContentDBId)
        {
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.IsContentDB() Entered");
            bool bIsContentDB = false;
            // The Guid constructor throws on null or non-Guid text. Nothing here catches it, so it
            // propagates to the caller.
            Guid contentDBId = new Guid(strContentDBId);
            foreach (SPContentDatabase sqlDB in m_spDatabaselist)
            {
                if (sqlDB.Id.Equals(contentDBId))
                {
                    bIsContentDB = true;
                    break;
                }

            }
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.IsContentDB() End");
            return bIsContentDB;
        }

        /// <summary>
        /// Check whether the strObjectId is in the Document Level Catalog
        /// </summary>
        /// <param name="strObjectId"></param>
        /// <returns>TRUE if the object is in the Document Level Catalog</returns>
        public bool CheckIsValidDocLevelCatalogObj(string strObjectId)
        {
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.CheckIsValidDocLevelCatalogObj() Entered");
            bool bIsValidDocLevelCatalogObj = false;
            // Short-circuits: with no databases the id is never parsed, so even an invalid string
            // returns false without throwing.
            if (canDoDocLevelRestore() && IsContentDB(strObjectId))
            {
                bIsValidDocLevelCatalogObj = true;
            }
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.CheckIsValidDocLevelCatalogObj() End");
            return bIsValidDocLevelCatalogObj;
        }

        /// <summary>
        /// per restore session, For each BackupsetSPSO04AgentMgr method BeginGenerateCatalogInfo must be call.
        /// the strContentDBId and DBSelfId will be used to generate the virtual root node. And all subset root
        /// nodes' parent id equal to DBSelfId.
        /// </summary>
        /// <param name="strContentDBId">the object'sID</param>
        /// <param name="DBSelfId">initial by SqlServerCatalogManager</param>
        /// <param name="MaxSelfId"></param>
        /// <returns></returns>
        public ISPSO12CallResultInformation BeginGenerateCatalogInfo(string strContentDBId, int DBSelfId, int MaxSelfId)
        {
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.BeginGenerateCatalogInfo() Entered");
            SPSO12CallResultInformation CallResultInfo = new SPSO12CallResultInformation();
            try
            {
                // Rejects ids that are not among this target's content databases. This also
                // catches a malformed id as a critical message, because the parse error surfaces
                // inside this try.
                if (!CheckIsValidDocLevelCatalogObj(strContentDBId))
                {
                    SPSO12Log.Debug("SPSO12DocLevelCatalogManager.BeginGenerateCatalogInfo() input parameter \"strContentDBId\" Is Not a Id of \"SPContentDB\"");
                    throw new SPSO12InvalidParameterException("SPSO12DocLevelCatalogManager.BeginGenerateCatalogInfo", "strContentDBId");
                }
                
                // Keeps the larger value so IDs never go backward. For example, if an earlier
                // database ended at 120 and the caller passes 100, numbering continues from 120,
                // and the first node here gets 121.
                if (m_maxSelfID < MaxSelfId)
                    m_maxSelfID = MaxSelfId;
                // The constructor reads the database's top XML file at once. If it throws,
                // m_currentcatalogInfo keeps its previous value, because the assignment below is
                // skipped.
                DocLevelCatalogInfo currentCatalogInfo = new DocLevelCatalogInfo(m_catalogRepository, strContentDBId, DBSelfId, m_maxSelfID);
                m_currentcatalogInfo = currentCatalogInfo;

            }
            catch (SPSO12Exception ex)
            {
                SPSO12Message sps12Message = new SPSO12Message(ex);
                SPSO12Log.Error(sps12Message, "SPSO12DocLevelCatalogManager.BeginGenerateCatalogInfo() SPSO12Exception");
                SPSO12Log.Log(sps12Message);
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                CallResultInfo.AddMessage(sps12Message);
            }
            catch (Exception ex)
            {
                SPSO12Message sps12Message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(sps12Message, "SPSO12DocLevelCatalogManager.BeginGenerateCatalogInfo() Exception");
                SPSO12Log.Log(sps12Message);
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                CallResultInfo.AddMessage(sps12Message);
            }

            return CallResultInfo;
        }

        /// <summary>
        /// the object'ID
        /// </summary>
        /// <param name="catalogNode">Output: the object 
        /// if null, it mean no more to generate catalog</param>
        /// <returns></returns>
        ///
        public ISPSO12CallResultInformation Next(out ISPSO12CatalogNode catalogNode)
        {
            SPSO12Log.Verbose("SPSO12DocLevelCatalogManager.Next() Entered");

            SPSO12CallResultInformation CallResultInfo = new SPSO12CallResultInformation();
            catalogNode = null;
            try
            {
                // Each call reads one XML file. Null means the queue is empty: catalogNode stays
                // null to signal the end, and the last ID used is saved for the next database.
                ICatalogInfoFromXml catalogInfo = m_currentcatalogInfo.generateCatalogFromOneXml();
                if (catalogInfo == null)
                {
                    m_maxSelfID = m_currentcatalogInfo.CurrentSelfID;
                }
                else
                {
                    // The parent's self ID is recorded when the parent itself was read, and the
                    // database root maps to DBSelfId. An unknown parent throws
                    // KeyNotFoundException, which comes back as a critical message.
                    int ParentID = m_currentcatalogInfo.getParentId(catalogInfo.ParentID);
                    // The node takes the self ID that was just assigned to it by
                    // generateCatalogFromOneXml.
                    catalogNode = new SPSO12DocLevelCatalogNode(catalogInfo , ParentID,
                                                                m_currentcatalogInfo.CurrentSelfID,
                                                                m_BackupManager.m_spBRObjectTarget.IsRoot);
                }



            }
            catch (SPSO12Exception ex)
            {
                SPSO12Message sps12Message = new SPSO12Message(ex);
                SPSO12Log.Error(sps12Message, "SPSO12DocLevelCatalogManager.Next() SPSO12Exception");
                SPSO12Log.Log(sps12Message);
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                CallResultInfo.AddMessage(sps12Message);
            }
            catch (Exception ex)
            {
                SPSO12Message sps12Message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(sps12Message, "SPSO12DocLevelCatalogManager.Next() Exception");
                SPSO12Log.Log(sps12Message);
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                CallResultInfo.AddMessage(sps12Message);
            }

            return CallResultInfo;
        }

        /// <summary>
        /// False until CheckMonitorfinished has seen every monitor finish with none failed.
        /// </summary>
        public bool IsMonitorSucceed
        {
            get
            {
                return this.m_bMonitorSucceed;
            }
        }
        #endregion

    }

    /// <summary>
    /// Reads one database's catalog XML files breadth-first. The top file lists the first object
    /// ids, each file read queues its children, and each object gets the next self ID. Because
    /// children are queued only after their parent file is read, a parent's ID is always recorded
    /// before any child asks for it.
    /// </summary>
    internal class DocLevelCatalogInfo
    {

        /// <summary>
        /// Object ids still to read. Each id is also the base name of its XML file in the database
        /// folder.
        /// </summary>
        private Queue<string> m_contentdbCatalogQueue;
        /// <summary>
        /// Maps an object id to its assigned self ID, so that children can look up their parent.
        /// The database Guid string maps to DBSelfId.
        /// </summary>
        private Dictionary<string, int> m_parentIDDict;
        /// <summary>
        /// Last self ID assigned. It is incremented before each assignment, so the first object
        /// gets beginSelfId + 1.
        /// </summary>
        private int m_currentSelfId;
        private Guid m_currentDBId;
        private string m_catalogRepository;

        public DocLevelCatalogInfo(string catalogRepository, string strContentDBId, int DBSelfId, int beginSelfId)
        {
             /*
              * DocLevelCatalogInfo is just XmlSerializer Catalog xml file name list.
              * 
              */
            SPSO12Log.Verbose("DocLevelCatalogInfo.DocLevelCatalogInfo() Entered");

            m_contentdbCatalogQueue = new Queue<string>();
            m_parentIDDict = new Dictionary<string, int>();
            m_catalogRepository = catalogRepository;
            Guid contentDBId = new Guid(strContentDBId);
            m_currentDBId = contentDBId;
            m_currentSelfId = beginSelfId;
            
            // The top file is repository\dbGuid\dbGuid.xml in the folder that internalInitCatalog
            // filled. A missing or unreadable file throws out of this constructor.
            string xmlfileName = m_catalogRepository + "\\" + m_currentDBId.ToString() + "\\" + m_currentDBId.ToString() + ".xml";
            ICatalogInfoFromXml node = new CatalogInfoFromXml(xmlfileName);
            if (node != null)
            {
                // The key uses Guid.ToString(). Dictionary lookup is case-sensitive, so ParentID
                // values in child files must match this exact text.
                m_parentIDDict.Add(m_currentDBId.ToString(), DBSelfId);
                List<string> ChildrenId = node.ChildrenId;
                foreach (string childId in ChildrenId)
                {
                    m_contentdbCatalogQueue.Enqueue(childId);
                }
            }
            SPSO12Log.Verbose("DocLevelCatalogInfo.DocLevelCatalogInfo() Exit");
        }

        internal int CurrentSelfID
        {
            get
            {
                return m_currentSelfId;
            }

        }

        internal int getParentId(string ParentGuid)
        {
            // Throws KeyNotFoundException when the parent has not been read.
            return m_parentIDDict[ParentGuid];
        }

        /// <summary>
        /// Trace: with beginSelfId 100 and DBSelfId 5, a root listing A and B, and A listing C. The
        /// calls return A as 101 with parent 5 (queuing C), B as 102 with parent 5, and C as 103
        /// with parent 101. The fourth call returns null, and CurrentSelfID stays 103.
        /// </summary>
        internal ICatalogInfoFromXml generateCatalogFromOneXml()
        {

            SPSO12Log.Verbose("DocLevelCatalogInfo.generateCatalogFromOneXml() Entered");
            
            if (m_contentdbCatalogQueue.Count == 0)
            {
                return null;
            }
            // The id is removed before its file is read, so a file that throws is dropped from the
            // walk.
            string strFirstXmlfile = m_contentdbCatalogQueue.Dequeue();
            string xmlfileName = m_catalogRepository + "\\" + m_currentDBId + "\\" + strFirstXmlfile + ".xml";
            ICatalogInfoFromXml node = new CatalogInfoFromXml(xmlfileName);
            
            if (node != null)
            {
                // Increments first and then records the ID. Dictionary.Add throws
                // ArgumentException if the same object id appears twice.
                m_parentIDDict.Add(node.ObjId, m_currentSelfId = m_currentSelfId + 1);
                List<string> ChildrenId = node.ChildrenId;
                foreach (string childId in ChildrenId)
                {
                    m_contentdbCatalogQueue.Enqueue(childId);
                }
            }

            SPSO12Log.Verbose("DocLevelCatalogInfo.generateCatalogFromOneXml() Exit");
            return node;
        }
    }

}
