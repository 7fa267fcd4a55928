/*
 * Declares the WCF operations of the synchronisation service. ConnectPellaRa takes a user, a
 * password and an auth mode and returns a string, and every other operation takes strSessionNo as
 * its first argument. Where an operation has a ref parameter (the UTC offset, SyncFileType or
 * SyncTranInfo), WCF carries the service's changed value back to the caller along with the return
 * value.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Contract
{
    /// <summary>
    /// Branch-to-central synchronisation: full dumps, file transfer and incremental changes, in a
    /// session opened with ConnectPellaRa.
    /// </summary>
    [ServiceContract]
    public interface ISyncService
    {
        [OperationContract]
        Int32 FullDumpDataBase(String strSessionNo, ref int UTCOffset);

        [OperationContract]
        LinkedList<string> GetSyncFileList(String strSessionNo);

        [OperationContract]
        byte[] TransferData(String strSessionNo, ref SyncFileType syncFileInfo);

        [OperationContract]
        void SyncFileEnd(String strSessionNo, String fileName);

        [OperationContract]
        byte[] IncrementalSyncDataTransfer(String strSessionNo, ref SyncTranInfo syncInfo);

        [OperationContract]
        bool UnRegisterBranchServer(String strSessionNo, String branchServeName);

        [OperationContract]
        List<BranchSiteInfo> EnumBranchServer(String strSessionNo);

        [OperationContract]
        int SyncIncrementalEnd(String strSessionNo, SyncTranInfo syncInfo, long lastID);

        [OperationContract]
        int SyncGDBDatabase(String strSessionNo, int edgeHostid, int branchid, ref int UTCOffset);

        [OperationContract]
        LinkedList<string> SyncFileList(String strSessionNo, int edgeHostid, int branchid);

        /// <summary>
        /// Takes the same ref SyncFileType as TransferData but returns the data as a string instead
        /// of a byte array.
        /// </summary>
        [OperationContract]
        string TransferDataWithBase64(String strSessionNo, ref SyncFileType syncFileInfo);

        [OperationContract]
        string ConnectPellaRa(string strUser, string strPassword, ABFunc_AuthMode mode);
    }
}
