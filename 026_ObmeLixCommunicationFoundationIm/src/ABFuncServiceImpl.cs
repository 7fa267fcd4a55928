/*
 * Forwards each service operation to one call on a COM wrapper from ABFuncWrapperTypeLib and
 * converts the reply into transfer objects. Apart from testWebService and ConnectPellaRa, every
 * public method follows the same sequence. It validates and refreshes the caller's session through
 * SessionManager and creates a fresh wrapper. It folds the wrapper's ref result object into an int
 * code through ABFuncUtil.SetResultCode, maps exceptions to the internal-error code, and passes
 * any non-OK code to ABFuncUtil.ReportError. Private Fill helpers copy COM records field by field,
 * walking lists with HasNext and GetNext. The class holds no fields, so concurrent calls share no
 * instance state, and catalog query handles are carried by the client.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Trace;
using ABFuncWrapperTypeLib;

namespace ObmeLix.CommunicationFoundation.Impl
{
    /// <summary>
    /// abfunc service implement object
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ABFuncServiceImpl : IABFuncService
    {
        #region Public Function
        /// <summary>
        /// Conveys a submit job message to the wrapper
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <param name="strJobScript">job content which need to submit</param>
        /// <returns>the job id which submit to engine</returns>
        public int SubmitABJob(string strSessionNo, string strJobScript)
        {
            // nResultcode carries the outcome through the whole method. 0 means nothing has failed
            // yet, and each later stage runs only while it stays 0.
            int nResultcode = 0;

            // The session check comes first. A session number that IsSessionValid rejects is
            // recorded as the internal-error code rather than thrown, so the method still reaches
            // the shared reporting step at the end.
            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResultcode = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            // -1 is what the caller gets back when the job wrapper is never reached, either
            // because the session was rejected or because creating or calling the wrapper threw
            // before nJobID was written.
            int nJobID = -1;

            if (0 == nResultcode)
            {
                // The session's time is refreshed only after it has passed validation and before
                // the wrapper is called, so a call that later fails still counts as activity on
                // that session.
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    // This is the only method that uses ABJobWrapperClass; all the others go
                    // through ABTSIWrapperClass. A new wrapper is created for each call and held
                    // only in locals, so calls running at the same time under
                    // ConcurrencyMode.Multiple never share a wrapper instance.
                    ABJobWrapperClass abjobweapper = new ABJobWrapperClass();
                    // The job wrapper is called through its IABJobWrapper interface. Both
                    // references point to the same object.
                    IABJobWrapper jobwraper = abjobweapper;
                    // oResult starts null and is filled by the wrapper. It is then given to
                    // SetResultCode together with the running code, which is how the wrapper's own
                    // status becomes nResultcode.
                    object oResult = null;

                    // Invoke the method
                    jobwraper.SubmitJob(strJobScript, ref nJobID, ref oResult);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResultcode);
                }
                catch (Exception e)
                {
                    // Only the exception message is traced, tagged with the class and method name.
                    // The exception is not rethrown, so the failure continues through the rest of
                    // the method only as the internal-error code.
                    ASTrace.TraceError("ABFuncServiceImpl", "SubmitABJob exception {0}", e.Message);
                    nResultcode = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            // Any result other than ParameterOK ends in ReportError, whether it came from the
            // session check, from the wrapper status or from an exception. What the client
            // receives next depends on what ReportError does.
            if (nResultcode != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResultcode);
            }

            // nJobID is returned as the wrapper left it, provided ReportError returns normally. It
            // is returned even when a failure code was reported.
            return nJobID;
        }

        /// <summary>
        /// Test whether the service's work  correct
        /// </summary>
        /// <returns>if cant's response will throw exception</returns>
        public string testWebService()
        {
            // A fixed reply with no session check and no wrapper call. A successful answer
            // therefore shows only that the service host is answering requests.
            return "OK";
        }
        #endregion

        #region abfuncwrapper service impl
        /// <summary>
        /// Service function implement  calls  connect PellaRa 
        /// </summary>
        /// <param name="strUser">username</param>
        /// <param name="strPassword">password</param>
        /// <param name="mode">authenticate way</param>
        /// <returns>sessionid</returns>
        public string ConnectPellaRa(string strUser, string strPassword, ABFunc_AuthMode mode)
        {
            // Every other public method except testWebService checks a session first. This one
            // passes the credentials and the authentication mode straight to
            // ABFuncUtil.ConnectPellaRa and returns that string unchanged.
            return ABFuncUtil.ConnectPellaRa(strUser, strPassword, mode);
        }

        /// <summary>
        /// Service function implement calls get pellara type
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <returns>type of pellara</returns>
        public ABFunc_ServerType GetServerType(string strSessionNo)
        {
            // nResult tracks the outcome. Only three things change it: the session check,
            // SetResultCode after the wrapper call, and the catch block.
            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            // default(ABFunc_ServerType) is the enum value 0. It is returned when the session is
            // rejected or when the wrapper throws before the cast below runs.
            ABFunc_ServerType type = default(ABFunc_ServerType);

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    // Like every TSI-based method below, this creates its own ABTSIWrapperClass
                    // and uses it only through the IABTSIWrapper interface for this one call.
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    object oResult = null;
                    // The wrapper reports the server type as a UInt32, so a local of that type
                    // receives it before it is converted to the enum.
                    UInt32 value = 0;

                    // Invoke the method
                    tsiWrapper.GetServerType(ref value, ref oResult);
                    // The cast runs before SetResultCode, so type holds the wrapper's number even
                    // when the status turns out to be a failure. C# also accepts numbers that have
                    // no named enum member: a wrapper value of 7 comes back as
                    // (ABFunc_ServerType)7 unchanged.
                    type = (ABFunc_ServerType)value;

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "GetServerType exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            // The same variable is returned on every path. It holds the default when the wrapper
            // was not reached and the cast value otherwise.
            return type;
        }

        /// <summary>
        /// Mark the managed status between master and slave
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <param name="strEdgeServerId">computer name/vm guid</param>
        /// <param name="strEdgeServerUserName">username</param>
        /// <param name="strEdgeServerPassword">password</param>
        /// <param name="strEdgeServerDomain">domain name</param>
        /// <param name="strEdgeServiceWsdl">wsdl address</param>
        /// <param name="bOverwrite">overwrite manage or not</param>
        /// <param name="status">manage status enum</param>
        /// <returns>errormesseag if failed</returns>
        public string MarkPellaraManageStatus(string strSessionNo, string strEdgeServerId, string strEdgeServerUserName, string strEdgeServerPassword, string strEdgeServerDomain, string strEdgeServiceWsdl, bool bOverwrite, ABFunc_ManageStatus status)
        {
            // Besides the result code, this method returns the wrapper's error message. Both start
            // at neutral values: ParameterOK and an empty string.
            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;
            // Stays empty when the session is rejected, when the wrapper throws, or when the
            // wrapper writes nothing. An empty return therefore does not by itself show which of
            // these happened.
            string strErrormsg = "";

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    // All the edge-server details, the overwrite flag and the status are passed
                    // straight through to the wrapper. The service itself does not check any of
                    // them.
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    // In the call below, status crosses to COM as its underlying number through
                    // (uint)status. strErrormsg is passed by ref so the wrapper can replace the
                    // empty string with its own message.
                    object oResult = null;

                    // Invoke the method
                    tsiWrapper.MarkPellaraManageStatus(strEdgeServerId, strEdgeServerUserName, strEdgeServerPassword, strEdgeServerDomain, strEdgeServiceWsdl, bOverwrite, (uint)status, ref strErrormsg, ref oResult);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "MarkPellaraManageStatus exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            // Only the message text is returned. The numeric result code is used only to decide
            // whether ReportError is called.
            return strErrormsg;
        }

        /// <summary>
        /// Get the manage status about slavename
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <param name="strEdgeServerName">edge server name</param>
        /// <returns>the manage status</returns>
        public ABFunc_ManageStatus GetPellaraManageStatus(string strSessionNo, string strEdgeServerName)
        {
            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            // ABFMSNone is the answer when the session is rejected or when the wrapper throws
            // before the cast below runs.
            ABFunc_ManageStatus manageStatus = ABFunc_ManageStatus.ABFMSNone;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    object oResult = null;
                    // The edge server's status arrives as a UInt32 in this local and is converted
                    // afterwards.
                    UInt32 value = 0;

                    // Invoke the method
                    tsiWrapper.GetPellaraManageStatus(strEdgeServerName, ref value, ref oResult);
                    // As in GetServerType, the cast runs before the status check, so a failed call
                    // still returns whatever number the wrapper wrote. If the wrapper leaves value
                    // at 0, the result is (ABFunc_ManageStatus)0.
                    manageStatus = (ABFunc_ManageStatus)value;

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "GetPellaraManageStatus exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            // The status is returned after any ReportError call, on every path that gets that far.
            return manageStatus;
        }

        /// <summary>
        /// Get ahpellara version info
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <returns>list contains major version,minor version and build version</returns>
        public List<string> GetPellaraVersionInfo(string strSessionNo)
        {
            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;
            // The list is created before any check, so the caller always receives a list object.
            // It is empty when the wrapper is not reached.
            List<string> list = new List<string>();

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    object oResult = null;
                    // One wrapper call fills three separate UInt32 outputs. All three start at 0,
                    // which is what is converted if the wrapper leaves one untouched.
                    UInt32 majorversion = 0, minorversion = 0, buildnumber = 0;

                    // Invoke the method
                    tsiWrapper.GetPellaraVersionInfo(ref majorversion, ref minorversion, ref buildnumber, ref oResult);
                    // Each number becomes its decimal string in the fixed order major, minor,
                    // build. For example, 12, 0 and 4567 give ["12", "0", "4567"]. The adds run
                    // before SetResultCode, so a failing status still yields three entries.
                    list.Add(majorversion.ToString());
                    list.Add(minorversion.ToString());
                    list.Add(buildnumber.ToString());

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "GetPellaraVersionInfo exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            // Callers can rely on position: index 0 is major, 1 is minor and 2 is build whenever
            // the list is not empty.
            return list;
        }

        /// <summary>
        /// check local pellara is branch or not
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <returns>true for yes</returns>
        public bool IsPellaraBranch(string strSessionNo)
        {
            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            // false is the answer whenever the wrapper is not reached. The wrapper writes
            // bIsBranch directly by ref, with no conversion step in between.
            bool bIsBranch = false;

            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    object oResult = null;

                    // Invoke the method
                    tsiWrapper.IsPellaraBranch(ref bIsBranch, ref oResult);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "IsPellaraBranch exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            // The flag is returned as the wrapper left it, even if SetResultCode produced a
            // failure code.
            return bIsBranch;
        }

        /// <summary>
        /// Get master managed
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <returns>edge server name if exsist</returns>
        public string GetManagedEdgeServer(string strSessionNo)
        {
            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;
            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            // An empty string, not null, is returned when the session is rejected or the call
            // throws. The wrapper writes the name straight into this variable by ref.
            string strServerName = "";

            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    object oResult = null;

                    // Invoke the method
                    tsiWrapper.GetManagedEdgeServer(ref strServerName, ref oResult);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "GetManagedEdgeServer exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            // A failing status does not clear the name; whatever the wrapper wrote is still
            // returned.
            return strServerName;
        }

        /// <summary>
        /// Get tape recoeds list for restore view
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <returns>tape records</returns>
        public List<ABFunc_TapePropertyRec> GetTapeRecListForRestore(string strSessionNo)
        {
            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            // The target list is passed into the fill helper, which appends to it. On any early
            // failure the caller receives this list empty.
            List<ABFunc_TapePropertyRec> abTapeProplst = new List<ABFunc_TapePropertyRec>();
            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    object oResult = null;
                    // The wrapper hands back an untyped object. FillResABFunc_TapePropertyRecList
                    // expects it to implement IABTapePropertyList and adds nothing otherwise.
                    object taperecorditems = null;

                    // Invoke the method
                    tsiWrapper.GetTapeRecListForRestore(ref taperecorditems, ref oResult);

                    // Conversion happens before SetResultCode, so records are returned even when
                    // the status reports a failure. An exception thrown partway through leaves the
                    // records added so far in the list that is returned.
                    FillResABFunc_TapePropertyRecList(abTapeProplst, taperecorditems);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "GetTapeRecListForRestore exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            // The list may be empty, partial or complete, and only the code passed to ReportError
            // distinguishes these cases.
            return abTapeProplst;
        }

        /// <summary>
        /// get tape session informations
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <param name="tapeDataEx">tape informations</param>
        /// <returns>TAPEDATAEX fill with parameters' value</returns>
        public ABFunc_VersionDataExW GetTapeSessionInfoExW(string strSessionNo, ABFunc_TAPEDATAEX tapeDataEx)
        {

            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            // Returned as a fresh, unfilled object unless the wrapper call succeeds.
            ABFunc_VersionDataExW TapeSessionInfoExW = new ABFunc_VersionDataExW();
            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    // The client's ABFunc_TAPEDATAEX cannot be passed to COM as it is, so its
                    // fields are first copied into a wrapper-side ABTAPEDATAEXClass. A null
                    // tapeDataEx throws during that copy and ends as the internal-error code.
                    ABTAPEDATAEXClass abTapeDataEx = new ABTAPEDATAEXClass();
                    FillParmABTAPEDATAEXClass(tapeDataEx, abTapeDataEx);

                    object oResult = null;
                    // Receives an object that FillResABFunc_VersionDataExW casts to
                    // IABVersionDataExW.
                    object VersionDataExW = null;

                    // Invoke the method

                    tsiWrapper.GetTapeSessionInfoExW(abTapeDataEx, ref VersionDataExW, ref oResult);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);

                    // Unlike the list methods, this one converts the reply only after
                    // SetResultCode reports success. A failing status therefore returns the empty
                    // object instead of partial data.
                    if (0 == nResult)
                    {
                        FillResABFunc_VersionDataExW(TapeSessionInfoExW, VersionDataExW);
                    }
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "GetTapeSessionInfoExW exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            // When conversion throws partway through, the object returned keeps the fields copied
            // before the exception.
            return TapeSessionInfoExW;
        }

        /// <summary>
        /// On the function calls get tape informations
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <param name="strTapeName">target tape which informations query</param>
        /// <param name="randomID">tape random id</param>
        /// <param name="seqnum">tape sequence number</param>
        /// <returns>tape informations</returns>
        public ABFunc_TapeRecW GetTapeRecordW(string strSessionNo, string strTapeName, Int16 randomID, Int16 seqnum)
        {

            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            // Stays in its constructed state unless the wrapper call succeeds and conversion
            // completes.
            ABFunc_TapeRecW TapeRecW = new ABFunc_TapeRecW();
            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;

                    object oResult = null;
                    // TapeRec receives an object that FillResABFunc_TapeRecW casts to IABTapeRecW.
                    object TapeRec = null;

                    // Invoke the method
                    tsiWrapper.GetTapeRecordW(strTapeName, randomID, seqnum, ref TapeRec, ref oResult);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);

                    // The record is copied only on success, the same order GetTapeSessionInfoExW
                    // uses. Random id and sequence number go to the wrapper unchanged as Int16
                    // values.
                    if (0 == nResult)
                    {
                        FillResABFunc_TapeRecW(TapeRecW, TapeRec);
                    }
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "GetTapeRecordW exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            // Default-valued fields in the reply mean the record was never copied, or was copied
            // only partly before an exception.
            return TapeRecW;
        }

        /// <summary>
        /// Fill in parameter ABTAPEDATAEXClass instance
        /// </summary>
        /// <param name="tapeDataEx">the data needed to convert</param>
        /// <param name="tpDataExIn">convert destination</param>
        private void FillParmABTAPEDATAEXClass(ABFunc_TAPEDATAEX tapeDataEx, ABTAPEDATAEXClass tpDataExIn)
        {
            // Copies all fourteen ABFunc_TAPEDATAEX fields through the wrapper's setters, one
            // setter per field, with no range checks. GetTapeSessionInfoExW, GetSessionListEx2 and
            // GetDataListEx use it to turn the client's query record into wrapper input.
            // FillResABFunc_TAPEDATAEXList reads the same fields back in the other direction.
            tpDataExIn.SetDataType(tapeDataEx.DataType);
            tpDataExIn.SetSesType(tapeDataEx.SesType);
            tpDataExIn.SetSesStatus(tapeDataEx.SesStatus);
            tpDataExIn.SetSessionID(tapeDataEx.SessionID);
            tpDataExIn.SetPathID(tapeDataEx.PathID);
            tpDataExIn.SetLongNameID(tapeDataEx.LongNameID);
            tpDataExIn.SetShortNameID(tapeDataEx.ShortNameID);
            tpDataExIn.SetFileDate(tapeDataEx.FileDate);
            tpDataExIn.SetFileSizeHigh(tapeDataEx.FileSizeHigh);
            tpDataExIn.SetFileSize(tapeDataEx.FileSize);
            tpDataExIn.SetQFAChunkNum(tapeDataEx.QFAChunkNum);
            tpDataExIn.SetQFAChunkOffset(tapeDataEx.QFAChunkOffset);
            tpDataExIn.SetrecordPos(tapeDataEx.recordPos);
            tpDataExIn.SettapedataFlag(tapeDataEx.tapedataFlag);
        }

        /// <summary>
        /// Fill in parameter ABFunc_TAPEDATAEX List
        /// </summary>
        /// <param name="result">query result list</param>
        /// <param name="objTapeDataExlst">the result container instance returned</param>
        private void FillResABFunc_TAPEDATAEXList(List<ABFunc_TAPEDATAEX> result, object objTapeDataExlst)
        {
            // The as cast yields null for any object that is not an IABTAPEDATAEXList, including a
            // null reply. In that case nothing is added and result keeps whatever it already held.
            IABTAPEDATAEXList tpExList = objTapeDataExlst as IABTAPEDATAEXList;
            if (null != tpExList)
            {
                bool ret = false;
                // The iteration protocol asks HasNext once before the loop and again after each
                // record, and calls GetNext only after a true answer. An empty list adds nothing.
                tpExList.HasNext(ref ret);
                object oTpEx = null;
                // These locals are shared across fields and records: dataType serves both DataType
                // and SesType, and sessionID serves every UInt32 field. Each getter writes before
                // the value is read, but a getter that left its ref argument alone would pass on
                // the previous field's value.
                byte dataType = 0;
                UInt16 sestatus = 0;
                UInt32 sessionID = 0;
                while (ret)
                {
                    // A new transfer object is created for each record, so the entries in result
                    // never alias one another.
                    ABFunc_TAPEDATAEX tpEx = new ABFunc_TAPEDATAEX();
                    tpExList.GetNext(ref oTpEx);
                    // rec is used without a null test. If GetNext returns another kind of object,
                    // the next call throws. The calling method's catch turns that into the
                    // internal-error code, and the records already added stay in result.
                    IABTAPEDATAEX rec = oTpEx as IABTAPEDATAEX;

                    rec.GetDataType(ref dataType);
                    tpEx.DataType = dataType;

                    rec.GetSesType(ref dataType);
                    tpEx.SesType = dataType;

                    rec.GetSesStatus(ref sestatus);
                    tpEx.SesStatus = sestatus;

                    rec.GetSessionID(ref sessionID);
                    tpEx.SessionID = sessionID;

                    rec.GetPathID(ref sessionID);
                    tpEx.PathID = sessionID;

                    rec.GetLongNameID(ref sessionID);
                    tpEx.LongNameID = sessionID;

                    rec.GetShortNameID(ref sessionID);
                    tpEx.ShortNameID = sessionID;

                    rec.GetFileDate(ref sessionID);
                    tpEx.FileDate = sessionID;

                    rec.GetFileSizeHigh(ref sessionID);
                    tpEx.FileSizeHigh = sessionID;

                    rec.GetFileSize(ref sessionID);
                    tpEx.FileSize = sessionID;

                    rec.GetQFAChunkNum(ref sessionID);
                    tpEx.QFAChunkNum = sessionID;

                    rec.GetQFAChunkOffset(ref sessionID);
                    tpEx.QFAChunkOffset = sessionID;

                    rec.GetrecordPos(ref sessionID);
                    tpEx.recordPos = sessionID;

                    rec.GettapedataFlag(ref sessionID);
                    tpEx.tapedataFlag = sessionID;

                    // HasNext is asked only after the record is stored, so the last record is
                    // added before the loop sees false.
                    result.Add(tpEx);
                    tpExList.HasNext(ref ret);
                }
            }
        }

        /// <summary>
        /// Fill in parameter ABFunc_TapePropertyRec List
        /// </summary>
        /// <param name="result">query result list</param>
        /// <param name="tapeProplst">the result container instance returned</param>
        private void FillResABFunc_TapePropertyRecList(List<ABFunc_TapePropertyRec> result, object tapeProplst)
        {
            // Used only by GetTapeRecListForRestore. A reply that is not an IABTapePropertyList
            // adds nothing.
            IABTapePropertyList abTapePropLst = tapeProplst as IABTapePropertyList;
            if (null != abTapePropLst)
            {
                bool ret = false;
                abTapePropLst.HasNext(ref ret);
                object oTapeProp = null;
                // dataValue is reused for all five int properties of the outer record, each
                // overwritten by its getter before it is assigned.
                int dataValue = 0;
                while (ret)
                {
                    ABFunc_TapePropertyRec tapeProp = new ABFunc_TapePropertyRec();
                    abTapePropLst.GetNext(ref oTapeProp);
                    IABTapePropertyRec prop = oTapeProp as IABTapePropertyRec;
                    prop.GetCurkbwritten(ref dataValue);
                    tapeProp.curkbwritten = dataValue;
                    prop.GetLastformat(ref dataValue);
                    tapeProp.lastformat = dataValue;
                    prop.GetLastread(ref dataValue);
                    tapeProp.lastread = dataValue;
                    prop.GetLastwrite(ref dataValue);
                    tapeProp.lastwrite = dataValue;
                    prop.GetTapeflag_ext(ref dataValue);
                    tapeProp.tapeflag_ext = dataValue;
                    Int16 tapetype = 0;
                    prop.GetTapeType(ref tapetype);
                    tapeProp.tapetype = tapetype;
                    // reserved is later reused to fetch the nested record's SerialNum. It carries
                    // the outer reserved string until GetSerialNum overwrites it.
                    string reserved = null;
                    prop.Getreserved(ref reserved);
                    tapeProp.reserved = reserved;
                    object oTapeData = null;
                    // Each property record holds a nested tape-data object. It is copied into a
                    // new ABFunc_TapeDataEx2W that has the same fourteen fields as
                    // ABFunc_TAPEDATAEX plus SerialNum.
                    prop.GetTapeData(ref oTapeData);
                    IABTAPEDATAEX2W tapeData = oTapeData as IABTAPEDATAEX2W;
                    // tapeData is assigned before its getters run. If the nested reply is not an
                    // IABTAPEDATAEX2W, the first getter throws, and the current record is never
                    // added to result.
                    tapeProp.tapeData = new ABFunc_TapeDataEx2W();
                    byte dataByte = 0;
                    tapeData.GetDataType(ref dataByte);
                    tapeProp.tapeData.DataType = dataByte;
                    // dataV carries every UInt32 field of the nested record in turn. dataByte and
                    // dataUShort cover the byte and UInt16 fields.
                    UInt32 dataV = 0;
                    tapeData.GetFileDate(ref dataV);
                    tapeProp.tapeData.FileDate = dataV;
                    tapeData.GetFileSize(ref dataV);
                    tapeProp.tapeData.FileSize = dataV;
                    tapeData.GetFileSizeHigh(ref dataV);
                    tapeProp.tapeData.FileSizeHigh = dataV;
                    tapeData.GetLongNameID(ref dataV);
                    tapeProp.tapeData.LongNameID = dataV;
                    tapeData.GetPathID(ref dataV);
                    tapeProp.tapeData.PathID = dataV;
                    tapeData.GetQFAChunkNum(ref dataV);
                    tapeProp.tapeData.QFAChunkNum = dataV;
                    tapeData.GetQFAChunkOffset(ref dataV);
                    tapeProp.tapeData.QFAChunkOffset = dataV;
                    tapeData.GetrecordPos(ref dataV);
                    tapeProp.tapeData.recordPos = dataV;
                    tapeData.GetSerialNum(ref reserved);
                    tapeProp.tapeData.SerialNum = reserved;
                    tapeData.GetSessionID(ref dataV);
                    tapeProp.tapeData.SessionID = dataV;
                    UInt16 dataUShort = 0;
                    tapeData.GetSesStatus(ref dataUShort);
                    tapeProp.tapeData.SesStatus = dataUShort;
                    tapeData.GetSesType(ref dataByte);
                    tapeProp.tapeData.SesType = dataByte;
                    tapeData.GetShortNameID(ref dataV);
                    tapeProp.tapeData.ShortNameID = dataV;
                    tapeData.GettapedataFlag(ref dataV);
                    tapeProp.tapeData.tapedataFlag = dataV;
                    // The property record is added only after its nested tape data is fully
                    // copied.
                    result.Add(tapeProp);
                    abTapePropLst.HasNext(ref ret);
                }
            }
        }

        /// <summary>
        /// Fill in parameter ABFunc_TapeRecW instance
        /// </summary>
        /// <param name="tapeRecW">result instance returned</param>
        /// <param name="objTapeRecW">convert result instance</param>
        private void FillResABFunc_TapeRecW(ABFunc_TapeRecW tapeRecW, object objTapeRecW)
        {
            // There is no null test after the cast. Callers reach this only after a successful
            // status and inside their try blocks, so a reply of another type ends as the
            // internal-error code, with tapeRecW left as filled so far.
            IABTapeRecW tpRecW = objTapeRecW as IABTapeRecW;
            // Three scratch locals cover every getter: value for strings, dataValue for ints, and
            // dataShort for Int16 fields.
            string value = null;
            int dataValue = 0;
            Int16 dataShort = 0;

            tpRecW.Getid(ref dataValue);
            tapeRecW.id = dataValue;

            tpRecW.GetTapeName(ref value);
            tapeRecW.tapename = value;

            tpRecW.GetRandomID(ref dataShort);
            tapeRecW.randomid = dataShort;

            tpRecW.GetSeqNum(ref dataShort);
            tapeRecW.seqnum = dataShort;

            tpRecW.GetTapeType(ref dataShort);
            tapeRecW.tapetype = dataShort;

            tpRecW.Getformatcode(ref dataShort);
            tapeRecW.formatcode = dataShort;

            tpRecW.Getmediacode(ref dataShort);
            tapeRecW.mediacode = dataShort;

            tpRecW.Getdensitycode(ref dataShort);
            tapeRecW.densitycode = dataShort;

            // firstformat, lastformat and expiredate arrive as ints and are passed on unchanged.
            // No date conversion happens in the service.
            tpRecW.Getfirstformat(ref dataValue);
            tapeRecW.firstformat = dataValue;

            tpRecW.GetLastformat(ref dataValue);
            tapeRecW.lastformat = dataValue;

            tpRecW.Getexpiredate(ref dataValue);
            tapeRecW.expiredate = dataValue;

            tpRecW.Getdestroyed(ref dataValue);
            tapeRecW.destroyed = dataValue;

            // The RAID tape counts are Int16, like the type, format, media and density codes
            // above.
            tpRecW.Getttlraidtapes(ref dataShort);
            tapeRecW.ttlraidtapes = dataShort;

            tpRecW.Getcurraidtapes(ref dataShort);
            tapeRecW.curraidtapes = dataShort;

            tpRecW.Getblocksize(ref dataValue);
            tapeRecW.blocksize = dataValue;

            tpRecW.Getoverwritepass(ref dataValue);
            tapeRecW.overwritepass = dataValue;

            tpRecW.Getudepass(ref dataValue);
            tapeRecW.udepass = dataValue;

            // The cur* counters here and the ttl* counters below are copied as separate fields.
            // Nothing here derives one set from the other.
            tpRecW.Getcurmediaerr(ref dataValue);
            tapeRecW.curmediaerr = dataValue;

            tpRecW.Getcurswerr(ref dataValue);
            tapeRecW.curswerr = dataValue;

            tpRecW.Getcursrerr(ref dataValue);
            tapeRecW.cursrerr = dataValue;

            tpRecW.Getcurusagetime(ref dataValue);
            tapeRecW.curusagetime = dataValue;

            tpRecW.GetCurkbwritten(ref dataValue);
            tapeRecW.curkbwritten = dataValue;

            tpRecW.Getttlwritepass(ref dataValue);
            tapeRecW.ttlwritepass = dataValue;

            tpRecW.Getttlreadpass(ref dataValue);
            tapeRecW.ttlreadpass = dataValue;

            tpRecW.Getttlmediaerr(ref dataValue);
            tapeRecW.ttlmediaerr = dataValue;

            tpRecW.Getttlswerr(ref dataValue);
            tapeRecW.ttlswerr = dataValue;

            tpRecW.Getttlsrerr(ref dataValue);
            tapeRecW.ttlsrerr = dataValue;

            tpRecW.Getttlusagetime(ref dataValue);
            tapeRecW.ttlusagetime = dataValue;

            tpRecW.Getttlkbwritten(ref dataValue);
            tapeRecW.ttlkbwritten = dataValue;

            // poolname and serialnum reuse value, which still holds tapename until these getters
            // overwrite it.
            tpRecW.Getpoolname(ref value);
            tapeRecW.poolname = value;

            tpRecW.GetSerialNum(ref value);
            tapeRecW.serialnum = value;

            // tapestatus, poolsetstatus and backuptype are Int16 codes, copied without
            // interpretation.
            tpRecW.Gettapestatus(ref dataShort);
            tapeRecW.tapestatus = dataShort;

            tpRecW.Getpoolsetstatus(ref dataShort);
            tapeRecW.poolsetstatus = dataShort;

            tpRecW.Getbackuptype(ref dataShort);
            tapeRecW.backuptype = dataShort;

            tpRecW.GetLastwrite(ref dataValue);
            tapeRecW.lastwrite = dataValue;

            tpRecW.GetLastread(ref dataValue);
            tapeRecW.lastread = dataValue;

            // The location fields follow the same pattern: an Int16 status plus int date and id.
            tpRecW.Getlocatstatus(ref dataShort);
            tapeRecW.locatstatus = dataShort;

            tpRecW.Getlocatsentdate(ref dataValue);
            tapeRecW.locatsentdate = dataValue;

            tpRecW.Getlocatid(ref dataValue);
            tapeRecW.locatid = dataValue;

            tpRecW.GetMBOsavesetno(ref dataValue);
            tapeRecW.MBOsavesetno = dataValue;

            tpRecW.Gettapeflag(ref dataValue);
            tapeRecW.tapeflag = dataValue;
        }

        /// <summary>
        /// Fill in parameter ABFunc_VersionDataExW instance
        /// </summary>
        /// <param name="verDataExW">result instance get from function call returned</param>
        /// <param name="objVerDataExW">convert result instance</param>
        private void FillResABFunc_VersionDataExW(ABFunc_VersionDataExW verDataExW, object objVerDataExW)
        {
            // Used only by GetTapeSessionInfoExW after a successful status. It casts the reply
            // once, without a null test, as FillResABFunc_TapeRecW does.
            IABVersionDataExW verDataExWin = objVerDataExW as IABVersionDataExW;
            // One scratch local per wire type: string, UInt16, UInt32, byte and int. Each getter
            // overwrites its local before the value is read.
            string value = null;
            UInt16 dataShort = 0;
            UInt32 dataInt = 0;
            byte dataByte = 0;
            int dataValue = 0;

            verDataExWin.GetTapeName(ref value);
            verDataExW.TapeName = value;

            verDataExWin.GetRandomID(ref dataShort);
            verDataExW.RandomID = dataShort;

            verDataExWin.GetSeqNum(ref dataShort);
            verDataExW.SeqNum = dataShort;

            verDataExWin.GetLocation(ref value);
            verDataExW.Location = value;

            verDataExWin.GetStartTime(ref dataInt);
            verDataExW.StartTime = dataInt;

            // SesNum_Old comes through as UInt16, while SesNum near the end is an int. Both are
            // copied, and neither is derived from the other.
            verDataExWin.GetSesNum_Old(ref dataShort);
            verDataExW.SesNum_Old = dataShort;

            verDataExWin.GetSesMethod(ref dataShort);
            verDataExW.SesMethod = dataShort;

            verDataExWin.GetSesFlags(ref dataInt);
            verDataExW.SesFlags = dataInt;

            verDataExWin.GetSrcHostID(ref dataInt);
            verDataExW.SrcHostID = dataInt;

            verDataExWin.GetSrcPathID(ref dataInt);
            verDataExW.SrcPathID = dataInt;

            verDataExWin.GetQFABlockNum(ref dataInt);
            verDataExW.QFABlockNum = dataInt;

            verDataExWin.GetTotalKBytes(ref dataInt);
            verDataExW.TotalKBytes = dataInt;

            verDataExWin.GetTotalFiles(ref dataInt);
            verDataExW.TotalFiles = dataInt;

            // DataType, SesType, StreamNum and SesStatus are read as bytes. SesStatus here is a
            // byte, whereas ABFunc_TAPEDATAEX carries SesStatus as a UInt16.
            verDataExWin.GetDataType(ref dataByte);
            verDataExW.DataType = dataByte;

            verDataExWin.GetSesType(ref dataByte);
            verDataExW.SesType = dataByte;

            verDataExWin.Getversiondata_pad(ref dataShort);
            verDataExW.versiondata_pad = dataShort;

            // The identifiers from SessionID to tapedataFlag-like versiondataFlag mirror the
            // fields of ABFunc_TAPEDATAEX, all as UInt32.
            verDataExWin.GetSessionID(ref dataInt);
            verDataExW.SessionID = dataInt;

            verDataExWin.GetPathID(ref dataInt);
            verDataExW.PathID = dataInt;

            verDataExWin.GetLongNameID(ref dataInt);
            verDataExW.LongNameID = dataInt;

            verDataExWin.GetShortNameID(ref dataInt);
            verDataExW.ShortNameID = dataInt;

            verDataExWin.GetFileDate(ref dataInt);
            verDataExW.FileDate = dataInt;

            verDataExWin.GetFileSizeHigh(ref dataInt);
            verDataExW.FileSizeHigh = dataInt;

            verDataExWin.GetFileSize(ref dataInt);
            verDataExW.FileSize = dataInt;

            verDataExWin.GetQFAChunkNum(ref dataInt);
            verDataExW.QFAChunkNum = dataInt;

            verDataExWin.GetQFAChunkOffset(ref dataInt);
            verDataExW.QFAChunkOffset = dataInt;

            verDataExWin.GetrecordPos(ref dataInt);
            verDataExW.recordPos = dataInt;

            verDataExWin.GetversiondataFlag(ref dataInt);
            verDataExW.versiondataFlag = dataInt;

            verDataExWin.GetStreamNum(ref dataByte);
            verDataExW.StreamNum = dataByte;

            verDataExWin.GetSesStatus(ref dataByte);
            verDataExW.SesStatus = dataByte;

            // Reserved2 and Reserved are string fields, read through the same value local as
            // TapeName and Location.
            verDataExWin.GetReserved2(ref value);
            verDataExW.Reserved2 = value;

            verDataExWin.GetSesNum(ref dataValue);
            verDataExW.SesNum = dataValue;

            verDataExWin.GetSubSessNum(ref dataValue);
            verDataExW.SubSessNum = dataValue;

            verDataExWin.Getreserved(ref value);
            verDataExW.Reserved = value;
        }

        /// <summary>
        /// Fill in parameter ABFunc_SessRec instance
        /// </summary>
        /// <param name="sessRec">fill-in parameter returned</param>
        /// <param name="objSessionRec">result instance get from function call returned</param>
        private void FillResABFunc_SessRec(ABFunc_SessRec sessRec, object objSessionRec)
        {
            // Used only by GetSessionAndTapeRecBySesIDW. It converts one session record with int,
            // Int16 and UInt16 fields, with no null test on the cast.
            IABSessRec sessRecIn = objSessionRec as IABSessRec;
            Int32 dataValue = 0;
            Int16 dataShort = 0;
            // dataUShort exists only for SesNum_Old, the one unsigned field of the session record.
            UInt16 dataUShort = 0;

            sessRecIn.Getid(ref dataValue);
            sessRec.id = dataValue;

            sessRecIn.Getjobid(ref dataValue);
            sessRec.jobid = dataValue;

            sessRecIn.Gettapeid(ref dataValue);
            sessRec.tapeid = dataValue;

            sessRecIn.Getstatus(ref dataShort);
            sessRec.status = dataShort;

            sessRecIn.GetSesType(ref dataShort);
            sessRec.sestype = dataShort;

            sessRecIn.GetSesNum_Old(ref dataUShort);
            sessRec.sesnum_old = dataUShort;

            sessRecIn.GetSesMethod(ref dataShort);
            sessRec.sesmethod = dataShort;

            sessRecIn.GetSesFlags(ref dataValue);
            sessRec.sesflags = dataValue;

            sessRecIn.GetQFABlockNum(ref dataValue);
            sessRec.qfablocknum = dataValue;

            // starttime and endtime are plain ints, copied with no conversion.
            sessRecIn.GetStartTime(ref dataValue);
            sessRec.starttime = dataValue;

            sessRecIn.Getendtime(ref dataValue);
            sessRec.endtime = dataValue;

            sessRecIn.Gettotalkb(ref dataValue);
            sessRec.totalkb = dataValue;

            sessRecIn.GetTotalFiles(ref dataValue);
            sessRec.totalfiles = dataValue;

            sessRecIn.Gettotalmissed(ref dataValue);
            sessRec.totalmissed = dataValue;

            sessRecIn.GetSrcHostID(ref dataValue);
            sessRec.srchostid = dataValue;

            sessRecIn.GetSrcPathID(ref dataValue);
            sessRec.srcpathid = dataValue;

            sessRecIn.Getownerid(ref dataValue);
            sessRec.ownerid = dataValue;

            sessRecIn.GetStreamNum(ref dataShort);
            sessRec.streamnum = dataShort;

            sessRecIn.Gettapeseq_end(ref dataShort);
            sessRec.tapeseq_end = dataShort;

            sessRecIn.Getfsname_length(ref dataShort);
            sessRec.fsname_length = dataShort;

            sessRecIn.GetReserved2(ref dataShort);
            sessRec.reserved2 = dataShort;

            // As in the version data, the old UInt16 session number and the int sesnum are both
            // carried.
            sessRecIn.GetSesNum(ref dataValue);
            sessRec.sesnum = dataValue;
        }

        /// <summary>
        /// On the function calls get session list with paging informations
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <param name="tapeDataEx">session condition for query</param>
        /// <param name="begin_sesstime">the query begin time</param>
        /// <param name="end_sesstime">the query end time</param>
        /// <param name="lFlag">sesseion query condition</param>
        /// <returns>session list correspond to query condition</returns>
        public List<ABFunc_TAPEDATAEX> GetSessionListEx2(string strSessionNo, ABFunc_TAPEDATAEX tapeDataEx, Int32 begin_sesstime, Int32 end_sesstime, Int32 lFlag)
        {
            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            // The list is created up front, so the caller receives an empty list on any early
            // failure.
            List<ABFunc_TAPEDATAEX> array = new List<ABFunc_TAPEDATAEX>();
            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    ABTAPEDATAEXClass abTapeDataEx = new ABTAPEDATAEXClass();
                    // The query record is copied into COM form first. The begin and end session
                    // times and lFlag are passed through as plain Int32 values, unchecked.
                    FillParmABTAPEDATAEXClass(tapeDataEx, abTapeDataEx);
                    // The reply arrives as an untyped object that the list helper casts to
                    // IABTAPEDATAEXList. Conversion runs before SetResultCode, so records are kept
                    // even when the status is failing.
                    object oResult = null;
                    //here the sessionListEx, is the datatype is Tape ex
                    object sessionListEx2 = null;

                    // Invoke the method
                    tsiWrapper.GetSessionListEx2(abTapeDataEx, begin_sesstime, end_sesstime, lFlag, ref sessionListEx2, ref oResult);

                    //fill into
                    FillResABFunc_TAPEDATAEXList(array, sessionListEx2);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "GetSessionListEx2 exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            // Whatever records were converted are returned, even after ReportError is called, as
            // long as it returns normally.
            return array;
        }

        /// <summary>
        /// On the function calls get session informations by session id
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <param name="SessionID">target sessionid</param>
        /// <returns>session informations</returns>
        public ABFunc_SessionAndTapeRec GetSessionAndTapeRecBySesIDW(string strSessionNo, int SessionID)
        {
            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            // The container and both of its parts are created up front, so the reply always has a
            // shape. The parts are attached below whatever the wrapper outcome.
            ABFunc_SessionAndTapeRec tsiTapeRec = new ABFunc_SessionAndTapeRec();
            ABFunc_SessRec sessionW = new ABFunc_SessRec();
            ABFunc_TapeRecW tapeW = new ABFunc_TapeRecW();
            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    object oResult = null;
                    // session and tape receive two separate objects from one wrapper call,
                    // expected as IABSessRec and IABTapeRecW.
                    object session = null;
                    object tape = null;

                    // Invoke the method
                    tsiWrapper.GetSessionAndTapeRecBySesIDW(SessionID, ref session, ref tape, ref oResult);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);

                    // The tape record is filled first, then the session record. If the tape
                    // conversion throws, the session part stays as constructed.
                    if (0 == nResult)
                    {
                        FillResABFunc_TapeRecW(tapeW, tape);
                        FillResABFunc_SessRec(sessionW, session);
                    }
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "GetSessionAndTapeRecBySesIDW exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
                // These assignments sit outside the try, so whenever the session passed validation
                // the container gets both parts, filled or not. A rejected session leaves the
                // container's fields as its constructor set them.
                tsiTapeRec.sessRec = sessionW;
                tsiTapeRec.tapeRecW = tapeW;
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            return tsiTapeRec;
        }

        /// <summary>
        /// On the function calls get service list
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <param name="sessid">session id for query</param>
        /// <returns>service informations</returns>
        public ABFunc_SessFlagEx GetSessFlagEx(string strSessionNo, int sessid)
        {

            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            ABFunc_SessFlagEx SessFlagEx = new ABFunc_SessFlagEx();
            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    object oResult = null;
                    // Two int outputs, flagex and encralgo, come from the wrapper and are returned
                    // together in one transfer object.
                    int encralgo = 0;
                    int flagex = 0;

                    // Invoke the method
                    tsiWrapper.GetSessFlagEx(sessid, ref flagex, ref encralgo, ref oResult);

                    // Copied before the status check, so the returned values reflect whatever the
                    // wrapper wrote, even on a failing status. Both are 0 if the wrapper left them
                    // untouched.
                    SessFlagEx.encralgo = encralgo;
                    SessFlagEx.flagex = flagex;

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "GetSessFlagEx exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            return SessFlagEx;
        }

        /// <summary>
        /// On function call get service list with paing
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <param name="tapeDataEx">query paramter, is the consitions on query</param>
        /// <returns>list correspond to query condition</returns>
        public List<ABFunc_TAPEDATAEX> GetDataListEx(string strSessionNo, ABFunc_TAPEDATAEX tapeDataEx)
        {
            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            // The list is created before any check so an empty list is the reply on early failure.
            List<ABFunc_TAPEDATAEX> array = new List<ABFunc_TAPEDATAEX>();
            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    ABTAPEDATAEXClass abTapeDataEx = new ABTAPEDATAEXClass();
                    // Same shape as GetSessionListEx2 but without the time range and flag
                    // arguments: only the converted query record is sent.
                    FillParmABTAPEDATAEXClass(tapeDataEx, abTapeDataEx);

                    object oResult = null;
                    // Converted through FillResABFunc_TAPEDATAEXList before the status is read, so
                    // partial or failed replies still pass through any records they contain.
                    object dataListEx = null;

                    // Invoke the method
                    tsiWrapper.GetDataListEx(abTapeDataEx, ref dataListEx, ref oResult);

                    //fill into
                    FillResABFunc_TAPEDATAEXList(array, dataListEx);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "GetDataListEx exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            return array;
        }

        /// <summary>
        /// On the function calls get name of session 
        /// </summary>
        /// <param name="strSessionNo">if of session id</param>
        /// <param name="SessionID">target session id</param>
        /// <param name="ulID">file id for query</param>
        /// <returns>session of informations which indicate by sessionid and fileid</returns>
        public ABFunc_StringAndFlag GetNameFromSessionW(string strSessionNo, int SessionID, UInt32 ulID)
        {

            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            // Keeps its default flag and string unless the wrapper call succeeds.
            ABFunc_StringAndFlag strAndFlag = new ABFunc_StringAndFlag();
            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    // cp_flagin receives a flag alongside the string. It is copied to the reply
                    // only on success.
                    UInt32 cp_flagin = 0;
                    object oResult = null;

                    // The name comes back wrapped in an object that has to be read through
                    // IABStringInfo.GetString.
                    object strInfo = null;


                    // Invoke the method
                    tsiWrapper.GetNameFromSessionW(SessionID, ulID, ref strInfo, ref cp_flagin, ref oResult);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);

                    // On success both the flag and the unwrapped string are set. On failure the
                    // reply keeps its defaults.
                    if (0 == nResult)
                    {
                        //GetString
                        IABStringInfo abInfo = strInfo as IABStringInfo;
                        string strValue = null;
                        // abInfo is not null-tested. A reply of another type throws here and ends
                        // as the internal-error code, with strAndFlag left unset.
                        abInfo.GetString(ref strValue);

                        strAndFlag.cp_flag = cp_flagin;
                        strAndFlag.strValue = strValue;
                    }
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "GetNameFromSessionW exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            return strAndFlag;
        }

        /// <summary>
        /// On the function calls get streamName of session 
        /// </summary>
        /// <param name="strSessionNo">if of session id</param>
        /// <param name="SessionID">target session id</param>
        /// <param name="ulID">file name id for query</param>
        /// <returns>session of informations which indicate by sessionid and filenameid</returns>
        public ABFunc_StringAndFlag GetStreamNameFromSessionW(string strSessionNo, int SessionID, UInt32 ulID)
        {

            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            // Identical flow to GetNameFromSessionW; only the wrapper method differs. The string
            // and flag are set together, only on success.
            ABFunc_StringAndFlag strAndFlag = new ABFunc_StringAndFlag();
            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    UInt32 cp_flagin = 0;
                    object oResult = null;

                    object strInfo = null;


                    // Invoke the method
                    tsiWrapper.GetStreamNameFromSessionW(SessionID, ulID, ref strInfo, ref cp_flagin, ref oResult);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);

                    if (0 == nResult)
                    {
                        //GetString
                        IABStringInfo abInfo = strInfo as IABStringInfo;
                        string strValue = null;
                        // If the reply is not an IABStringInfo this call throws, and the catch
                        // below turns that into the internal-error code.
                        abInfo.GetString(ref strValue);

                        strAndFlag.cp_flag = cp_flagin;
                        strAndFlag.strValue = strValue;
                    }
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "GetStreamNameFromSessionW exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            return strAndFlag;
        }

        /// <summary>
        /// On the function calls get data from session 
        /// </summary>
        /// <param name="strSessionNo">if of session id</param>
        /// <param name="SessionID">target session id</param>
        /// <param name="ulID">file id for query</param>
        /// <returns>session of informations which indicate by sessionid and fileid</returns>
        public ABFunc_StringAndFlag GetStringFromSessionW(string strSessionNo, int SessionID, UInt32 ulID)
        {

            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            // Same flow again, through GetStringFromSessionW. The reply stays default unless both
            // the call and the unwrap succeed.
            ABFunc_StringAndFlag strAndFlag = new ABFunc_StringAndFlag();
            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    UInt32 cp_flagin = 0;
                    object oResult = null;

                    object strInfo = null;


                    // Invoke the method
                    tsiWrapper.GetStringFromSessionW(SessionID, ulID, ref strInfo, ref cp_flagin, ref oResult);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);

                    if (0 == nResult)
                    {
                        //GetString
                        IABStringInfo abInfo = strInfo as IABStringInfo;
                        string strValue = null;
                        // strValue is assigned to the reply only after GetString returns, so an
                        // exception here leaves strValue out of strAndFlag.
                        abInfo.GetString(ref strValue);

                        strAndFlag.cp_flag = cp_flagin;
                        strAndFlag.strValue = strValue;
                    }
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "GetStringFromSessionW exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            return strAndFlag;
        }

        /// <summary>
        /// On the function calls get gdb name 
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <returns>server name of Gdb</returns>
        public string GetGDBServer(string strSessionNo)
        {

            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }


            // null, not an empty string, is returned when the session is rejected, the status
            // fails or the wrapper throws, because only the success branch writes it.
            string gdbServerName = null;
            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    object oResult = null;

                    // The server name arrives as an object that must be unwrapped through
                    // IABStringInfo.
                    object objSvrName = null;


                    // Invoke the method
                    tsiWrapper.GetGDBServer(ref objSvrName, ref oResult);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);

                    if (0 == nResult)
                    {
                        // Unwrapped just as in the session-name methods, but GetString writes
                        // directly into the variable that is returned.
                        IABStringInfo jobParam = objSvrName as IABStringInfo;
                        jobParam.GetString(ref gdbServerName);
                    }
                }
                catch (Exception e)
                {

                    ASTrace.TraceError("ABFuncServiceImpl", "GetGDBServer exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            return gdbServerName;
        }

        /// <summary>
        /// query one result by path and time, while useful when file expand to subdir
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <param name="sComputerName">computer name</param>
        /// <param name="sDir">target directory</param>
        /// <param name="bCaseSensitive">caseSensitive while query</param>
        /// <param name="bIncludeSubDir">include subdir in query</param>
        /// <param name="begin_sesstime">time beginning</param>
        /// <param name="end_sesstime">time ending</param>
        /// <param name="pattern">pattern filter  as version catelog, session catelog, pellara catalog for filter</param>
        /// <returns>result hanld</returns>
        public uint CATLOGDB_QueryFirstExW(string strSessionNo, string sComputerName, string sDir, bool bCaseSensitive, bool bIncludeSubDir, uint begin_sesstime, uint end_sesstime, string pattern)
        {

            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            // 0 is the handle returned when the wrapper is not reached. Otherwise it is whatever
            // the wrapper wrote, even when the status is failing.
            UInt32 queryHandle = 0;
            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    // This class keeps no record of open handles. The client must pass the
                    // returned value to CATLOGDB_QueryNextExW and finally to CATLOGDB_QueryCloseW.
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    object oResult = null;

                    // Invoke the method
                    tsiWrapper.CATLOGDB_QueryFirstExW(sComputerName, sDir, bCaseSensitive, bIncludeSubDir, begin_sesstime, end_sesstime, pattern, ref queryHandle, ref oResult);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "CATLOGDB_QueryFirstExW exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            // The handle goes back to the client as a uint, unchanged.
            return queryHandle;
        }

        /// <summary>
        /// convert result set to client
        /// </summary>
        /// <param name="result">result list which get from function</param>
        /// <param name="objDetailExtRecEXWlst">list which filled in</param>
        private void FillResABFunc_DetailExtRecEXWList(List<ABFunc_DetailExtRecEXW> result, object objDetailExtRecEXWlst)
        {
            // Shared by CATLOGDB_QueryNextExW and QueryFileListEXW. A reply that is not an
            // IABDetailExtRecEXWList adds nothing.
            IABDetailExtRecEXWList detailExtRecEx = objDetailExtRecEXWlst as IABDetailExtRecEXWList;
            if (null != detailExtRecEx)
            {
                bool ret = false;
                detailExtRecEx.HasNext(ref ret);
                object oDetailInfo = null;
                UInt32 value = 0;
                string strValue = null;
                // detailInfo is reused for every int of the nested record, and detailType for its
                // two Int16 fields.
                int detailInfo = 0;
                Int16 detailType = 0;
                while (ret)
                {
                    ABFunc_DetailExtRecEXW detailInfoSet = new ABFunc_DetailExtRecEXW();
                    detailExtRecEx.GetNext(ref oDetailInfo);
                    IABDetailExtRecEXW detailExt = oDetailInfo as IABDetailExtRecEXW;

                    // strValue carries ShortName, LongName and Path in turn. Each getter
                    // overwrites it before it is read.
                    detailExt.GetShortName(ref strValue);
                    detailInfoSet.ShortName = strValue;

                    detailExt.GetLongName(ref strValue);
                    detailInfoSet.LongName = strValue;

                    detailExt.GetPath(ref strValue);
                    detailInfoSet.Path = strValue;

                    detailExt.Getcp_flag(ref value);
                    detailInfoSet.cp_flag = value;
                    object oDetailRec = null;
                    // Each outer record holds one nested detail record. It is converted into a new
                    // ABFunc_DetailRec and attached as DetailRec.
                    detailExt.GetDetailRec(ref oDetailRec);

                    IABDetailRec detailRec = oDetailRec as IABDetailRec;
                    ABFunc_DetailRec dataConv = new ABFunc_DetailRec();
                    detailRec.Getsesid(ref detailInfo);
                    dataConv.sesid = detailInfo;

                    detailRec.GetPathID(ref detailInfo);
                    dataConv.pathid = detailInfo;

                    detailRec.GetFileDate(ref detailInfo);
                    dataConv.filedate = detailInfo;


                    // lsize and hsize are copied as separate ints. No combined size is computed
                    // here.
                    detailRec.Getlsize(ref detailInfo);
                    dataConv.lsize = detailInfo;


                    detailRec.Gethsize(ref detailInfo);
                    dataConv.hsize = detailInfo;


                    detailRec.GetQFAChunkNum(ref detailInfo);
                    dataConv.qfachunknum = detailInfo;


                    detailRec.GetQFAChunkOffset(ref detailInfo);
                    dataConv.qfachunkoffset = detailInfo;

                    detailRec.GetShortNameID(ref detailInfo);
                    dataConv.shortnameid = detailInfo;

                    detailRec.GetLongNameID(ref detailInfo);
                    dataConv.longnameid = detailInfo;


                    // datatype and namesp are the only Int16 fields of the nested record.
                    detailRec.GetDataType(ref detailType);
                    dataConv.datatype = detailType;

                    detailRec.Getnamesp(ref detailType);
                    dataConv.namesp = detailType;

                    detailRec.Getfileattr(ref detailInfo);
                    dataConv.fileattr = detailInfo;

                    detailRec.GetStreamNum(ref detailInfo);
                    dataConv.streamnum = detailInfo;

                    detailRec.Getdetailflag(ref detailInfo);
                    dataConv.detailflag = detailInfo;

                    // The nested record is attached and the outer one added only after every
                    // getter has succeeded.
                    detailInfoSet.DetailRec = dataConv;
                    result.Add(detailInfoSet);
                    detailExtRecEx.HasNext(ref ret);
                }
            }
        }

        /// <summary>
        /// On the function calls get page information from database
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <param name="handle">sql query handle</param>
        /// <param name="nRequest">pageing</param>
        /// <returns>result returned</returns>
        public List<ABFunc_DetailExtRecEXW> CATLOGDB_QueryNextExW(string strSessionNo, UInt32 handle, UInt32 nRequest)
        {
            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            List<ABFunc_DetailExtRecEXW> abFuncArray = new List<ABFunc_DetailExtRecEXW>();
            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    object oResult = null;


                    // Receives one page of records from the wrapper, converted by the shared
                    // detail-list helper.
                    object objRecList = null;

                    UInt32 cp_flag = 0;

                    // handle and nRequest go to the wrapper as given. The service applies no limit
                    // to the page size and no check on the handle.
                    tsiWrapper.CATLOGDB_QueryNextExW(handle, nRequest, ref objRecList, ref cp_flag, ref oResult);

                    // The page is converted before the status check, so any rows the wrapper
                    // returned reach the client even with a failing status.
                    FillResABFunc_DetailExtRecEXWList(abFuncArray, objRecList);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "CATLOGDB_QueryNextExW exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            // An empty list is the reply for a rejected session, an exception before conversion,
            // or an empty page.
            return abFuncArray;
        }

        /// <summary>
        /// on the fucntion calls close query sessionid
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <param name="handle">sql query handle</param>
        public void CATLOGDB_QueryCloseW(string strSessionNo, UInt32 handle)
        {
            // There is no return value, so the only effect a failure has here is the call to
            // ReportError.
            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;
            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    object oResult = null;

                    // Invoke the method
                    tsiWrapper.CATLOGDB_QueryCloseW(handle, ref oResult);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "CATLOGDB_QueryCloseW exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }
        }

        /// <summary>
        /// on the function calls get name list of target string filter 
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <param name="sPattern">pattern query key</param>
        /// <param name="sHost">host for get dblink</param>
        /// <param name="bCaseSensitive">casesenstive on query</param>
        /// <param name="DefStr">filter type of the catalog</param>
        /// <param name="bFirst">query first or not</param>
        /// <returns>namelist correspond to queried string</returns>
        public List<UInt32> SQLFindFileAddrListW(string strSessionNo, string sPattern, string sHost, bool bCaseSensitive, string DefStr, bool bFirst)
        {
            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            // Filled in the order the wrapper supplies values; empty on any early failure.
            List<UInt32> AddrList = new List<UInt32>();
            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    object oResult = null;
                    object addrClist = null;
                    UInt32 cp_flag = 0;
                    // Invoke the method
                    tsiWrapper.SQLFindFileAddrListW(sPattern, sHost, bCaseSensitive, DefStr, ref addrClist, ref cp_flag, bFirst, ref oResult);

                    //addr list
                    IABDWORDList abDwordList = addrClist as IABDWORDList;
                    // The reply is a list of plain UInt32 values, so GetNext writes straight into
                    // Addr without unwrapping an object. A reply that is not an IABDWORDList adds
                    // nothing.
                    if (null != abDwordList)
                    {
                        bool ret = false;
                        abDwordList.HasNext(ref ret);
                        UInt32 Addr = 0;
                        while (ret)
                        {

                            abDwordList.GetNext(ref Addr);
                            // Values are appended in the order GetNext returns them, duplicates
                            // included.
                            AddrList.Add(Addr);
                            abDwordList.HasNext(ref ret);
                        }
                    }
                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "SQLFindFileAddrListW exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            // The addresses are returned even when SetResultCode reported a failure afterwards.
            return AddrList;
        }

        /// <summary>
        /// on the function calls get detailed informations which cantains seesionl include
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <param name="sComputerName">computer name for query</param>
        /// <param name="sDir">dir target to query</param>
        /// <param name="bCaseSensitive">casesensitive</param>
        /// <param name="bIncludeSubDir">include subDirectory</param>
        /// <param name="NameID">target ID</param>
        /// <param name="bFirst">first or not</param>
        /// <param name="nRequest">page size</param>
        /// <returns>the detailed data list as the query string condition</returns>
        public List<ABFunc_DetailExtRecEXW> QueryFileListEXW(string strSessionNo, string sComputerName, string sDir, bool bCaseSensitive, bool bIncludeSubDir, UInt32 NameID, bool bFirst, UInt32 nRequest)
        {

            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            // The list is created up front so the caller always gets a list, empty on early
            // failure.
            List<ABFunc_DetailExtRecEXW> DetailExtRec = new List<ABFunc_DetailExtRecEXW>();
            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    object oResult = null;
                    object addrClist = null;
                    // bFirst and nRequest go to the wrapper unchanged. Conversion is shared with
                    // CATLOGDB_QueryNextExW through FillResABFunc_DetailExtRecEXWList.
                    UInt32 cp_flag = 0;
                    // Invoke the method
                    tsiWrapper.QueryFileListEXW(sComputerName, sDir, bCaseSensitive, bIncludeSubDir, NameID, bFirst, nRequest, ref addrClist, ref cp_flag, ref oResult);


                    //addr list
                    FillResABFunc_DetailExtRecEXWList(DetailExtRec, addrClist);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "QueryFileListEXW exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            return DetailExtRec;
        }

        /// <summary>
        /// convert result set to client
        /// </summary>
        /// <param name="result">result list which get from function</param>
        /// <param name="objMsgRecWlst">list which filled in</param>
        private void FillResABFunc_MsgRecWList(List<ABFunc_MsgRecW> result, object objMsgRecWlst)
        {
            // Shared by MsgFindFileExW and MsgFindFileW. A reply that is not an IABMsgRecWList
            // adds nothing.
            IABMsgRecWList msgRecWlst = objMsgRecWlst as IABMsgRecWList;
            if (null != msgRecWlst)
            {
                bool ret = false;
                msgRecWlst.HasNext(ref ret);
                object oMsgRec = null;
                UInt32 value = 0;
                string strValue = null;
                // msgDataInt carries every int field in turn, and strValue carries objname and
                // then objinfo.
                int msgDataInt = 0;
                while (ret)
                {
                    ABFunc_MsgRecW msgRecW = new ABFunc_MsgRecW();
                    msgRecWlst.GetNext(ref oMsgRec);
                    // detailrecW is not null-tested. An unexpected element throws on the first
                    // getter, and the caller's catch maps that to the internal-error code.
                    IABMsgRecW detailrecW = oMsgRec as IABMsgRecW;

                    detailrecW.Getsessid(ref msgDataInt);
                    msgRecW.sessid = msgDataInt;

                    detailrecW.GetQFAChunkNum(ref msgDataInt);
                    msgRecW.qfachunknum = msgDataInt;

                    detailrecW.GetQFAChunkOffset(ref msgDataInt);
                    msgRecW.qfachunkoffset = msgDataInt;

                    detailrecW.Getobjtype(ref msgDataInt);
                    msgRecW.objtype = msgDataInt;


                    detailrecW.Getobjdate(ref msgDataInt);
                    msgRecW.objdate = msgDataInt;


                    detailrecW.Getobjflags(ref msgDataInt);
                    msgRecW.objflags = msgDataInt;


                    // lobjsize and hobjsize, like the self, parent and body pairs below, arrive as
                    // separate ints and stay separate here.
                    detailrecW.Getlobjsize(ref msgDataInt);
                    msgRecW.lobjsize = msgDataInt;


                    detailrecW.Gethobjsize(ref msgDataInt);
                    msgRecW.hobjsize = msgDataInt;


                    detailrecW.Getobjname(ref strValue);
                    msgRecW.objname = strValue;


                    detailrecW.Getobjinfo(ref strValue);
                    msgRecW.objinfo = strValue;


                    detailrecW.Getlobjselfid(ref msgDataInt);
                    msgRecW.lobjselfid = msgDataInt;

                    detailrecW.Gethobjselfid(ref msgDataInt);
                    msgRecW.hobjselfid = msgDataInt;

                    detailrecW.Getlobjparentid(ref msgDataInt);
                    msgRecW.lobjparentid = msgDataInt;

                    detailrecW.Gethobjparentid(ref msgDataInt);
                    msgRecW.hobjparentid = msgDataInt;

                    detailrecW.Getlobjbody(ref msgDataInt);
                    msgRecW.lobjbody = msgDataInt;

                    detailrecW.Gethobjbody(ref msgDataInt);
                    msgRecW.hobjbody = msgDataInt;


                    detailrecW.Getobjaux(ref msgDataInt);
                    msgRecW.objaux = msgDataInt;


                    detailrecW.Getreserved(ref msgDataInt);
                    msgRecW.reserved = msgDataInt;

                    // cp_flag is the only unsigned field, so it uses its own UInt32 local.
                    detailrecW.Getcp_flag(ref value);
                    msgRecW.cp_flag = value;

                    result.Add(msgRecW);
                    // The record is added before HasNext is asked again, so every element GetNext
                    // returned and converted is kept.
                    msgRecWlst.HasNext(ref ret);
                }
            }
        }

        /// <summary>
        /// on the function call get list of target query filter
        /// </summary>
        /// <param name="strSessionNo">uint value for gettting session id</param>
        /// <param name="ulFlags">query condition flag</param>
        /// <param name="sHost">computer name which target query</param>
        /// <param name="sPath">path for query</param>
        /// <param name="sPattern">pattern query key</param>
        /// <param name="begin_sesstime">query begin time</param>
        /// <param name="end_sesstime">query end time</param>
        /// <param name="bFirst">first query or not</param>
        /// <returns>records correspond to query string condition</returns>
        public List<ABFunc_MsgRecW> MsgFindFileExW(string strSessionNo, int ulFlags, string sHost, string sPath, string sPattern, UInt32 begin_sesstime, UInt32 end_sesstime, bool bFirst)
        {
            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            // Created before any check, so the reply is an empty list on early failure.
            List<ABFunc_MsgRecW> msgRec = new List<ABFunc_MsgRecW>();
            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    object oResult = null;
                    object objMsgList = null;
                    // The UInt32 locals receive the wrapper's flag output; the begin and end times
                    // are forwarded unchanged as UInt32.
                    UInt32 cp_flag = 0;
                    // Invoke the method
                    tsiWrapper.MsgFindFileExW(ulFlags, sHost, sPath, sPattern, begin_sesstime, end_sesstime, bFirst, ref objMsgList, ref cp_flag, ref oResult);
                    // List conversion runs before SetResultCode, so converted messages are
                    // returned even when the status is failing.
                    FillResABFunc_MsgRecWList(msgRec, objMsgList);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "MsgFindFileExW exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            return msgRec;
        }

        /// <summary>
        /// on the function call get message list as the only query filter
        /// </summary>
        /// <param name="strSessionNo">strSessionNo  to get session id</param>
        /// <param name="ulFlags">query filter attribute settings</param>
        /// <param name="sHost">computer name</param>
        /// <param name="sPath">path for query</param>
        /// <param name="sPattern">pattern for query</param>
        /// <param name="bFirst">first query or not</param>
        /// <returns>object list on query condition</returns>
        public List<ABFunc_MsgRecW> MsgFindFileW(string strSessionNo, int ulFlags, string sHost, string sPath, string sPattern, bool bFirst)
        {
            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            // Same as MsgFindFileExW without the time range: an empty list on early failure.
            List<ABFunc_MsgRecW> msgRec = new List<ABFunc_MsgRecW>();
            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    object oResult = null;
                    object objMsgList = null;
                    UInt32 cp_flag = 0;
                    // Invoke the method

                    tsiWrapper.MsgFindFileW(ulFlags, sHost, sPath, sPattern, bFirst, ref objMsgList, ref cp_flag, ref oResult);
                    // As in MsgFindFileExW, conversion runs before the status check.
                    FillResABFunc_MsgRecWList(msgRec, objMsgList);

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "MsgFindFileW exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            return msgRec;
        }

        /// <summary>
        /// on the function calls get user name  and password
        /// </summary>
        /// <param name="strSessionNo">session id</param>
        /// <param name="sUser">user name key word as filter</param>
        /// <param name="sPwd">penssword key word on filter</param>
        /// <param name="sHost">computername which filter applied</param>
        /// <returns>list string correspond to query filter</returns>
        public List<string> GetUsernameAndPassword(string strSessionNo, string sUser, string sPwd, string sHost)
        {
            int nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK;

            if (!SessionManager.IsSessionValid(strSessionNo))
            {
                nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            // The names are collected in wrapper order; the list is empty on any early failure.
            List<string> nameList = new List<string>();
            if (0 == nResult)
            {
                SessionManager.UpdateSessionTime(strSessionNo);

                try
                {
                    ABTSIWrapperClass abTsiWrapper = new ABTSIWrapperClass();
                    IABTSIWrapper tsiWrapper = abTsiWrapper;
                    object oResult = null;
                    // userList receives an untyped object expected to be an IABStringList of
                    // IABStringInfo entries.
                    object userList = null;
                    // Invoke the method

                    tsiWrapper.GetUsernameAndPassword(sUser, sPwd, sHost, ref userList, ref oResult);

                    //userlist and password list handle
                    IABStringList abNameList = userList as IABStringList;
                    // Each list entry is an object read through IABStringInfo. Strings are
                    // appended in GetNext order, with no pairing or splitting done here.
                    if (null != abNameList)
                    {
                        bool ret = false;
                        abNameList.HasNext(ref ret);
                        object oName = null;
                        string strName = null;
                        while (ret)
                        {
                            abNameList.GetNext(ref oName);
                            IABStringInfo nameInfo = oName as IABStringInfo;
                            // strName is reused across entries. GetString overwrites it before
                            // each add, and an entry of another type throws here and ends as the
                            // internal-error code.
                            nameInfo.GetString(ref strName);
                            nameList.Add(strName);
                            abNameList.HasNext(ref ret);
                        }
                    }

                    // get failed code
                    ABFuncUtil.SetResultCode(ref oResult, ref nResult);
                }
                catch (Exception e)
                {
                    ASTrace.TraceError("ABFuncServiceImpl", "GetUsernameAndPassword exception {0}", e.Message);
                    nResult = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
                }
            }

            if (nResult != (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeParameterOK)
            {
                ABFuncUtil.ReportError(nResult);
            }

            // Strings collected before any exception are kept and returned.
            return nameList;
        }
        #endregion
    }
}
