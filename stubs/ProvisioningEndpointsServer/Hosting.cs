// Stand-in (see Endpoints.cs): the hosting operations of the FTP, DNS and database servers beyond
// making things: removing them, changing accounts, logins and what they may use, backups.
using System;
using System.Collections.Generic;
using System.Linq;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Databases;
using BRARENEX.Common.Provisioning.Dtos.DnsServer;
using BRARENEX.Common.Provisioning.Dtos.FtpServer;

namespace ProvisioningEndpointsServer
{
    public partial class Endpoints
    {
        private readonly Dictionary<string, FolderSecurityPDto> _ftpFolders = new Dictionary<string, FolderSecurityPDto>();
        /// <summary>Per server: its administrator (the first one it is handed), its logins and their passwords.</summary>
        private readonly Dictionary<string, DatabaseBasePDto> _admins = new Dictionary<string, DatabaseBasePDto>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> _logins = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>"server/database/login" of each login that may use a database.</summary>
        private readonly HashSet<string> _grants = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> _backups = new List<string>();

        private static StatusPDto Done(bool success, string message) => new StatusPDto { Success = success, Message = message };

        public StatusPDto DeleteFtpUser(string ftpServerType, string userName) =>
            Done(_ftpUsers.Remove(FtpKey(ftpServerType, userName)), "FTP user " + userName);

        private FtpResultPDto ChangeFtpUser(FtpUserPDto ftpUser, Action<FtpUserPDto> change)
        {
            if (!_ftpUsers.TryGetValue(FtpKey(ftpUser.FtpServerType, ftpUser.UserName), out var user))
                return new FtpResultPDto { Result = false, Message = "No FTP user " + ftpUser.UserName };
            change(user);
            return new FtpResultPDto { Result = true };
        }

        public FtpResultPDto EnableDisableFtpUser(FtpUserPDto ftpUser) => ChangeFtpUser(ftpUser, u => u.Enabled = ftpUser.Enabled);

        public FtpResultPDto ChangeFtpUserPassword(FtpUserPDto ftpUser) => ChangeFtpUser(ftpUser, u => u.Password = ftpUser.Password);

        public StatusPDto SetFtpPermissions(FolderSecurityPDto folderSecurity)
        {
            var key = FtpKey(folderSecurity.FtpServerType, folderSecurity.UserName);
            if (!_ftpUsers.ContainsKey(key))
                return Done(false, "No FTP user " + folderSecurity.UserName);
            _ftpFolders[key] = folderSecurity;
            return Done(true, "Rights of " + folderSecurity.UserName + " on " + folderSecurity.FolderPath + " set");
        }

        public StatusPDto DeleteDnsZone(DnsServerPDto dnsManager) =>
            Done(_dnsZones.Remove(ZoneKey(dnsManager)), "zone " + dnsManager.ZoneName);

        private CreateDatabasePDto Database(DatabaseBasePDto d) =>
            _databases.FirstOrDefault(x => x.ServerName == d.ServerName && string.Equals(x.DatabaseName, d.DatabaseName, StringComparison.OrdinalIgnoreCase));

        private static string Login(DatabaseBasePDto d) => d.ServerName + "/" + d.LoginName;

        private static string Grant(DatabaseBasePDto d) => d.ServerName + "/" + d.DatabaseName + "/" + d.LoginName;

        /// <summary>
        /// With a login: whether it exists with that password and may use the database. Else: whether
        /// the administrator is the server's (the first administrator a server is handed is its own).
        /// </summary>
        public ConnectivityPDto CheckConnectivity(DatabaseBasePDto databaseManager)
        {
            if (!string.IsNullOrEmpty(databaseManager.LoginName))
            {
                var ok = _logins.TryGetValue(Login(databaseManager), out var password) && password == databaseManager.LoginPassword && _grants.Contains(Grant(databaseManager));
                return new ConnectivityPDto { Connected = ok, Message = ok ? "Connected." : "Login failed for user '" + databaseManager.LoginName + "'." };
            }
            if (!_admins.TryGetValue(databaseManager.ServerName ?? "", out var admin))
                _admins[databaseManager.ServerName ?? ""] = admin = databaseManager;
            var connected = admin.AdminName == databaseManager.AdminName && admin.AdminPassword == databaseManager.AdminPassword;
            return new ConnectivityPDto { Connected = connected, Message = connected ? "Connected." : "Login failed for user '" + databaseManager.AdminName + "'." };
        }

