/*
 * WCF endpoint for branch and global-database sync. Each session-bound operation first checks the
 * session through SessionManager. On failure it passes ErrorSessionTimeOut to
 * ABFuncUtil.ReportError and, if that call returns, gives back its initial value: 0, null or
 * false. Otherwise it hands the work to a helper created for that call. Full and GDB dumps start a
 * SyncWorker thread and return at once. File listing, transfer and deletion go through
 * SyncDataBaseInCommon, SyncDataBaseInBCP and SyncFile, and the caller's time-zone offset is
 * exchanged for the server's.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple;
using ObmeLix.CommunicationFoundation.Trace;
using System.Threading;

namespace ObmeLix.CommunicationFoundation.Impl
{
    /// <summary>
    /// One instance per session with concurrent calls allowed; the class has no instance fields, so
    /// calls share only the static LocalUTCOffset.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SyncServiceImpl : ISyncService
    {
        /// <summary>
        /// Server offset, read once when the type is first used.
        /// </summary>
        static int LocalUTCOffset = TimeZoneUtil.GetUTCOffset();
        /// <summary>
        /// A full dump is SyncDatabase with edge host and branch 0; this is the only operation that
        /// also refreshes the session time.
        /// </summary>
        public Int32 FullDumpDataBase(String strSessionNo, ref int UTCOffset)
        {
            int retVal = 0, nErrCode = 0;
            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nErrCode = (int)Errors.ErrorSessionTimeOut;
            }
            if (nErrCode == 0)
            {
                SessionManager.UpdateSessionTime(strSessionNo);
                ASTrace.TraceInformation("FullDumpDataBase","SyncDataBase Created");
                retVal = SyncDatabase(0, 0, ref UTCOffset);
            }
            else
            {
                ABFuncUtil.ReportError(nErrCode);
            }
            return retVal;
        }
            
        public LinkedList<string> GetSyncFileList(String strSessionNo)
        {
            int nErrCode = 0;
            LinkedList<string> fileNameList = null;
            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nErrCode = (int)Errors.ErrorSessionTimeOut;
            }
            if (nErrCode == 0)
            {
                // Lists sync files from a default SyncConfiguration, without the edge host and
                // branch scoping that SyncFileList uses.
                SyncConfiguration cfg = new SyncConfiguration();
                SyncDataBaseInCommon syncDataBase = new SyncDataBaseInCommon(cfg);
                fileNameList = syncDataBase.GetSyncFileList();
            }
            else
            {
                ABFuncUtil.ReportError(nErrCode);
            }
            return fileNameList;
        }

        public byte[] TransferData(String strSessionNo, ref SyncFileType syncFileInfo)
        {
            int nErrCode = 0;
            byte[] bf = null;
            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nErrCode = (int)Errors.ErrorSessionTimeOut;
            }
            if (nErrCode == 0)
            {
                // The ref lets SyncFile pass changes to the file info back to the caller along
                // with the returned bytes.
                SyncFile syncer = new SyncFile();
                bf = syncer.SyncFileReadData(ref syncFileInfo);
            }
            else
            {
                ABFuncUtil.ReportError(nErrCode);
            }
            return bf;
        }
    
        public void SyncFileEnd(String strSessionNo, String fileName)
        {
            int nErrCode = 0;
            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nErrCode = (int)Errors.ErrorSessionTimeOut;
            }
            if (nErrCode == 0)
            {
                SyncFile syncer = new SyncFile();
                // The file name is passed to SyncFile as received.
                syncer.DeleteFile(fileName);
            }
            else
            {
                ABFuncUtil.ReportError(nErrCode);
            }
        }

        public byte[] IncrementalSyncDataTransfer(String strSessionNo, ref SyncTranInfo syncInfo)
        {
            int nErrCode = 0;
            byte[] bf = null;
            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nErrCode = (int)Errors.ErrorSessionTimeOut;
            }
            if (nErrCode == 0)
            {
                ASTrace.TraceInformation("SyncServiceImpl", "IncrementalSyncDataTransfer start");

                ISyncInc incSync = SyncDatabaseFactory.GetIncrementalTask(syncInfo);
                // The task is chosen from syncInfo; the offset passed is the caller's minus the
                // server's, so 480 from the caller against 0 here passes 480.
                bf = incSync.SyncTransaction(ref syncInfo, syncInfo.UTCOffset  - LocalUTCOffset);
            }
            else
            {
                ABFuncUtil.ReportError(nErrCode);
            }
            return bf;
        }

        public bool UnRegisterBranchServer(String strSessionNo, String branchServeName)
        {
            int nErrCode = 0;
            bool bRet = false;
            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nErrCode = (int)Errors.ErrorSessionTimeOut;
            }
            if (nErrCode == 0)
            {
                GlobalDatabaseOperator GDBOperator = new GlobalDatabaseOperator();
                bRet = GDBOperator.UnRegisterBranchFromGDB(branchServeName);
            }
            else
            {
                ABFuncUtil.ReportError(nErrCode);
            }
            return bRet;
        }

        public List<BranchSiteInfo> EnumBranchServer(String strSessionNo)
        {
            int nErrCode = 0;
            List<BranchSiteInfo> branchSiteInfoSet = null;
            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nErrCode = (int)Errors.ErrorSessionTimeOut;
            }
            if (nErrCode == 0)
            {
                GlobalDatabaseOperator GDBOperator = new GlobalDatabaseOperator();
                branchSiteInfoSet = GDBOperator.EnumBranchFromGDB();
            }
            else
            {
                ABFuncUtil.ReportError(nErrCode);
            }
            return branchSiteInfoSet;
        }

        public int SyncIncrementalEnd(String strSessionNo, SyncTranInfo syncInfo, long lastID)
        {
            int nErrCode = 0;
            int retVal = 0;
            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nErrCode = (int)Errors.ErrorSessionTimeOut;
            }
            if (nErrCode == 0)
            {
                ASTrace.TraceInformation("SyncServiceImpl", "SyncIncrementalEnd start{0}", lastID);

                ISyncInc incSync = SyncDatabaseFactory.GetIncrementalTask(syncInfo);
                // Removes event log entries up to or for lastID through the same task selection as
                // IncrementalSyncDataTransfer, returning the task's result.
                retVal = incSync.DeleteEventLogByTransactionID(lastID);
            }
            else
            {
                ABFuncUtil.ReportError(nErrCode);
            }
            return retVal;
        }

        /// <summary>
        /// Dump scoped to one edge host and branch; UTCOffset comes back as the server's offset.
        /// </summary>
        public int SyncGDBDatabase(String strSessionNo,int edgeHostid, int branchid,  ref int UTCOffset)
        {
            int nErrCode = 0;
            int retVal = 0;
            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nErrCode = (int)Errors.ErrorSessionTimeOut;
            }
            if (nErrCode == 0)
            {
                ASTrace.TraceInformation("SyncServiceImpl", "SyncIncrementalEnd start{0}-{1}", branchid, edgeHostid);

                retVal = SyncDatabase(edgeHostid, branchid, ref UTCOffset);
            }
            else
            {
                ABFuncUtil.ReportError(nErrCode);
            }
            return retVal;
        }


        public LinkedList<string> SyncFileList(String strSessionNo, int edgeHostid, int branchid)
        {
            int nErrCode = 0;
            LinkedList<string> fileNameList = null;
            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nErrCode = (int)Errors.ErrorSessionTimeOut;
            }
            if (nErrCode == 0)
            {
                SyncConfiguration cfg = new SyncConfiguration();
                // BCP-based listing scoped by edge host and branch.
                ISyncDatabase syncDataBase = new SyncDataBaseInBCP(cfg, edgeHostid, branchid);
                fileNameList = syncDataBase.GetSyncFileList();
            }
            else
            {
                ABFuncUtil.ReportError(nErrCode);
            }
            return fileNameList;
        }

        public string TransferDataWithBase64(String strSessionNo, ref SyncFileType syncFileInfo)
        {
            int nErrCode = 0;
            string bf = null;
            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nErrCode = (int)Errors.ErrorSessionTimeOut;
            }
            if (nErrCode == 0)
            {
                SyncFile syncer = new SyncFile();
                bf = syncer.SyncFileReadDataWithBase64(ref syncFileInfo);
            }
            else
            {
                ABFuncUtil.ReportError(nErrCode);
            }
            return bf;
        }


        /// <summary>
        /// Starts the dump on a new thread and returns 0 without waiting for it to finish.
        /// </summary>
        int SyncDatabase(int edgeHostid, int branchid, ref int UTCOffset)
        {
            SyncWorker syncWorker = new SyncWorker(edgeHostid, branchid,UTCOffset - LocalUTCOffset);

            // Overwritten after the worker is built, so the worker still gets the
            // caller-minus-server value: caller 60, server 0 gives the worker 60 and sends 0 back
            // in UTCOffset.
            UTCOffset = LocalUTCOffset;

            Thread workerThread = new Thread(syncWorker.DoWork);
            workerThread.Start();

            // Spins only until the worker thread reports alive; the dump continues after this
            // method returns.
            do
            {

            } while (workerThread.IsAlive == false);
            return 0;
        }


	    /// <summary>
	    /// Pass-through to ABFuncUtil.ConnectPellaRa, with no session check.
	    /// </summary>
	    public string ConnectPellaRa(string strUser, string strPassword, ABFunc_AuthMode mode)
        {
            return ABFuncUtil.ConnectPellaRa(strUser, strPassword, mode);
        }
     
    }



}
