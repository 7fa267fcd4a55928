/*
 * Declares the WCF contract of the backup engine's functions: tape and session records, catalog
 * queries, file and message searches, manage status and job submission. After sign-in each call
 * repeats the session string, and many results come back as ABFunc_ transfer objects or lists of
 * them.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Contract
{
    /// <summary>
    /// The backup engine's functions; ConnectPellaRa opens the session whose number every other
    /// operation takes.
    /// </summary>
    [ServiceContract]
    public interface IABFuncService
    {
        [OperationContract]
        Int32 SubmitABJob(String strSessionNo, String strJobScript);

        /// <summary>
        /// Takes no session argument, so it is the one call besides ConnectPellaRa that needs no
        /// session string.
        /// </summary>
        [OperationContract]
        String testWebService();

        [OperationContract]
        String ConnectPellaRa(String strUser, String strPassword, ABFunc_AuthMode mode);

        [OperationContract]
        ABFunc_ServerType GetServerType(String strSessionNo);

        /// <summary>
        /// List&lt;String&gt; results travel as plain collections of strings in the service
        /// metadata, so proxies generated from it may see String[] here and in the other
        /// list-returning calls.
        /// </summary>
        [OperationContract]
        List<String> GetPellaraVersionInfo(String strSessionNo);

        [OperationContract]
        Boolean IsPellaraBranch(String strSessionNo);

        [OperationContract]
        String GetManagedEdgeServer(String strSessionNo);

        /// <summary>
        /// Names the edge server by its id here, with its user name, password, domain and service
        /// WSDL, while GetPellaraManageStatus reads the status back by edge server name.
        /// </summary>
        [OperationContract]
        String MarkPellaraManageStatus(String strSessionNo, String strEdgeServerId, String strEdgeServerUserName, String strEdgeServerPassword, String strEdgeServerDomain, String strEdgeServiceWsdl, Boolean bOverwrite, ABFunc_ManageStatus status);

        [OperationContract]
        ABFunc_ManageStatus GetPellaraManageStatus(String strSessionNo, String strEdgeServerName);

        [OperationContract]
        List<ABFunc_TapePropertyRec> GetTapeRecListForRestore(String strSessionNo);

        [OperationContract]
        ABFunc_VersionDataExW GetTapeSessionInfoExW(String strSessionNo, ABFunc_TAPEDATAEX tapeDataEx);

        /// <summary>
        /// A tape record is picked by the tape name plus two Int16 values, randomID and seqnum.
        /// </summary>
        [OperationContract]
        ABFunc_TapeRecW GetTapeRecordW(String strSessionNo, String strTapeName, Int16 randomID, Int16 seqnum);

        /// <summary>
        /// The session time bounds here are Int32, while CATLOGDB_QueryFirstExW and MsgFindFileExW
        /// take them as UInt32.
        /// </summary>
        [OperationContract]
        List<ABFunc_TAPEDATAEX> GetSessionListEx2(String strSessionNo, ABFunc_TAPEDATAEX tapeDataEx, Int32 begin_sesstime, Int32 end_sesstime, Int32 lFlag);

        [OperationContract]
        ABFunc_SessionAndTapeRec GetSessionAndTapeRecBySesIDW(String strSessionNo, Int32 SessionID);

        [OperationContract]
        ABFunc_SessFlagEx GetSessFlagEx(String strSessionNo, Int32 sessid);

        [OperationContract]
        List<ABFunc_TAPEDATAEX> GetDataListEx(String strSessionNo, ABFunc_TAPEDATAEX tapeDataEx);

        [OperationContract]
        ABFunc_StringAndFlag GetNameFromSessionW(String strSessionNo, Int32 SessionID, UInt32 ulID);

        [OperationContract]
        ABFunc_StringAndFlag GetStreamNameFromSessionW(String strSessionNo, Int32 SessionID, UInt32 ulID);

        [OperationContract]
        ABFunc_StringAndFlag GetStringFromSessionW(String strSessionNo, Int32 SessionID, UInt32 ulID);

        [OperationContract]
        String GetGDBServer(String strSessionNo);

        /// <summary>
        /// Opens a catalog query and returns a UInt32. CATLOGDB_QueryNextExW and
        /// CATLOGDB_QueryCloseW each take a UInt32 handle, the next call also taking an nRequest
        /// count.
        /// </summary>
        [OperationContract]
        UInt32 CATLOGDB_QueryFirstExW(String strSessionNo, String sComputerName, String sDir, Boolean bCaseSensitive, Boolean bIncludeSubDir, UInt32 begin_sesstime, UInt32 end_sesstime, String pattern);

        [OperationContract]
        List<ABFunc_DetailExtRecEXW> CATLOGDB_QueryNextExW(String strSessionNo, UInt32 handle, UInt32 nRequest);

        [OperationContract]
        void CATLOGDB_QueryCloseW(String strSessionNo, UInt32 handle);

        /// <summary>
        /// This call and the three searches after it each take a Boolean bFirst alongside their
        /// search terms.
        /// </summary>
        [OperationContract]
        List<UInt32> SQLFindFileAddrListW(String strSessionNo, String sPattern, String sHost, Boolean bCaseSensitive, String DefStr, Boolean bFirst);

        [OperationContract]
        List<ABFunc_DetailExtRecEXW> QueryFileListEXW(String strSessionNo, String sComputerName, String sDir, Boolean bCaseSensitive, Boolean bIncludeSubDir, UInt32 NameID, Boolean bFirst, UInt32 nRequest);

        [OperationContract]
        List<ABFunc_MsgRecW> MsgFindFileExW(String strSessionNo, Int32 ulFlags, String sHost, String sPath, String sPattern, UInt32 begin_sesstime, UInt32 end_sesstime, Boolean bFirst);

        [OperationContract]
        List<ABFunc_MsgRecW> MsgFindFileW(String strSessionNo, Int32 ulFlags, String sHost, String sPath, String sPattern, Boolean bFirst);

        [OperationContract]
        List<String> GetUsernameAndPassword(String strSessionNo, String sUser, String sPwd, String sHost);
    }
}
