/*
 * Impersonates the account that ASDB.CstGetUserAccount returns, logging on once and reusing the
 * cached token on later calls. The returned WindowsImpersonationContext stays in effect until it
 * is undone or disposed. The method returns null when the lookup or logon fails, and both of those
 * cases are traced. Any exception also returns null, without a trace.
 */
using System;
using System.Security.Principal;
using ObmeLix.CommunicationFoundation.PInvoke.ASDB;
using ObmeLix.CommunicationFoundation.Trace;

namespace ObmeLix.CentralDashboard.RemotingService
{
    public class SyncSecurity
    {

        /// <summary>
        /// Shared by all calls: it is set by the first successful logon and reused afterwards, and
        /// nothing here clears it.
        /// </summary>
        private static IntPtr _impersonateTokenHandler = IntPtr.Zero;

        /// <summary>
        /// On a static method, Synchronized locks on the type, so two callers cannot both see a
        /// zero token and both log on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static WindowsImpersonationContext Impersonate()
        {
            try
            {
                //ASDB.GetUserAccount, then ASDB.LogonUser
                CSI_ACCOUNT csiAcount = new CSI_ACCOUNT();
                // The lookup runs on every call, so a result other than 1 returns null even when a
                // token is already cached.
                int retValue = ASDB.CstGetUserAccount(null, ref csiAcount);
                if (retValue != 1)
                {
                    ASTrace.Trace(ASEvents.V000008, "ASDB.CstGetUserAccount");
                    return null;
                }
                // Once a token is cached, later lookups' credentials are not used for logon.
                if (_impersonateTokenHandler == IntPtr.Zero)
                {
                    int dwLogonType = Environment.OSVersion.Version.Major >= 6 ? 4 : 2;
                    bool success = ASDB.LogonUser(csiAcount.user, csiAcount.domain, csiAcount.pw, dwLogonType, 0, ref _impersonateTokenHandler);
                    if (!success)
                    {
                        ASTrace.Trace(ASEvents.V000008, "ASDB.LogonUser");
                        return null;
                    }
                }
                WindowsIdentity newId = new WindowsIdentity(_impersonateTokenHandler);
                WindowsImpersonationContext impersonatedUser = newId.Impersonate();
                return impersonatedUser;
            }
            catch
            {
                return null;
            }
        }
    }
}
