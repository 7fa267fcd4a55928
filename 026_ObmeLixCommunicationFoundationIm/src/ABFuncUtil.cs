/*
 * Connects to the authentication wrapper and turns its numeric result into a WCF fault.
 * ConnectPellaRa maps the auth mode to a flag value and calls the wrapper. SetResultCode then
 * reads the error code out of the returned result object. A zero code registers a new session with
 * SessionManager. Any nonzero code, including the internal-error code used when an exception is
 * caught, is thrown by ReportError as a FaultException.
 */
using System;
using ABFuncWrapperTypeLib;
using System.ServiceModel;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.PInvoke.Auth;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public class ABFuncUtil
    {
        public const int INVALIDSESSIONNO = 1000000;
        public static void ReportError(int errorCode)
        {
            // The fault code name is the decimal text of the number, so 5 becomes "5", and a
            // client reads the number back from the fault code.
            FaultCode faultCode = new FaultCode(errorCode.ToString());
            throw new FaultException("ServiceFault", faultCode);
        }

        public static void SetResultCode(ref object resultInfo, ref int iRet)
        {
            int iErrorCode = 0;
            // The result object must implement IABResultInfo. If it does not, info is null and the
            // next call throws, which ConnectPellaRa catches and reports as an internal error.
            IABResultInfo info = resultInfo as IABResultInfo;
            info.GetErrorCode(ref iErrorCode);
            iRet = iErrorCode;
        }

        public static string ConnectPellaRa(string strUser, string strPassword, ABFunc_AuthMode mode)
        {
            int iRet = 0;
            string strSession = null;
            try
            {
                ABTSIWrapperClass ac = new ABTSIWrapperClass();
                IABTSIWrapper api = ac as IABTSIWrapper;
                object oResult = null;
                uint authMode = 0;
                // Any mode other than the two tested here leaves authMode at 0 when it is passed
                // to the wrapper.
                if (mode == ABFunc_AuthMode.PELLARA)
                {
                    authMode = 0x00000010;
                }
                else if (mode == ABFunc_AuthMode.OS)
                {
                    authMode = 0x00000011;
                }

                api.ConnectPellaRa(strUser, strPassword, authMode, ref oResult);
                SetResultCode(ref oResult, ref iRet);

                if (iRet == 0)
                {
                    // A session is created only when the wrapper reports code 0.
                    strSession = SessionManager.AddSession();
                }
            }
            catch (Exception ex)
            {
                ASTrace.TraceError("ABFuncServiceImpl", "ConnectPellaRa exception {0}", ex.Message);
                iRet = (int)CommunicationFoundationErrorCode.CommunicationFoundationErrorCodeInternalError;
            }

            // ReportError always throws, so the return below is reached only when a session was
            // created.
            if (iRet != 0)
            {
                ReportError(iRet);
            }

            return strSession;
        }
    }
}