        public StatusPDto DeleteDatabase(DatabaseBasePDto databaseManager)
        {
            var database = Database(databaseManager);
            _grants.RemoveWhere(g => g.StartsWith(databaseManager.ServerName + "/" + databaseManager.DatabaseName + "/", StringComparison.OrdinalIgnoreCase));
            return Done(database != null && _databases.Remove(database), "database " + databaseManager.DatabaseName);
        }

        public StatusPDto UpdateDatabaseSize(CreateDatabasePDto databaseManager)
        {
            var database = Database(databaseManager);
            if (database != null)
                database.SizeMb = databaseManager.SizeMb;
            return Done(database != null, "size of " + databaseManager.DatabaseName);
        }

        public StatusPDto CreateLogin(DatabaseBasePDto databaseManager)
        {
            var added = !_logins.ContainsKey(Login(databaseManager));
            if (added)
                _logins[Login(databaseManager)] = databaseManager.LoginPassword;
            return Status(added, "login " + databaseManager.LoginName);
        }

        public StatusPDto DeleteLogin(DatabaseBasePDto databaseManager)
        {
            _grants.RemoveWhere(g => g.StartsWith(databaseManager.ServerName + "/", StringComparison.OrdinalIgnoreCase) && g.EndsWith("/" + databaseManager.LoginName, StringComparison.OrdinalIgnoreCase));
            return Done(_logins.Remove(Login(databaseManager)), "login " + databaseManager.LoginName);
        }

        public StatusPDto ChangeUserPassword(DatabaseBasePDto databaseManager)
        {
            var known = _logins.ContainsKey(Login(databaseManager));
            if (known)
                _logins[Login(databaseManager)] = databaseManager.LoginPassword;
            return Done(known, "password of " + databaseManager.LoginName);
        }

        public UsersPDto GetUserList(DatabaseBasePDto databaseManager) => new UsersPDto
        {
            Users = _logins.Keys.Where(k => k.StartsWith(databaseManager.ServerName + "/", StringComparison.OrdinalIgnoreCase)).Select(k => k.Substring(k.IndexOf('/') + 1)).ToArray()
        };

        public StatusPDto AddLoginToDatabase(DatabaseBasePDto databaseManager)
        {
            var known = Database(databaseManager) != null && _logins.ContainsKey(Login(databaseManager));
            if (known)
                _grants.Add(Grant(databaseManager));
            return Done(known, databaseManager.LoginName + " on " + databaseManager.DatabaseName);
        }

        public StatusPDto RemoveLoginFromDatabase(DatabaseBasePDto databaseManager) =>
            Done(_grants.Remove(Grant(databaseManager)), databaseManager.LoginName + " off " + databaseManager.DatabaseName);

        public StatusPDto BackupDatabase(BackupDatabasePDto databaseManager)
        {
            if (Database(databaseManager) == null)
                return Done(false, "No database " + databaseManager.DatabaseName);
            _backups.Add(databaseManager.ServerName + "/" + databaseManager.DatabaseName + "/" + databaseManager.BackupPath);
            return Done(true, "Backed up to " + databaseManager.BackupPath);
        }

        public StatusPDto ShrinkDatabase(DatabaseBasePDto databaseManager) => Done(Database(databaseManager) != null, "shrink of " + databaseManager.DatabaseName);

        /// <summary>Restores the database from the last backup BackupDatabase made of it.</summary>
        public StatusPDto RestoreDatabase(DatabaseBasePDto databaseManager)
        {
            var backup = _backups.LastOrDefault(b => b.StartsWith(databaseManager.ServerName + "/" + databaseManager.DatabaseName + "/", StringComparison.OrdinalIgnoreCase));
            return Database(databaseManager) != null && backup != null
                ? Done(true, "Restored from " + backup.Substring(backup.LastIndexOf('/') + 1))
                : Done(false, "No backup of " + databaseManager.DatabaseName);
        }
    }
}
