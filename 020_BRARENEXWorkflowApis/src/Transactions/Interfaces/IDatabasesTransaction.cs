/*
 * Declares database and database-user management: listing, adding, importing, resizing and
 * deleting databases and logins, linking them to each other, checking connectivity and running
 * maintenance tasks. Every result comes wrapped in ApiResult. Read and change calls take a
 * conditionalApiUserId, while add and import calls take an ownerId instead. The link between
 * databases and users can be set from either side, through AssignUsersToDatabase or
 * AssignDatabasesToUser.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IDatabasesTransaction
    {
        /// <summary>Whether the server's database engine accepts the given administrator (asked of its provisioning endpoint).</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Databases.DatabaseConnectivityResultDto> CheckConnectivity(int serverId, BRARENEX.Workflow.Apis.Models.Databases.DatabaseBaseDto databaseManager);
        /// <summary>
        /// Lists databases that match the search DTO for the given conditional API user.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Databases.DatabaseDto>> ListDatabases(int conditionalApiUserId, BRARENEX.Workflow.Apis.Models.Databases.DatabaseSearchDto searchDto);
        /// <summary>The databases the database user may use.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Databases.DatabaseDto>> GetUserDatabases(int conditionalApiUserId, int databaseUserId);
        /// <summary>Makes the database on its server (through the DatabasesService endpoint) for the owner.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Databases.DatabaseDto> AddDatabase(int ownerId, BRARENEX.Workflow.Apis.Models.Databases.DatabaseDto input);
        /// <summary>
        /// Reads one database by id for the conditional API user.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Databases.DatabaseDto> GetDatabase(int conditionalApiUserId, int databaseId);
        /// <summary>
        /// The new size is given in megabytes as a long.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Databases.DatabaseDto> UpdateDatabaseSize(int conditionalApiUserId, int databaseId, long sizeMb);
        /// <summary>
        /// Returns an ApiResult&lt;bool&gt; rather than the deleted DTO.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> DeleteDatabase(int conditionalApiUserId, int databaseId);
        /// <summary>
        /// Takes a list of database user ids for one database and returns that database's DTO.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Databases.DatabaseDto> AssignUsersToDatabase(int conditionalApiUserId, int databaseId, System.Collections.Generic.List<int> databaseUserIds);
        /// <summary>Whether the login can open the database (asked of the DatabasesService endpoint).</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Databases.DatabaseConnectivityResultDto> TestDatabaseConnectivity(int conditionalApiUserId, int databaseId, BRARENEX.Workflow.Apis.Models.Databases.DatabaseConnectivityDto input);
        /// <summary>The databases the server holds that the panel does not know.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<string>> GetSystemDatabases(BRARENEX.Workflow.Apis.Models.Databases.ImportDatabaseSearchDto searchDto);
        /// <summary>
        /// Takes an ownerId, like AddDatabase, rather than the conditional user id of the read and
        /// change calls, and returns the database DTO.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Databases.DatabaseDto> ImportDatabase(int ownerId, BRARENEX.Workflow.Apis.Models.Databases.ImportDatabaseDto input);
        /// <summary>
        /// Lists database users that match the search DTO; GetDatabaseUsers, by contrast, lists
        /// those for one database.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Databases.DatabaseUserDto>> ListDatabaseUsers(int conditionalApiUserId, BRARENEX.Workflow.Apis.Models.Databases.DatabaseUserSearchDto searchDto);
        /// <summary>The database users that may use the database.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Databases.DatabaseUserDto>> GetDatabaseUsers(int conditionalApiUserId, int databaseId);
        /// <summary>
        /// Adds a database user for the owner and returns it as a DTO.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Databases.DatabaseUserDto> AddDatabaseUser(int ownerId, BRARENEX.Workflow.Apis.Models.Databases.DatabaseUserDto input);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Databases.DatabaseUserDto> GetDatabaseUser(int conditionalApiUserId, int databaseUserId);
        /// <summary>
        /// Takes the new password as a string and returns an ApiResult&lt;bool&gt; rather than the
        /// user DTO.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> ChangeDatabaseUserPassword(int conditionalApiUserId, int databaseUserId, string password);
        /// <summary>
        /// Like DeleteDatabase, returns an ApiResult&lt;bool&gt;.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> DeleteDatabaseUser(int conditionalApiUserId, int databaseUserId);
        /// <summary>
        /// Counterpart of AssignUsersToDatabase, setting the link from the user's side with a list
        /// of database ids.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Databases.DatabaseUserDto> AssignDatabasesToUser(int conditionalApiUserId, int databaseUserId, System.Collections.Generic.List<int> databaseIds);
        /// <summary>The logins the server holds that the panel does not know.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<string>> GetSystemDatabaseUsers(BRARENEX.Workflow.Apis.Models.Databases.ImportDatabaseSearchDto searchDto);
        /// <summary>
        /// Returns DatabaseTaskDto items, the same type RunDatabaseTask returns, for one database
        /// and a search DTO.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Databases.DatabaseTaskDto>> GetDatabaseTasks(int conditionalApiUserId, int databaseId, BRARENEX.Workflow.Apis.Models.Databases.DatabaseTaskSearchDto searchDto);
        /// <summary>Runs "Backup", "Shrink" or "Restore" (of the backup named) on the database's server and records it.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Databases.DatabaseTaskDto> RunDatabaseTask(int conditionalApiUserId, int databaseId, string action, string backupName);
    }
}
