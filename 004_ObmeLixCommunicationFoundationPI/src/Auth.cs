/*
 * Exposes two functions from the native Auth.Native.dll as public static methods: one turns a
 * credential check on server, user and password into a bool, the other passes host and user
 * details through and returns the native string unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.CommunicationFoundation.PInvoke.Auth
{
    public class Auth
    {
        const string LIBRARY = "Auth.Native.dll";

        /// <summary>
        /// Strings are marshalled as UTF-16 with the stdcall convention, so the native exports must
        /// match both.
        /// </summary>
        [DllImport(LIBRARY, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern UInt32 Validate(string serverName, string userName, string pwd);

        [DllImport(LIBRARY, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern string CheckEquiv(string arcHost, string hostName, string hostAddr, string userName);

        public static bool IsValidate(string serverName, string userName, string pwd)
        {
            // Any nonzero native result counts as valid; only zero gives false.
            return (0 != Validate(serverName, userName, pwd));
        }

        public static string GetEquivUser(string arcHost, string hostName, string hostAddr, string userName)
        {
            return CheckEquiv(arcHost, hostName, hostAddr, userName);
        }
    }
}
