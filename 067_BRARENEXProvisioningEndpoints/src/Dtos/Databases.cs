/*
 * Request and reply shapes for the database endpoints. DatabaseBasePDto names the server, its
 * admin account, the database and its login, and the create, backup and move requests each extend
 * it with one field. The other classes wrap single results such as name lists, a size or a root
 * path. The Rbx namespace carries a server's databases with a backup path, and a list of error
 * texts.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Databases
{
    public class DatabaseBasePDto
    {
        public string DatabaseServerType { get; set; }
        public string ServerName { get; set; }
        public string AdminName { get; set; }
        public string AdminPassword { get; set; }
        public string DatabaseName { get; set; }
        public string LoginName { get; set; }
        public string LoginPassword { get; set; }
    }

    public class CreateDatabasePDto : DatabaseBasePDto
    {
        /// <summary>
        /// Size of the new database in megabytes.
        /// </summary>
        public long SizeMb { get; set; }
    }

    public class BackupDatabasePDto : DatabaseBasePDto
    {
        public string BackupPath { get; set; }
    }

    public class MoveDatabase : DatabaseBasePDto
    {
        public string NewPath { get; set; }
    }

    public class ConnectivityPDto
    {
        public bool Connected { get; set; }
        public string Message { get; set; }
    }

    public class DatabasesPDto
    {
        public string[] Databases { get; set; }
    }

    public class DatabaseLoginsPDto
    {
        public string[] Logins { get; set; }
    }

    public class UsersPDto
    {
        public string[] Users { get; set; }
    }

    public class DatabaseSizePDto
    {
        public long SizeMb { get; set; }
    }

    public class DatabaseRootPath
    {
        public string RootPath { get; set; }
    }
}

namespace BRARENEX.Common.Provisioning.Dtos.Rbx
{
    public class RbxDatabasesPDto
    {
        public string ServerName { get; set; }
        public string[] Databases { get; set; }
        public string BackupPath { get; set; }
    }

    public class RbxErrorsPDto
    {
        public string[] Errors { get; set; }
    }
}
