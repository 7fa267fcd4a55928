/*
 * A Windows service whose background worker synchronizes this branch with a central manager over
 * .NET Remoting. OnStart only starts the worker. Each pass of the worker's outer loop loads the
 * configuration, applies a retry delay, registers an HTTP (SOAP) or TCP (binary) client channel
 * chained to a zip sink, and then runs sync rounds until one fails or the branch is deleted.
 * Static fields carry state between the worker, the schedule wait and other code: branchDeleted
 * ends both loops, syncFailed marks a failed round, and remotingObject lets the schedule wait
 * reload configuration. retryCount counts failed passes and chooses between sleeping RetryInterval
 * minutes and waiting for the next scheduled time. The channel is unregistered in finally at the
 * end of every outer pass. OnStop raises BranchSynchronizer.isServiceStop and waits a bounded time
 * for the worker to finish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ServiceProcess;
using System.Threading;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Lifetime;
using System.Security.Authentication;
using System.Net.Sockets;

namespace ObmeLix.CentralDashboard.RemotingService
{
    public class BranchService : ServiceBase
    {
        static LogWriter logWriter = new LogWriter();

        /// <summary>
        /// Null until the worker's first connection, so until then WaitForScheduledSyncTime skips
        /// the configuration reload.
        /// </summary>
        static RemotingWrapper remotingObject = null;
        /// <summary>
        /// Seconds between attempts to load a configuration that failed to load.
        /// </summary>
        static int readConfigTryAgainInterval = 5; //5s;

        /// <summary>
        /// Seconds between schedule checks; it is also the width of the window after the scheduled
        /// minute that counts as a match.
        /// </summary>
        static int checkSyncTimeInterval = 60; //1 minutes

        /// <summary>
        /// Once true, the worker leaves both loops and stops the service.
        /// </summary>
        public static bool branchDeleted = false;

        //
        // If sync reports any error, this flag will be set to true and will prevent updating last sync time.
        //
        public static bool syncFailed = false;

        /// <summary>
        /// When true, each sync round gets a new SimulateMultipleBranch.
        /// </summary>
        public static bool isSimlateMultipleBranch = true;

        public static SimulateMultipleBranch simulateMultipleBranch = null;

        /// <summary>
        /// Runs the normal start path with dummy arguments, which OnStart does not read.
        /// </summary>
        public void DebugTest()
        {
            string[] args = new string[] { "aa", "bb" };
            OnStart(args);
        }

        /// <summary>
        /// Returns as soon as the worker is started; the worker is a background thread, so it does
        /// not keep the process alive.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            logWriter.Write("Enter OnStart!", LogLevel.INTERNAL_DEBUG);
            logWriter.Write("Global Dashboard sync service is starting...", LogLevel.INTERNAL_DEBUG);

            AssemblyEnvSetup.InsertDllSearchPathes();

            Thread worker = new Thread(WorkerThread);
            worker.IsBackground = true;
            worker.Start();

            RemotingWrapperImpl.RecordStartTimeIntoRegistry("BranchSynchronizer");

            logWriter.Write("Global Dashboard sync service is started.", LogLevel.INTERNAL_DEBUG);

            logWriter.Write("Leave OnStart!", LogLevel.INTERNAL_DEBUG);
        }

        protected override void OnStop()
        {
            logWriter.Write("Enter OnStop!", LogLevel.INTERNAL_DEBUG);
            logWriter.Write("Global Dashboard sync service is stopping...", LogLevel.INTERNAL_DEBUG);
            BranchSynchronizer.isServiceStop = true;
            // At most 10 waits of 5 s, about 50 s in all, ending early once the worker reports it
            // is no longer busy.
            for (int i = 0; i < 10 && BranchSynchronizer.isWorkerBusy; ++i)
            {
                Thread.Sleep(5 * 1000);	//sleep 5s to wait for worker terminating and quit gracefully.
            }
            logWriter.Write("Global Dashboard sync service is stopped.", LogLevel.INTERNAL_DEBUG);
            logWriter.Write("Leave OnStop!", LogLevel.INTERNAL_DEBUG);
        }
        /// <summary>
        /// Blocks until the current UTC time of day falls in the first checkSyncTimeInterval
        /// seconds after the configured SyncTime's hour and minute. If reloading the configuration
        /// changes the schedule, it starts over with the new time.
        /// </summary>
        private void WaitForScheduledSyncTime(BranchSynchronizer branchService)
        {
            if (remotingObject != null)
            {
                //
                //If configuration file has been modified, reload the configuration
                //
                branchService.SynchronizeBranchConfiguration(remotingObject);
            }

            bool sleepDone = false;
            while (!sleepDone)
            {
                DateTime m_stSyncTime = BranchSynchronizer.centralConfig.Synchronize.SyncTime;

                DateTime ts;
                // Uses only the hour and minute; for example 02:30 gives (2*60+30)*60 = 9000.
                int secondOfDay = (m_stSyncTime.Hour * 60 + BranchSynchronizer.centralConfig.Synchronize.SyncTime.Minute) * 60;
                int interval = -1;
                // Exits only when now is 0–59 s past the scheduled second: a check at 9030 gives
                // 30 and stops, and a check at 8990 gives -10 and keeps sleeping. The current time
                // is taken as UTC.
                while (interval < 0 || interval >= checkSyncTimeInterval)
                {
                    Thread.Sleep(checkSyncTimeInterval * 1000);

                    ts = DateTime.Now.ToUniversalTime();
                    int sleepDoneSecondOfDay = ((ts.Hour * 60 + ts.Minute) * 60) + ts.Second;
                    interval = sleepDoneSecondOfDay - secondOfDay;
                }

                //Check whether schedule time has been changed.
                //if not sleep is done and start sync worker
                //if yes, we will use new schedule time and go back to while loop
                DateTime stStartTime = BranchSynchronizer.centralConfig.Synchronize.SyncTime;

                if (remotingObject != null)
                {
                    //
                    //If configuration file has been modified, reload the configuration
                    //
                    branchService.SynchronizeBranchConfiguration(remotingObject);
                }

                // An unchanged schedule ends the wait; a changed one sends control back round to
                // compute the new target.
                if (stStartTime.Ticks == BranchSynchronizer.centralConfig.Synchronize.SyncTime.Ticks)
                {
                    sleepDone = true;

                }
            }
        }

        /// <summary>
        /// Outer loop: one connection pass per iteration. Inner loop: sync rounds on that
        /// connection. Every exception below is logged and counted in retryCount, and the next pass
        /// reconnects.
        /// </summary>
        private void WorkerThread()
        {
            logWriter.Write("Enter WorkerThread!", LogLevel.INTERNAL_DEBUG);
            // retryCount holds the number of failed passes in a row. While first is false, a round
            // waits for the schedule before syncing; it stays true after a failed round, so the
            // retry syncs without waiting.
            int retryCount = 0;
            bool first = false;

            while (!branchDeleted)
            {
                IChannel chnl = null;

                try
                {
                    BranchSynchronizer branchService = new BranchSynchronizer();
                    //Load the configuration from configuration file
                    //if there is any error during loading configuration file, just try again after 5s.
                    bool retry = true;
                    // Keeps trying with no limit until the configuration loads.
                    while (retry)
                    {
                        retry = false;
                        try
                        {
                            branchService.LoadConfigAndSetupWatcher();
                        }
                        catch (Exception ex)
                        {
                            logWriter.Write(ex.Message, LogLevel.INTERNAL_ERROR);
                            retry = true;
                            Thread.Sleep(readConfigTryAgainInterval * 1000);
                        };
                    }
                    //one read-config round ends

                    //Retry interval
                    if (retryCount > 0 && BranchSynchronizer.centralConfig.Synchronize.MaxRetryCount == -1)
                    {
                        // A MaxRetryCount of -1 means unlimited retries, each after RetryInterval
                        // minutes; resetting the count keeps it from growing without bound.
                        retryCount = 0;
                        Thread.Sleep(BranchSynchronizer.centralConfig.Synchronize.RetryInterval * 1000 * 60);
                    }
                    else if (retryCount > 0 && retryCount <= BranchSynchronizer.centralConfig.Synchronize.MaxRetryCount)
                    {
                        // RetryInterval is in minutes. With MaxRetryCount 3, passes after failures
                        // 1–3 sleep, and the fourth failure falls to the next branch.
                        Thread.Sleep(BranchSynchronizer.centralConfig.Synchronize.RetryInterval * 1000 * 60);
                    }
                    else if (retryCount > BranchSynchronizer.centralConfig.Synchronize.MaxRetryCount && BranchSynchronizer.centralConfig.Synchronize.MaxRetryCount != -1)
                    {
                        // Retries are used up, so the count resets and the next attempt waits for
                        // the scheduled sync time.
                        retryCount = 0;
                        WaitForScheduledSyncTime(branchService);
                    }

                    // Sync stops until the export flag in the config file says the export has
                    // finished.
                    if (!BranchSynchronizer.clientConfig.IsExportFinished)
                    {
                        BranchSynchronizer.AddBranchDBLog(SyncLogSeverity.WARNING, BranchDBLogMessage.DBExportNotFinish);
                        Stop();
                        return;
                    }

                    BranchSynchronizer.asdbTables = RemotingWrapperImpl.LoadDBSchema();

                    // The zip provider is set as each formatter's Next, so messages are serialized
                    // first and then pass through it.
                    ZipClientSinkProvider clientZipSinkProvider = new ZipClientSinkProvider();

                    IDictionary props = new Hashtable();
                    props["domain"] = BranchSynchronizer.clientConfig.CentralManager.Domain;
                    props["username"] = BranchSynchronizer.clientConfig.CentralManager.UserName;
                    props["password"] = BranchSynchronizer.clientConfig.CentralManager.Password;
                    // DB.Timeout is in seconds and the channel expects milliseconds: 30 becomes
                    // 30000.
                    props["timeout"] = BranchSynchronizer.clientConfig.DB.Timeout * 1000;

                    // Protocol was lowercased when the config was loaded; any value other than
                    // "http" uses TCP.
                    if (BranchSynchronizer.clientConfig.CentralManager.Protocol == "http")
                    {
                        SoapClientFormatterSinkProvider clientSinkProvider = new SoapClientFormatterSinkProvider();
                        clientSinkProvider.Next = clientZipSinkProvider;
                        chnl = new HttpClientChannel(props, clientSinkProvider);
                    }
                    else
                    {
                        BinaryClientFormatterSinkProvider clientSinkProvider = new BinaryClientFormatterSinkProvider();
                        clientSinkProvider.Next = clientZipSinkProvider;
                        chnl = new TcpClientChannel(props, clientSinkProvider);
                    }

                    // Registered for this pass only; the finally block unregisters it so the next
                    // pass can register a fresh channel.
                    ChannelServices.RegisterChannel(chnl, ChannelSecurity.Enabled);

                    //Create the remoting client object
                    logWriter.Write("Try to connect to: " + BranchSynchronizer.clientConfig.CentralManager.RemotingURL, LogLevel.INTERNAL_DEBUG);
                    // Activator.GetObject builds a proxy without contacting the server, so
                    // connection errors surface on the first remote call and land in the handlers
                    // below.
                    remotingObject = (RemotingWrapper)Activator.GetObject(typeof(RemotingWrapper), BranchSynchronizer.clientConfig.CentralManager.RemotingURL);

                    if (remotingObject == null)
                    {
                        logWriter.Write("Could not locate Remoting Server", LogLevel.INTERNAL_ERROR);
                    }

                    //clear abnormal syncRecords if existing.
                    if (branchService.ClearLastSyncRecords(remotingObject) == false)
                    {
                        // A failed cleanup counts as a retry; continue still runs finally, which
                        // unregisters the channel.
                        retryCount++;
                        syncFailed = false;
                        continue;
                    }

                    //Check whether to update sync data
                    while (!branchDeleted)
                    {
                        logWriter.Write("----------------------------------------------------------", LogLevel.INTERNAL_DEBUG);
                        logWriter.Write("Begin synchronization!", LogLevel.INTERNAL_DEBUG);

                        //
                        //if full sync is needed, stop sync service and show the reason of stopping service
                        //
                        if (branchService.IsFullSyncNeeded(remotingObject))
                        {
                            // Clears SyncFlag in Config.xml, so a restarted service stops at the
                            // export check until the flag is set again.
                            ClientConfig.UpdateSyncFlag(false);
                            BranchSynchronizer.AddBranchDBLog(SyncLogSeverity.WARNING, BranchDBLogMessage.DBExportNotFinish);
                            Stop();
                            return;
                        }

                        if (isSimlateMultipleBranch)
                        {
                            simulateMultipleBranch = new SimulateMultipleBranch();
                        }

                        //Synctization
                        bool enableSync = branchService.SynchronizeInitDBData(remotingObject);
                        if (enableSync)
                        {
                            // Waits for the schedule only before the first round after start or
                            // after a successful round.
                            if (!first)
                            {
                                WaitForScheduledSyncTime(branchService);
                            }
                            first = true;

                            // The record count is logged at the start, and the value
                            // SynchronizeWorker returns is logged at the end.
                            int ncount = branchService.GetTotalRecords();
                            BranchSynchronizer.AddBranchDBLog(SyncLogSeverity.INFO, String.Format(BranchDBLogMessage.SyncBegin, ncount));
                            int index = branchService.SynchronizeWorker(remotingObject, ncount);
                            BranchSynchronizer.AddBranchDBLog(SyncLogSeverity.INFO, String.Format(BranchDBLogMessage.SyncEnd, index));
                            // The last incremental sync time is recorded only when no error was
                            // flagged during the round.
                            if (syncFailed == false)
                            {
                                CentralConfig.UpdateLastIncrementalSyncTime(DateTime.Now.ToString("G", System.Globalization.DateTimeFormatInfo.InvariantInfo));
                                // Pauses checkSyncTimeInterval + 5 seconds (65 s by default),
                                // longer than the 60 s match window.
                                Thread.Sleep((checkSyncTimeInterval + 5) * 1000);
                                first = false;
                            }
                        }

                        logWriter.Write("End synchronization!", LogLevel.INTERNAL_DEBUG);
                        logWriter.Write("----------------------------------------------------------", LogLevel.INTERNAL_DEBUG);
                        // A failed round leaves the inner loop, so the outer loop tears down the
                        // channel, reloads the configuration and applies the retry delay.
                        if (syncFailed == true)
                        {
                            //previous round sync record has some problems.
                            retryCount++;
                            syncFailed = false;
                            break;
                        }
                        retryCount = 0;
                    }
                    //one inner-loop ends
                }
                catch (InvalidCredentialException ex)
                {
                    // Like every handler below, this counts a retry and falls through to finally;
                    // the message logged depends on the exception type.
                    logWriter.Write("The user credential to do the synchronizing work is not correct! Error message: " + ex.Message, LogLevel.INTERNAL_ERROR);
                    retryCount++;
                    BranchSynchronizer.AddBranchDBLog(SyncLogSeverity.ERROR, String.Format(BranchDBLogMessage.SyncUserCredentialError, ex.Message));

                }
                catch (AuthenticationException ex)
                {
                    logWriter.Write("AuthenticationException: " + ex.Message, LogLevel.INTERNAL_ERROR);
                    retryCount++;
                    BranchSynchronizer.AddBranchDBLog(SyncLogSeverity.WARNING, BranchDBLogMessage.SyncServerBusy);

                }
                catch (IOException ex)
                {
                    logWriter.Write("IOException: " + ex.Message, LogLevel.INTERNAL_ERROR);
                    retryCount++;
                    BranchSynchronizer.AddBranchDBLog(SyncLogSeverity.WARNING, BranchDBLogMessage.SyncServerBusy);

                }
                catch (SocketException ex)
                {
                    logWriter.Write("SocketException: " + ex.Message, LogLevel.INTERNAL_ERROR);
                    retryCount++;
                    BranchSynchronizer.AddBranchDBLog(SyncLogSeverity.WARNING, BranchDBLogMessage.SyncNetworkError);

                }
                catch (SqlException ex)
                {
                    logWriter.Write("SqlException: " + ex.Message, LogLevel.INTERNAL_ERROR);
                    retryCount++;
                    if (ex.Number == 1205)  // deadlock
                    {
                        // The deadlock case is written as a warning that includes the retry
                        // interval instead of the raw SQL error.
                        BranchSynchronizer.AddBranchDBLog(SyncLogSeverity.WARNING, String.Format(BranchDBLogMessage.DBBusyError, BranchSynchronizer.centralConfig.Synchronize.RetryInterval));
                    }
                    else
                    {
                        BranchSynchronizer.AddBranchDBLog(SyncLogSeverity.ERROR, String.Format(BranchDBLogMessage.SyncError, ex.Message));
                    }
                }
                catch (Exception ex)
                {
                    logWriter.Write(String.Format("{0}: {1}", ex.GetType().ToString(), ex.Message), LogLevel.INTERNAL_ERROR);
                    retryCount++;
                    BranchSynchronizer.AddBranchDBLog(SyncLogSeverity.ERROR, String.Format(BranchDBLogMessage.SyncError, ex.Message));
                }
                finally
                {
                    // chnl is still null if the failure happened before a channel was created, and
                    // then there is nothing to unregister.
                    if (chnl != null)
                    {
                        logWriter.Write("UnregisterChannel() begin.", LogLevel.INTERNAL_DEBUG);
                        ChannelServices.UnregisterChannel(chnl);
                        chnl = null;
                        logWriter.Write("UnregisterChannel() end.", LogLevel.INTERNAL_DEBUG);
                    }
                }
            }

            // Reached only after branchDeleted ends the outer loop.
            if (branchDeleted)
            {
                Stop();
            }
        }
    }
}
