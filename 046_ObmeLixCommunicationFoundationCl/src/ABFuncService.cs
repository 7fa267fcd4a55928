/*
 * Exposes a WCF client proxy for the IABFuncService contract, where every contract method forwards
 * its arguments unchanged, in the same order, to the channel that ClientBase creates and returns
 * the channel's result. The class keeps no fields of its own: the binding and endpoint given to
 * the constructor decide where all calls go. Apart from testWebService and ConnectPellaRa, every
 * call takes a session string as its first argument and passes it on without checking it. The
 * CATLOGDB query calls work as a set: the UInt32 returned by the first call is what the next and
 * close calls take as their handle.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Client
{
    /// <summary>
    /// Deriving from ClientBase and also implementing the contract lets callers use this object
    /// directly as an IABFuncService, while ClientBase owns the channel's lifetime. After a
    /// communication failure the channel can become faulted, and later calls through the same
    /// instance then fail too.
    /// </summary>
    public class ABFuncService : ClientBase<IABFuncService>, IABFuncService
    {
        /// <summary>
        /// Nothing is sent here; ClientBase builds the channel from this binding and address only
        /// when Channel is first used.
        /// </summary>
        public ABFuncService(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        #region IABFuncService Members

        /// <summary>
        /// The Int32 result comes straight from the server; this proxy does not read or check it.
        /// </summary>
        public Int32 SubmitABJob(String strSessionNo, String strJobScript)
        {
            return Channel.SubmitABJob(strSessionNo, strJobScript);
        }

        /// <summary>
        /// This call takes no session string, so it can be made before any connection call.
        /// </summary>
        public String testWebService()
        {
            return Channel.testWebService();
        }

        /// <summary>
        /// The credentials and auth mode are passed to the channel as given, so how they are
        /// protected on the wire depends only on the binding.
        /// </summary>
        public String ConnectPellaRa(String strUser, String strPassword, ABFunc_AuthMode mode)
        {
            return Channel.ConnectPellaRa(strUser, strPassword, mode);
        }

        public ABFunc_ServerType GetServerType(String strSessionNo)
        {
            return Channel.GetServerType(strSessionNo);
        }

        public List<String> GetPellaraVersionInfo(String strSessionNo)
        {
            return Channel.GetPellaraVersionInfo(strSessionNo);
        }

        public Boolean IsPellaraBranch(String strSessionNo)
        {
            return Channel.IsPellaraBranch(strSessionNo);
        }

        public String GetManagedEdgeServer(String strSessionNo)
        {
            return Channel.GetManagedEdgeServer(strSessionNo);
        }

        /// <summary>
        /// The eight arguments are forwarded in the exact order of the contract method. Reordering
        /// them here would send, for example, the user name in the domain's place without any
        /// compile error, because five of them are strings.
        /// </summary>
        public String MarkPellaraManageStatus(String strSessionNo, String strEdgeServerId, String strEdgeServerUserName, String strEdgeServerPassword, String strEdgeServerDomain, String strEdgeServiceWsdl, Boolean bOverwrite, ABFunc_ManageStatus status)
        {
            return Channel.MarkPellaraManageStatus(strSessionNo, strEdgeServerId, strEdgeServerUserName, strEdgeServerPassword, strEdgeServerDomain, strEdgeServiceWsdl, bOverwrite, status);
        }

        public ABFunc_ManageStatus GetPellaraManageStatus(String strSessionNo, String strEdgeServerName)
        {
            return Channel.GetPellaraManageStatus(strSessionNo, strEdgeServerName);
        }

        public List<ABFunc_TapePropertyRec> GetTapeRecListForRestore(String strSessionNo)
        {
            return Channel.GetTapeRecListForRestore(strSessionNo);
        }

        public ABFunc_VersionDataExW GetTapeSessionInfoExW(String strSessionNo, ABFunc_TAPEDATAEX tapeDataEx)
        {
            return Channel.GetTapeSessionInfoExW(strSessionNo, tapeDataEx);
        }

        public ABFunc_TapeRecW GetTapeRecordW(String strSessionNo, String strTapeName, Int16 randomID, Int16 seqnum)
        {
            return Channel.GetTapeRecordW(strSessionNo, strTapeName, randomID, seqnum);
        }

        /// <summary>
        /// The two session-time bounds are Int32 here, while CATLOGDB_QueryFirstExW and
        /// MsgFindFileExW take UInt32 bounds. A caller that reuses values across these methods has
        /// to convert them.
        /// </summary>
        public List<ABFunc_TAPEDATAEX> GetSessionListEx2(String strSessionNo, ABFunc_TAPEDATAEX tapeDataEx, Int32 begin_sesstime, Int32 end_sesstime, Int32 lFlag)
        {
            return Channel.GetSessionListEx2(strSessionNo, tapeDataEx, begin_sesstime, end_sesstime, lFlag);
        }

        public ABFunc_SessionAndTapeRec GetSessionAndTapeRecBySesIDW(String strSessionNo, Int32 SessionID)
        {
            return Channel.GetSessionAndTapeRecBySesIDW(strSessionNo, SessionID);
        }

        public ABFunc_SessFlagEx GetSessFlagEx(String strSessionNo, Int32 sessid)
        {
            return Channel.GetSessFlagEx(strSessionNo, sessid);
        }

        public List<ABFunc_TAPEDATAEX> GetDataListEx(String strSessionNo, ABFunc_TAPEDATAEX tapeDataEx)
        {
            return Channel.GetDataListEx(strSessionNo, tapeDataEx);
        }

        /// <summary>
        /// This method and the next two have the same signature and return type, so choosing the
        /// wrong one still compiles.
        /// </summary>
        public ABFunc_StringAndFlag GetNameFromSessionW(String strSessionNo, Int32 SessionID, UInt32 ulID)
        {
            return Channel.GetNameFromSessionW(strSessionNo, SessionID, ulID);
        }

        public ABFunc_StringAndFlag GetStreamNameFromSessionW(String strSessionNo, Int32 SessionID, UInt32 ulID)
        {
            return Channel.GetStreamNameFromSessionW(strSessionNo, SessionID, ulID);
        }
        public ABFunc_StringAndFlag GetStringFromSessionW(String strSessionNo, Int32 SessionID, UInt32 ulID)
        {
            return Channel.GetStringFromSessionW(strSessionNo, SessionID, ulID);
        }
      
        public String GetGDBServer(String strSessionNo)
        {
            return Channel.GetGDBServer(strSessionNo);
        }

        /// <summary>
        /// The UInt32 returned here is the value that CATLOGDB_QueryNextExW and
        /// CATLOGDB_QueryCloseW take as their handle. The proxy does not keep it, so the caller
        /// must carry it between calls.
        /// </summary>
        public UInt32 CATLOGDB_QueryFirstExW(String strSessionNo, String sComputerName, String sDir, Boolean bCaseSensitive, Boolean bIncludeSubDir, UInt32 begin_sesstime, UInt32 end_sesstime, String pattern)
        {
            return Channel.CATLOGDB_QueryFirstExW(strSessionNo, sComputerName, sDir, bCaseSensitive, bIncludeSubDir, begin_sesstime, end_sesstime, pattern);
        }

        /// <summary>
        /// nRequest is forwarded as given; the proxy does not cap or check the size of the returned
        /// list.
        /// </summary>
        public List<ABFunc_DetailExtRecEXW> CATLOGDB_QueryNextExW(String strSessionNo, UInt32 handle, UInt32 nRequest)
        {
            return Channel.CATLOGDB_QueryNextExW(strSessionNo, handle, nRequest);
        }

        /// <summary>
        /// This call has no return value, so the caller gets no result back from the close. A
        /// failure can only show up as an exception from the channel.
        /// </summary>
        public void CATLOGDB_QueryCloseW(String strSessionNo, UInt32 handle)
        {
            Channel.CATLOGDB_QueryCloseW(strSessionNo, handle);
        }

        /// <summary>
        /// bFirst is passed through unchanged. The proxy holds no paging state, so any continuation
        /// between calls lives on the server side.
        /// </summary>
        public List<UInt32> SQLFindFileAddrListW(String strSessionNo, String sPattern, String sHost, Boolean bCaseSensitive, String DefStr, Boolean bFirst)
        {
            return Channel.SQLFindFileAddrListW(strSessionNo, sPattern, sHost, bCaseSensitive, DefStr, bFirst);
        }

        public List<ABFunc_DetailExtRecEXW> QueryFileListEXW(String strSessionNo, String sComputerName, String sDir, Boolean bCaseSensitive, Boolean bIncludeSubDir, UInt32 NameID, Boolean bFirst, UInt32 nRequest)
        {
            return Channel.QueryFileListEXW(strSessionNo, sComputerName, sDir, bCaseSensitive, bIncludeSubDir, NameID, bFirst, nRequest);
        }

        /// <summary>
        /// This is MsgFindFileW with two added UInt32 session-time bounds, forwarded in the same
        /// position order.
        /// </summary>
        public List<ABFunc_MsgRecW> MsgFindFileExW(String strSessionNo, Int32 ulFlags, String sHost, String sPath, String sPattern, UInt32 begin_sesstime, UInt32 end_sesstime, Boolean bFirst)
        {
            return Channel.MsgFindFileExW(strSessionNo, ulFlags, sHost, sPath, sPattern, begin_sesstime, end_sesstime, bFirst);
        }

        public List<ABFunc_MsgRecW> MsgFindFileW(String strSessionNo, Int32 ulFlags, String sHost, String sPath, String sPattern, Boolean bFirst)
        {
            return Channel.MsgFindFileW(strSessionNo,ulFlags, sHost, sPath, sPattern, bFirst);
        }

        /// <summary>
        /// Returns stored host credentials from the server as a list of strings; the same transport
        /// point applies as for MarkPellaraManageStatus.
        /// </summary>
        public List<String> GetUsernameAndPassword(String strSessionNo, String sUser, String sPwd, String sHost)
        {
            return Channel.GetUsernameAndPassword(strSessionNo, sUser, sPwd, sHost);
        }

        #endregion
    }
}
