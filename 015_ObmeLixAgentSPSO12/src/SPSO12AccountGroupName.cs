/*
 * Resolves the local names of well-known Windows accounts by translating their security
 * identifiers on this machine, so the names follow the system language rather than fixed English
 * text. Each getter fills its own private static string on the first call and returns that cached
 * value afterwards, with an empty string meaning not yet resolved. getSystemUserName and
 * getLocalInternalNTUserPrifix both start from getSystem and split its result at
 * WindowsAccountUtility.AccountDelimiter. getNTServicePrefix splits a service account name the
 * same way. getLocalSystem returns a literal instead of translating a SID.
 */
using System;
using System.Security.Principal;

namespace ObmeLix.Agent.SPSO12
{
    internal static class SPSO12AccountGroupName
    {
        /// <summary>
        /// Every cache starts empty, and its getter treats null or empty as unresolved, so a
        /// translation that gave an empty name would run again on every call.
        /// </summary>
        private static string Administrators = "";
        private static string EveryOne = "";
        /// <summary>
        /// Inside this class the simple name System binds to this field before it binds to the
        /// System namespace, so framework types used in new code here need global::System or the
        /// using directive.
        /// </summary>
        private static string System = "";
        private static string SystemUserName = "";
        private static string LocalInternalNTUserPrifix = "";
        private static string LocalSystem = "";
        private static string NTServicePrefix = "";

        ///<summary>
        ///    To get Administrator Account Name
        ///</summary>
        ///<returns>Administrator Account Name</returns>
        internal static string getAdministrators()
        {
            if (string.IsNullOrEmpty(Administrators))
            {
                Administrators = GetBuiltInUserName(WellKnownSidType.BuiltinAdministratorsSid, WellKnownSidType.NullSid);
            }
            return Administrators;
        }

        ///<summary>
        ///    To get EveryOne
        ///</summary>
        ///<returns>EveryOne</returns>
        internal static string getEveryOne()
        {
            if (string.IsNullOrEmpty(EveryOne))
            {
                EveryOne = GetBuiltInUserName(WellKnownSidType.WorldSid, WellKnownSidType.NullSid);
            }
            return EveryOne;
        }

        ///<summary>
        ///    To get System
        ///</summary>
        ///<returns>System</returns>
        internal static string getSystem()
        {
            if (string.IsNullOrEmpty(System))
            {
                System = GetBuiltInUserName(WellKnownSidType.LocalSystemSid, WellKnownSidType.NullSid);
            }
            return System;
        }

        ///<summary>
        ///    To get NTServicePrefix
        ///</summary>
        ///<returns>NTServicePrefix</returns>
        internal static string getNTServicePrefix()
        {
            if (string.IsNullOrEmpty(NTServicePrefix))
            {
                // Translate throws IdentityNotMappedException if the SID cannot be mapped, and
                // nothing here catches it; the cache then stays empty, so the next call tries
                // again.
                SecurityIdentifier securityIdentifier = new SecurityIdentifier("S-1-5-80-0");
                NTAccount ntAccount = (NTAccount)securityIdentifier.Translate(typeof(NTAccount));

                // user name style of servic :
                // NT SERVICE\SPTimerV4
                // sometimes NT SERVICE is "NT AUTHORITY", it depends on locale
                NTServicePrefix = ntAccount.ToString();

                // With a name such as "NT SERVICE" followed by the delimiter and "SPTimerV4", the
                // delimiter is at index 10, so Substring(0, 11) keeps "NT SERVICE" plus the
                // delimiter; a name with no delimiter is kept whole.
                int securitySplitIndex = NTServicePrefix.IndexOf(WindowsAccountUtility.AccountDelimiter);
                if (securitySplitIndex != -1)
                {
                    NTServicePrefix = NTServicePrefix.Substring(0, securitySplitIndex+1);
                }
            }
            return NTServicePrefix;
        }

        ///<summary>
        ///    To get SystemUserName
        ///</summary>
        ///<returns>SystemUserName</returns>
        internal static string getSystemUserName()
        {
            if (string.IsNullOrEmpty(SystemUserName))
            {
                SystemUserName = getSystem();

                // For a system name of "NT AUTHORITY", the delimiter and "SYSTEM", the delimiter
                // is at index 12, so Substring(13) leaves "SYSTEM"; with no delimiter the full
                // name is returned.
                int securitySplitIndex = SystemUserName.IndexOf(WindowsAccountUtility.AccountDelimiter);
                if (securitySplitIndex != -1)
                {
                    SystemUserName = SystemUserName.Substring(securitySplitIndex+1);
                }       
            }
            return SystemUserName;
        }

        ///<summary>
        ///    To get LocalInternalNTUserPrifix
        ///</summary>
        ///<returns>LocalInternalNTUserPrifix (NT AUTHORITY)</returns>
        internal static string getLocalInternalNTUserPrifix()
        {
            if (string.IsNullOrEmpty(LocalInternalNTUserPrifix))
            {
                LocalInternalNTUserPrifix = getSystem();
                int securitySplitIndex = LocalInternalNTUserPrifix.IndexOf(WindowsAccountUtility.AccountDelimiter);
                if (securitySplitIndex != -1)
                {
                    // The prefix keeps the delimiter, so this prefix followed by getSystemUserName
                    // rebuilds the full name that getSystem returns.
                    LocalInternalNTUserPrifix = LocalInternalNTUserPrifix.Substring(0, securitySplitIndex+1);
                }
            }
            return LocalInternalNTUserPrifix;
        }

        ///<summary>
        ///    To get LocalSystem
        ///</summary>
        ///<returns>LocalSystem</returns>
        internal static string getLocalSystem()
        {
            if (string.IsNullOrEmpty(LocalSystem))
            {
                // A fixed literal that is never translated, so unlike the other getters it does
                // not change with the system language.
                LocalSystem = "LocalSystem";
            }
            return LocalSystem;
        }

        ///<summary>
        ///    To get Built ins account Name 
        ///</summary>
        ///<returns>Built ins account name</returns>
        private static string GetBuiltInUserName(WellKnownSidType sidType, WellKnownSidType domainSid)
        {
            // The domain SID only matters for domain-relative well-known types; the three callers
            // pass the built-in administrators, world and local system types with NullSid.
            SecurityIdentifier securityIdentifier = new SecurityIdentifier(sidType, new SecurityIdentifier(domainSid, null));

            NTAccount ntAccount = securityIdentifier.Translate(typeof(NTAccount)) as NTAccount;

            // NTAccount.ToString returns its Value, the domain-qualified name that getSystem's
            // callers split at the delimiter.
            string accountName = ntAccount.ToString();

            return accountName;
        }

    }
}
