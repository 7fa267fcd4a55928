/*
 * Gathers the Windows accounts that need permission on a shared backup or restore folder and
 * writes them to an SPSO12StringArrayList. The backup method collects the current process account,
 * the central administration application pool account, the SQL Server launcher of each database in
 * a backup/restore object tree, the SPTimerV4 launcher on qualifying farm servers and the local
 * CASUniversalAgent launcher; the restore method collects only the first two. Each account passes
 * through ConvertRawAccountToPermissionAcount, which rewrites it relative to the shared folder's
 * machine and stores it under a fresh Guid. Stored entries are never cleared, so repeated calls on
 * one instance output earlier entries again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Principal;

using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.Backup;

namespace ObmeLix.Agent.SPSO12
{
    class WindowsAccountUtility
    {
        /// <summary>
        /// When true, each output entry is formatted as the account followed by its machine in
        /// parentheses; when false, only the account is output.
        /// </summary>
        readonly bool m_IncludeMachineName;
        /// <summary>
        /// Compared case-insensitively with each account's machine: a match keeps the account
        /// unchanged, and a mismatch rewrites local-only accounts. It must not be null, because it
        /// is upper-cased on every comparison.
        /// </summary>
        readonly string m_SharedFolderResidenceMachineName;

        /// <summary>
        /// The two dictionaries are parallel: each Guid key maps to an account in this one and to
        /// that account's machine in the other. Because every entry gets a new Guid, the same
        /// account found twice is kept twice.
        /// </summary>
        private Dictionary<Guid, string> m_AccountDictionary;
        private Dictionary<Guid, string> m_MachineDictionary;

        /// <summary>
        /// An account starting with this prefix names a user local to its own machine and is
        /// rewritten with that machine's name.
        /// </summary>
        static readonly string LocalMachineUserPrifix = @".\";
        /// <summary>
        /// Also used by SPSO12RestoreOption to strip a trailing backslash from the shared folder
        /// path.
        /// </summary>
        internal static readonly char AccountDelimiter = '\\';

        // firstParameter: account, secondParameter: machine name
        static readonly string IncludeMachineNameFormat = "{0} ({1})";

        /// <summary>
        /// Only stores the settings and creates empty dictionaries; no account lookup happens until
        /// one of the GetSharedFolderPermissionAccountList methods is called.
        /// </summary>
        internal WindowsAccountUtility(string sharedFolderResidenceMachineName, bool includeMachineName)
        {
            SPSO12Log.Verbose("WindowsAccountUtility.WindowsAccountUtility() Entered");

            m_SharedFolderResidenceMachineName = sharedFolderResidenceMachineName;
            SPSO12Log.Verbose("WindowsAccountUtility.WindowsAccountUtility() m_SharedFolderResidenceMachineName = {0}", m_SharedFolderResidenceMachineName);

            m_IncludeMachineName = includeMachineName;
            SPSO12Log.Verbose("WindowsAccountUtility.WindowsAccountUtility() m_IncludeMachineName = {0}", m_IncludeMachineName);

            m_AccountDictionary = new Dictionary<Guid, string>();
            m_MachineDictionary = new Dictionary<Guid, string>();
            SPSO12Log.Verbose("WindowsAccountUtility.WindowsAccountUtility() Exited");
        }

        /// <summary>
        /// All gathering finishes before any output, and accountList receives everything held by
        /// this instance, including entries left over from earlier calls.
        /// </summary>
        internal void GetSharedFolderPermissionAccountListForBackup(SPBackupRestoreObject spBRObject, SPSO12StringArrayList accountList)
        {
            SPSO12Log.Verbose("WindowsAccountUtility.GetSharedFolderPermissionAccountListForBackup() Entered");

            GetCurrentProcessAccount();
            GetFarmAdministrationWebApplicationApplicationPoolAccount();

            // BFS search each node, get account list
            Queue searchQueue = new Queue();
            // Each pass puts the dequeued node's children ahead of the nodes still waiting. For a
            // root R with children A and B, where A has a child A1, the visit order is R, A, A1,
            // B. Every node reached through Children is checked once for a database.
            searchQueue.Enqueue(spBRObject);
            while (searchQueue.Count > 0)
            {
                SPBackupRestoreObject currentBRObject = searchQueue.Dequeue() as SPBackupRestoreObject;
                GetSQLServerSecurityAccount(currentBRObject);

                Queue childQueue = new Queue();
                // Prepare for No Recursive BFS. Put all hildren to Queue
                foreach (SPBackupRestoreObject childBRObject in currentBRObject.Children)
                {
                    childQueue.Enqueue(childBRObject);
                }
                // Add all nodes of this level into next level's Queue
                foreach (SPBackupRestoreObject childBRObjectatCurrentNiceLevel in searchQueue)
                {
                    childQueue.Enqueue(childBRObjectatCurrentNiceLevel);
                }
                // The rebuilt queue replaces the old one; the loop ends once a pass finds no
                // children and no waiting nodes.
                searchQueue = childQueue;
            }

            GetTimerServiceAccount();
            GetUniversalAgentServiceAccount();

            foreach (KeyValuePair<Guid, string> kvp in m_AccountDictionary)
            {
                if (m_IncludeMachineName)
                {
                    // For an account DOM\svc found on SQL01, this adds DOM\svc (SQL01). The lookup
                    // cannot miss, because every key is added to both dictionaries together.
                    accountList.AddString(String.Format(IncludeMachineNameFormat, kvp.Value, m_MachineDictionary[kvp.Key]));
                }
                else
                {
                    accountList.AddString(kvp.Value);
                }
            }
            SPSO12Log.Verbose("WindowsAccountUtility.GetSharedFolderPermissionAccountListForBackup() Exited");
        }

        private void GetCurrentProcessAccount()
        {
            SPSO12Log.Verbose("WindowsAccountUtility.GetCurrentProcessAccount() Entered");
            string account = Environment.UserDomainName + @"\" + Environment.UserName;
            // Vista or above
            if (Environment.UserName.ToUpper().Equals(SPSO12AccountGroupName.getSystemUserName().ToUpper()))
            {
                account = SPSO12AccountGroupName.getSystem();
            }
            SPSO12Log.Debug("WindowsAccountUtility.GetCurrentProcessAccount() Current Thread Account: {0}", account);
            // The current process runs on this machine, so Environment.MachineName is used as the
            // account's residence.
            ConvertRawAccountToPermissionAcount(account, Environment.MachineName);
            SPSO12Log.Verbose("WindowsAccountUtility.GetCurrentProcessAccount() Exited");
        }

        private void GetFarmAdministrationWebApplicationApplicationPoolAccount()
        {
            SPSO12Log.Verbose("WindowsAccountUtility.GetFarmAdministrationWebApplicationApplicationPoolAccount() Entered");
            // The local central administration application pool is cast to SPProcessIdentity to
            // read its user name; the account is treated as residing on this machine.
            string account = ((SPProcessIdentity)SPAdministrationWebApplication.Local.ApplicationPool).Username;
            SPSO12Log.Debug("WindowsAccountUtility.GetFarmAdministrationWebApplicationApplicationPoolAccount() Farm Administration WebApplication ApplicationPool Account: {0}", account);
            ConvertRawAccountToPermissionAcount(account, Environment.MachineName);
            SPSO12Log.Verbose("WindowsAccountUtility.GetFarmAdministrationWebApplicationApplicationPoolAccount() Exited");
        }

        private void GetSQLServerSecurityAccount(SPBackupRestoreObject spBRObject)
        {
            SPSO12Log.Verbose("WindowsAccountUtility.GetSQLServerSecurityAccount() Entered");
            // Server has only one SQLServerService, can get the Database instance
            if (SPSO12SPBackupRestoreObjectParserUtil.IsSPDatabase(spBRObject))
            {
                SPDatabase spDatabase = spBRObject.IBackupRestore as SPDatabase;
                SPSO12Log.Debug("WindowsAccountUtility.GetSQLServerSecurityAccount() Find SPDatabase. Server: {0}, Database: {1}", spDatabase.Server, spDatabase.Name);
                SPSO12SQLServerInstanceInformation spSQLServerInstanceInformation = SPSO12SPBackupRestoreObjectParserUtil.GetSQLServerInstanceInformation(spDatabase);
                string account = spSQLServerInstanceInformation.LauncherName;
                string residenceMachine = spSQLServerInstanceInformation.MachineName;
                SPSO12Log.Debug("WindowsAccountUtility.GetSQLServerSecurityAccount() Find SQL Server Service. Machine: {0}, Instance: {1}, Service: {2}, Launcher Name: {3}",
                                residenceMachine, spSQLServerInstanceInformation.InstanceName, spSQLServerInstanceInformation.ServiceName, account);
                ConvertRawAccountToPermissionAcount(account, residenceMachine);
            }
            SPSO12Log.Verbose("WindowsAccountUtility.GetSQLServerSecurityAccount() Exited");
        }

        private void GetTimerServiceAccount()
        {
            SPSO12Log.Verbose("WindowsAccountUtility.GetTimerServiceAccount() Entered");
            SPFarm spFarm = SPFarm.Local;

            SPServerCollection spSeverCollection = spFarm.Servers;
            foreach (SPServer server in spSeverCollection)
            {
                SPServerRole spServerRole = server.Role;
                SPSO12Log.Debug("WindowsAccountUtility.GetTimerServiceAccount() Find SPSever. Server Address: {0}, Server Role: {1}", server.Address, spServerRole);

                // Servers with any other role are skipped, so no timer service account is looked
                // up for them.
                if (spServerRole == SPServerRole.Application
                   || spServerRole == SPServerRole.SingleServer
                   || spServerRole == SPServerRole.WebFrontEnd
                    )
                {
                    string serviceName = "SPTimerV4";
                    string serverName = server.Address;
                    // The service is queried at the server's address, and that same address
                    // becomes the account's residence machine.
                    SPSO12ServiceInformationRetriever serviceRetriever = new SPSO12ServiceInformationRetriever(serverName, serviceName);
                    SPSO12ServiceInfo serviceInfo = serviceRetriever.GetServiceInfo();
                    string account = serviceInfo.LauncherName;
                    SPSO12Log.Debug("WindowsAccountUtility.GetTimerServiceAccount() Find Timer Service. Machine: {0}, Service: {1}, Launcher Name: {2}",
                                    serverName, serviceName, account);
                    // Current Machine have to be include in the list
                    ConvertRawAccountToPermissionAcount(account, serverName);
                }
            }
            SPSO12Log.Verbose("WindowsAccountUtility.GetTimerServiceAccount() Exited");
        }

        private void GetUniversalAgentServiceAccount()
        {
            SPSO12Log.Verbose("WindowsAccountUtility.GetUniversalAgentServiceAccount() Entered");

            string serviceName = "CASUniversalAgent";
            string serverName = Environment.MachineName;
            // The agent service is looked up only on the machine running this code.
            SPSO12ServiceInformationRetriever serviceRetriever = new SPSO12ServiceInformationRetriever(serverName, serviceName);
            SPSO12ServiceInfo serviceInfo = serviceRetriever.GetServiceInfo();
            string account = serviceInfo.LauncherName;
            SPSO12Log.Debug("WindowsAccountUtility.GetUniversalAgentServiceAccount() Find UniversalAgent Service. Machine: {0}, Service: {1}, Launcher Name: {2}",
                    serverName, serviceName, account);
            // Current Machine have to be include in the list
            ConvertRawAccountToPermissionAcount(account, Environment.MachineName);

            SPSO12Log.Verbose("WindowsAccountUtility.GetUniversalAgentServiceAccount() Exited");
        }

        /// <summary>
        /// Normalizes one account relative to the shared folder's machine and always ends by adding
        /// exactly one entry. A system account residing on the shared folder's machine also adds an
        /// Administrators entry first.
        /// </summary>
        private void ConvertRawAccountToPermissionAcount(string rawAccount, string rawAccountResidenceMachineName)
        {
            SPSO12Log.Verbose("WindowsAccountUtility.ConvertRawAccountToPermissionAcount() Entered");

            // For example, .\svc found on SQL01 becomes SQL01\svc before any other test runs.
            if (rawAccount.StartsWith(LocalMachineUserPrifix))
            {
                SPSO12Log.Debug("WindowsAccountUtility.ConvertRawAccountToPermissionAcount() Account {0} is not a Domain User, start with {1}", rawAccount, LocalMachineUserPrifix);
                // Replace ".\", with "%Machine Name%\"
                rawAccount = rawAccountResidenceMachineName + AccountDelimiter + rawAccount.Substring(LocalMachineUserPrifix.Length);
                SPSO12Log.Debug("WindowsAccountUtility.ConvertRawAccountToPermissionAcount() Account Change to {0}", rawAccount);
            }

            // Case Case Insensitive
            bool isLocalSystem = false;
            // For XP/2003, "Local System" is identity
            if (!isLocalSystem && rawAccount.ToUpper().Equals(SPSO12AccountGroupName.getLocalSystem().ToUpper()))
            {
                isLocalSystem = true;
                rawAccount = SPSO12AccountGroupName.getSystem();
            }
            // For Vista or above, 'Loacl System' is not used. 'SYSTEM' is used.
            if (!isLocalSystem && rawAccount.ToUpper().Equals(SPSO12AccountGroupName.getSystem().ToUpper()))
            {
                isLocalSystem = true;
            }

            // for all entry which residency machine is Agent machine, use NT Authority\SYSTEM, Note: there is a space between NT and Authority
            if (rawAccountResidenceMachineName.ToUpper().Equals(m_SharedFolderResidenceMachineName.ToUpper()))
            {
                SPSO12Log.Debug("WindowsAccountUtility.ConvertRawAccountToPermissionAcount() rawAccountResidenceMachineName {0} " +
                                "equals m_SharedFolderResidenceMachineName {1}, Account {2} not change",
                                rawAccountResidenceMachineName, m_SharedFolderResidenceMachineName, rawAccount);
                if (isLocalSystem)
                {
                    Guid guid = Guid.NewGuid();
                    m_AccountDictionary.Add(guid, SPSO12AccountGroupName.getAdministrators());
                    m_MachineDictionary.Add(guid, rawAccountResidenceMachineName);
                }
            }
            else
            {
                // Accounts from another machine that cannot be named there are replaced by that
                // machine's computer account, which is its name followed by $.
                int indexOfDelimiter = rawAccount.IndexOf(AccountDelimiter);
                string localInternalNTUserName = SPSO12AccountGroupName.getLocalInternalNTUserPrifix();
                string localNTServiceName = String.Empty;

                bool isOSWin7Or2008R2Later = false;

                // If the OS check returns an error, the flag stays false and the NT service test
                // below is skipped. The check concerns the machine running this code, not
                // rawAccountResidenceMachineName.
                if (OperationSystemInfo.IsOSWin7Or2008R2Later(ref isOSWin7Or2008R2Later) == (uint)UtilErrorCodeDef.CASUA_NO_ERROR)
                {
                    if (isOSWin7Or2008R2Later)
                    {
                        localNTServiceName = SPSO12AccountGroupName.getNTServicePrefix();
                    }
                }

                // An account with no backslash becomes the computer account; for example, svc
                // found on WFE1 becomes WFE1$.
                if (indexOfDelimiter == -1)
                {
                    SPSO12Log.Debug("WindowsAccountUtility.ConvertRawAccountToPermissionAcount() Account {0} is not a Domain User, does not contain \"\\\"", rawAccount);
                    rawAccount = rawAccountResidenceMachineName + '$';
                    SPSO12Log.Debug("WindowsAccountUtility.ConvertRawAccountToPermissionAcount() Account Change to {0}", rawAccount);
                }
                else if (rawAccount.ToUpper().StartsWith(localInternalNTUserName.ToUpper()))
                {
                    SPSO12Log.Debug("WindowsAccountUtility.ConvertRawAccountToPermissionAcount() Account {0} is not a Domain User, start with {1}", rawAccount, localInternalNTUserName);
                    rawAccount = rawAccountResidenceMachineName + '$';
                    SPSO12Log.Debug("WindowsAccountUtility.ConvertRawAccountToPermissionAcount() Account Change to {0}", rawAccount);
                }
                else if (isOSWin7Or2008R2Later && rawAccount.ToUpper().StartsWith(localNTServiceName.ToUpper()))
                {
                    SPSO12Log.Debug("WindowsAccountUtility.ConvertRawAccountToPermissionAcount() Account {0} is not a Domain User, start with {1}", rawAccount, localNTServiceName);
                    rawAccount = rawAccountResidenceMachineName + '$';
                    SPSO12Log.Debug("WindowsAccountUtility.ConvertRawAccountToPermissionAcount() Account Change to {0}", rawAccount);
                }
                else
                {
                    // Any other account containing a backslash is kept unchanged as a domain
                    // account.
                    SPSO12Log.Debug("WindowsAccountUtility.ConvertRawAccountToPermissionAcount() Account {0} is a Domain User", rawAccount);
                }
            }

            // Build Account and Machine name permission list.
            Guid guid2 = Guid.NewGuid();
            // No check for an existing entry is made, so an account gathered more than once is
            // output more than once.
            m_AccountDictionary.Add(guid2, rawAccount);
            m_MachineDictionary.Add(guid2, rawAccountResidenceMachineName);

            SPSO12Log.Verbose("WindowsAccountUtility.ConvertRawAccountToPermissionAcount() Exited");
        }

        // sharedFolderResidenceMachineName has folder /Backup folder
        internal void GetSharedFolderPermissionAccountListForRestore(SPSO12StringArrayList accountList)
        {
            // Gathers only the current process and central administration accounts, with no tree
            // walk and no service lookups, then outputs every entry this instance holds.
            SPSO12Log.Verbose("WindowsAccountUtility.GetSharedFolderPermissionAccountListForRestore() Entered");
            GetCurrentProcessAccount();
            GetFarmAdministrationWebApplicationApplicationPoolAccount();

            foreach (KeyValuePair<Guid, string> kvp in m_AccountDictionary)
            {
                if (m_IncludeMachineName)
                {
                    accountList.AddString(String.Format(IncludeMachineNameFormat, kvp.Value, m_MachineDictionary[kvp.Key]));
                }
                else
                {
                    accountList.AddString(kvp.Value);
                }
            }
            SPSO12Log.Verbose("WindowsAccountUtility.GetSharedFolderPermissionAccountListForRestore() Exited");
        }
    }
}
