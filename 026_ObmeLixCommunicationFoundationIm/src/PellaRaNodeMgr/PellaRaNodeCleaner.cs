/*
 * Removes the sync triggers and journal tables a PellaRa node set up, then deletes the protection
 * manager config file. The local server type, read through the ABTSI wrapper, picks the trigger
 * manager. A primary cleans one trigger set per branch listed in the global database; member and
 * standalone servers clean branch 0. getNodeManageStatus separately reads the central manager's
 * host, UUID and domain, and may query that host's web service. All members are static and share
 * one SyncConfiguration for the install path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceProcess;

using ObmeLix.CommunicationFoundation.Trace;
using ABFuncWrapperTypeLib;
using ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple;
using ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple.GDBSync;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.IO;

namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr
{
    internal class PellaRaNodeCleaner
    {
        private static string componentName = "PellaRaNodeMgr";
        /// <summary>
        /// Starts with a backslash and is appended directly to config.InstallPath, so the install
        /// path must have no trailing separator; an install path &lt;dir&gt; gives
        /// &lt;dir&gt;\CONFIG\ProtectionManagerConfig.xml.
        /// </summary>
        static private string configFileName = @"\CONFIG\ProtectionManagerConfig.xml";

        static private SyncConfiguration config = new SyncConfiguration();

        /// <summary>
        /// Unregister PellaRa Node from PellaRa Node Manager - remove triggers
        /// return:     TRUE - unregister successful
        ///             FALSE - unregister failed
        /// </summary>
        public static bool UnregPellaRa()
        {
            uint serverType = 0;
            object resultInfo = null;
            ABFunc_ServerType type = ABFunc_ServerType.ED_SRV_PRIMARY;
            ASTrace.TraceInfoWithFrame(TraceLevel.Info, componentName, "Call Unreg function");

            //Get Server Type of local
            ABFuncWrapperTypeLib.ABTSIWrapperClass wrapper = new ABFuncWrapperTypeLib.ABTSIWrapperClass();
            IABTSIWrapper wrapperIF = wrapper;
            // resultInfo is not inspected here, so the server type depends only on the number
            // written to serverType.
            wrapperIF.GetServerType(ref serverType, ref resultInfo);
            type = (ABFunc_ServerType)serverType;

            ISyncTriggerMgr cleaner = null;
            // Member and standalone servers clean the asdb database and a primary cleans
            // asdb_central; any other type leaves cleaner null, which returns false.
            switch (type)
            {
                case ABFunc_ServerType.ED_SRV_MEMBER:
                case ABFunc_ServerType.ED_SRV_STANDALONE:
                    cleaner = new SyncTriggerMgrWithSqlScript("asdb");
                    break;
                case ABFunc_ServerType.ED_SRV_PRIMARY:
                    cleaner = new GDBSyncTriggerMgr("asdb_central");
                    break;
            }

            if (cleaner == null)
            {
                ASTrace.TraceError(componentName, "PellaRa Type is {0}, syncTrigger is null", type);
                return false;
            }

            // An empty branch list skips straight to the config file deletion and returns true.
            if (type == ABFunc_ServerType.ED_SRV_PRIMARY)
            {
                GlobalDatabaseOperator operation = new GlobalDatabaseOperator();
                List<BranchSiteInfo> result = operation.EnumBranchFromGDB();
                foreach (BranchSiteInfo branch in result)
                {
                    // Short-circuit: if deleting the trigger fails, the journal table is not
                    // dropped. The method returns at the first failing branch, leaving later
                    // branches and the config file untouched.
                    if (!cleaner.DeleteSyncTrigger(branch.id)
                        || !cleaner.DropJournalTable(branch.id))
                    {
                        ASTrace.TraceError(componentName, "Delete Trigger failed for branch {0}", branch.id);
                        return false;
                    }
                }
            }
            else if (!cleaner.DeleteSyncTrigger(0)
                || !cleaner.DropJournalTable(0))
            {
                // Non-primary servers keep one trigger set under branch id 0; a failure here also
                // returns before the config file is deleted.
                ASTrace.TraceError(componentName, "Delete Trigger failed for branch {0}", 0);
                return false;
            }

            //We don't want to auto restart sync service when installing on top of old version. So need to delete config file.
            DeleteConfigFile();

            return true;
        }

        /// <summary>
        /// Delete config file
        /// </summary>
        /// <returns>True: Delete successful</returns>
        static private bool DeleteConfigFile()
        {
            // Exceptions are only traced, and the method returns true in every case, so its result
            // never reports a failed deletion; a missing file is simply skipped.
            try
            {
                FileInfo m_SyncConfigFileInfo = new FileInfo(config.InstallPath + configFileName);
                if (m_SyncConfigFileInfo.Exists)
                {
                    m_SyncConfigFileInfo.Delete();
                }
            }
            catch (Exception ex)
            {
                ASTrace.TraceError(componentName, "Delete config file failed: {0}", ex.Message);
            }

            return true;
        }

        /// <summary>
        /// Determines if the ProtectionManagerConfig.xml exists.
        /// </summary>
        public static bool IsConfigFileExist()
        {
            try
            {
                FileInfo m_SyncConfigFileInfo = new FileInfo(config.InstallPath + configFileName);
                if (m_SyncConfigFileInfo.Exists)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                ASTrace.TraceError(componentName, "IsConfigFileExist : {0}", ex.Message);
            }

            return false;
        }

        /// <summary>
        /// get CentralManageMode
        /// </summary>
        static public bool getNodeManageStatus()
        {
            string uuid = "";
            string hostName = "";
            string domain = "";
            int iRet = 0;
            object resultInfo = null;
            ABFuncWrapperTypeLib.ABTSIWrapperClass wrapper = new ABFuncWrapperTypeLib.ABTSIWrapperClass();
            IABTSIWrapper wrapperIF = wrapper;
            wrapperIF.GetEdgeCentralManagerInfo2(ref uuid, ref domain, ref hostName, ref resultInfo);

            SetResultCode(ref resultInfo, ref iRet);
            // A nonzero code makes ReportError throw, so the checks below run only after a
            // successful call.
            if (iRet != 0)
            {
                ReportError(iRet);
            }

            // No host means not centrally managed, so false. A host with no UUID returns true
            // without contacting the host.
            if (IsEmptyOrNULL(hostName))
            {
                return false;
            }

            if (IsEmptyOrNULL(uuid))
            {
                return true;
            }

            EdgeClientDelegate.EdgeServiceImpl md_client = new EdgeClientDelegate.EdgeServiceImpl(hostName);
            // The cookie container keeps cookies set during validateUserByUUID and sends them with
            // checkPellaRaNodeManageStatus, so both calls must stay in this order on this one
            // client.
            md_client.CookieContainer = new System.Net.CookieContainer();
            md_client.validateUserByUUID(uuid);
            return md_client.checkPellaRaNodeManageStatus(domain);
        }

        private static void SetResultCode(ref object resultInfo, ref int iRet)
        {
            int iErrorCode = 0;
            // Precondition: resultInfo must implement IABResultInfo, since the as-cast gives null
            // otherwise.
            IABResultInfo wrapperInfo = resultInfo as IABResultInfo;

            wrapperInfo.GetErrorCode(ref iErrorCode);
            iRet = iErrorCode;
        }

        private static void ReportError(int errorCode)
        {
            // The error number becomes the fault code text, for example 5 gives code "5", with
            // reason "ServiceFault"; this method never returns normally.
            FaultCode code = new FaultCode(errorCode.ToString());
            throw new FaultException("ServiceFault", code);
        }

        private static bool IsEmptyOrNULL(string str)
        {
            if (str == null
                || str.CompareTo("") == 0)
            {
                return true;
            }

            return false;
        }
    }
}
