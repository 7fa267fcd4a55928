// Stand-in for the control panel's backend (see InMemoryBackend.cs): the customers' databases and
// database logins, made and changed on the database servers through the DatabasesService
// provisioning endpoint; the panel keeps their records and the history of what was done to them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using AutoMapper;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Databases;
using BRARENEX.Provisioning.Endpoints.DatabasesService;
using BRARENEX.Workflow.Apis.Models.Databases;
using BRARENEX.Workflow.Apis.Models.Sites;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    public class DatabaseRecord : DatabaseDto, IRecord
    {
        public List<DatabaseTaskDto> Tasks { get; set; } = new List<DatabaseTaskDto>();
    }

    public class DatabaseUserRecord : DatabaseUserDto, IRecord
    {
    }

    public partial class InMemoryBackend : IDatabasesTransaction
    {
        public Table<DatabaseRecord> Databases { get; } = new Table<DatabaseRecord>();
        public Table<DatabaseUserRecord> DatabaseUsers { get; } = new Table<DatabaseUserRecord>();

        private DatabaseRecord Db(int conditionalApiUserId, int databaseId) =>
            Databases.Find(databaseId) is DatabaseRecord d && Owns(conditionalApiUserId, d.OwnerId) ? d : null;

        private DatabaseUserRecord DbUser(int conditionalApiUserId, int databaseUserId) =>
            DatabaseUsers.Find(databaseUserId) is DatabaseUserRecord u && Owns(conditionalApiUserId, u.OwnerId) ? u : null;

        /// <summary>What the endpoint is told of the server (its engine is the server's package).</summary>
        private T OnServer<T>(int serverId, T request) where T : DatabaseBasePDto
        {
            var server = Servers.Find(serverId);
            request.ServerName = server?.SystemName;
            request.DatabaseServerType = server?.PackageName;
            return request;
        }

        private static StatusPDto DbCall(Func<IDatabasesService, StatusPDto> call) => Provision("DatabasesService", call);

        private static ApiResult<T> Refused<T>(StatusPDto status) => Refused<T>(HttpStatusCode.Conflict, status.Message);

        private DatabaseUserDto UserDto(DatabaseUserRecord user)
        {
            var dto = Mapper.Map<DatabaseUserDto>(user);
            dto.Password = null;
            return dto;
        }

        public ApiResult<DatabaseConnectivityResultDto> CheckConnectivity(int serverId, DatabaseBaseDto databaseManager)
        {
            if (Servers.Find(serverId) == null)
                return NotFound<DatabaseConnectivityResultDto>($"No server {serverId}.");
            var request = OnServer(serverId, new DatabaseBasePDto { AdminName = databaseManager.AdminName, AdminPassword = databaseManager.AdminPassword });
            if (!string.IsNullOrEmpty(databaseManager.DatabaseServerType))
                request.DatabaseServerType = databaseManager.DatabaseServerType;
            var answer = Provision<IDatabasesService, ConnectivityPDto>("DatabasesService", db => db.CheckConnectivity(request));
            return Result(new DatabaseConnectivityResultDto { Connected = answer.Connected, Message = answer.Message });
        }

        public ApiResult<List<DatabaseDto>> ListDatabases(int conditionalApiUserId, DatabaseSearchDto searchDto) =>
            Result(Databases.All().Where(d => Owns(conditionalApiUserId, d.OwnerId) && (searchDto.ServerId == null || d.ServerId == searchDto.ServerId)
                && Contains(d.DisplayName, searchDto.DisplayName)).Select(Mapper.Map<DatabaseDto>).ToList());

        public ApiResult<List<DatabaseDto>> GetUserDatabases(int conditionalApiUserId, int databaseUserId) => DbUser(conditionalApiUserId, databaseUserId) is DatabaseUserRecord user
            ? Result(user.DatabaseIds.Select(Databases.Find).Where(d => d != null).Select(Mapper.Map<DatabaseDto>).ToList())
            : NotFound<List<DatabaseDto>>($"No database user {databaseUserId}.");

        public ApiResult<DatabaseDto> AddDatabase(int ownerId, DatabaseDto input)
        {
            if (Servers.Find(input.ServerId) == null)
                return NotFound<DatabaseDto>($"No server {input.ServerId}.");
            var status = DbCall(db => db.CreateDatabase(OnServer(input.ServerId, new CreateDatabasePDto { DatabaseName = input.DisplayName, SizeMb = input.SizeMb })));
            if (!status.Success)
                return Refused<DatabaseDto>(status);
            var record = Mapper.Map<DatabaseRecord>(input);
            record.Id = 0;
            record.OwnerId = ownerId;
            record.Tasks.Add(new DatabaseTaskDto { Action = "Create", Time = DateTime.UtcNow, Result = status.Message });
            return Result(Mapper.Map<DatabaseDto>(Databases.Add(record)));
        }

        public ApiResult<DatabaseDto> GetDatabase(int conditionalApiUserId, int databaseId) =>
            Db(conditionalApiUserId, databaseId) is DatabaseRecord d ? Result(Mapper.Map<DatabaseDto>(d)) : NotFound<DatabaseDto>($"No database {databaseId}.");

        public ApiResult<DatabaseDto> UpdateDatabaseSize(int conditionalApiUserId, int databaseId, long sizeMb)
        {
            var database = Db(conditionalApiUserId, databaseId);
            if (database == null)
                return NotFound<DatabaseDto>($"No database {databaseId}.");
            var status = DbCall(db => db.UpdateDatabaseSize(OnServer(database.ServerId, new CreateDatabasePDto { DatabaseName = database.DisplayName, SizeMb = sizeMb })));
            if (!status.Success)
                return Refused<DatabaseDto>(status);
            database.SizeMb = sizeMb;
            return Result(Mapper.Map<DatabaseDto>(database));
        }

        public ApiResult<bool> DeleteDatabase(int conditionalApiUserId, int databaseId)
        {
            var database = Db(conditionalApiUserId, databaseId);
            if (database == null)
                return NotFound<bool>($"No database {databaseId}.");
            DbCall(db => db.DeleteDatabase(OnServer(database.ServerId, new DatabaseBasePDto { DatabaseName = database.DisplayName })));
            foreach (var user in DatabaseUsers.All())
                user.DatabaseIds.Remove(databaseId);
            return Result(Databases.Remove(databaseId));
        }

        /// <summary>Lets each login (of the database's server) use the database.</summary>
        private ApiResult<bool> Grant(DatabaseRecord database, DatabaseUserRecord user)
        {
            if (user.ServerId != database.ServerId)
                return Refused<bool>(HttpStatusCode.BadRequest, $"{user.DisplayName} is a login of another server.");
            var status = DbCall(db => db.AddLoginToDatabase(OnServer(database.ServerId, new DatabaseBasePDto { DatabaseName = database.DisplayName, LoginName = user.DisplayName })));
            if (!status.Success)
                return Refused<bool>(status);
            if (!user.DatabaseIds.Contains(database.Id))
                user.DatabaseIds.Add(database.Id);
            return Result(true);
        }

        private ApiResult<T> GrantAll<T>(DatabaseRecord database, IEnumerable<DatabaseUserRecord> users, Func<T> result)
        {
            if (database == null || users.Any(u => u == null))
                return NotFound<T>("No such database or database user.");
            var refused = users.Select(u => Grant(database, u)).FirstOrDefault(r => !r.Success);
            return refused != null ? Refused<T>(refused.Status, refused.Message) : Result(result());
        }

        public ApiResult<DatabaseDto> AssignUsersToDatabase(int conditionalApiUserId, int databaseId, List<int> databaseUserIds)
        {
            var database = Db(conditionalApiUserId, databaseId);
            return GrantAll(database, databaseUserIds.Select(id => DbUser(conditionalApiUserId, id)).ToList(), () => Mapper.Map<DatabaseDto>(database));
        }

        public ApiResult<DatabaseUserDto> AssignDatabasesToUser(int conditionalApiUserId, int databaseUserId, List<int> databaseIds)
        {
            var user = DbUser(conditionalApiUserId, databaseUserId);
            var databases = databaseIds.Select(id => Db(conditionalApiUserId, id)).ToList();
            if (databases.Any(d => d == null))
                return NotFound<DatabaseUserDto>("No such database.");
            ApiResult<DatabaseUserDto> result = null;
            foreach (var database in databases)
                if (!(result = GrantAll(database, new[] { user }, () => UserDto(user))).Success)
                    return result;
            return result ?? (user == null ? NotFound<DatabaseUserDto>($"No database user {databaseUserId}.") : Result(UserDto(user)));
        }

        public ApiResult<DatabaseConnectivityResultDto> TestDatabaseConnectivity(int conditionalApiUserId, int databaseId, DatabaseConnectivityDto input)
        {
            var database = Db(conditionalApiUserId, databaseId);
            if (database == null)
                return NotFound<DatabaseConnectivityResultDto>($"No database {databaseId}.");
            var answer = Provision<IDatabasesService, ConnectivityPDto>("DatabasesService", db => db.CheckConnectivity(OnServer(database.ServerId,
                new DatabaseBasePDto { DatabaseName = database.DisplayName, LoginName = input.LoginName, LoginPassword = input.Password })));
            return Result(new DatabaseConnectivityResultDto { Connected = answer.Connected, Message = answer.Message });
        }

        public ApiResult<List<string>> GetSystemDatabases(ImportDatabaseSearchDto searchDto)
        {
            if (Servers.Find(searchDto.ServerId) == null)
                return NotFound<List<string>>($"No server {searchDto.ServerId}.");
            var held = Provision<IDatabasesService, DatabasesPDto>("DatabasesService", db => db.GetDatabases(OnServer(searchDto.ServerId, new DatabaseBasePDto()))).Databases ?? new string[0];
            return Result(held.Where(name => !Databases.All().Any(d => d.ServerId == searchDto.ServerId && string.Equals(d.DisplayName, name, StringComparison.OrdinalIgnoreCase))).ToList());
        }

        public ApiResult<DatabaseDto> ImportDatabase(int ownerId, ImportDatabaseDto input)
        {
            var system = GetSystemDatabases(new ImportDatabaseSearchDto { ServerId = input.ServerId });
            if (!system.Success || !system.Data.Contains(input.DisplayName, StringComparer.OrdinalIgnoreCase))
                return NotFound<DatabaseDto>($"Server {input.ServerId} holds no database {input.DisplayName} outside the panel.");
            var record = Databases.Add(new DatabaseRecord { DisplayName = input.DisplayName, ServerId = input.ServerId, OwnerId = ownerId });
            record.Tasks.Add(new DatabaseTaskDto { Action = "Import", Time = DateTime.UtcNow, Result = "Imported." });
            return Result(Mapper.Map<DatabaseDto>(record));
        }

        public ApiResult<List<DatabaseUserDto>> ListDatabaseUsers(int conditionalApiUserId, DatabaseUserSearchDto searchDto) =>
            Result(DatabaseUsers.All().Where(u => Owns(conditionalApiUserId, u.OwnerId) && (searchDto.ServerId == null || u.ServerId == searchDto.ServerId)
                && Contains(u.DisplayName, searchDto.DisplayName)).Select(UserDto).ToList());

        public ApiResult<List<DatabaseUserDto>> GetDatabaseUsers(int conditionalApiUserId, int databaseId) => Db(conditionalApiUserId, databaseId) != null
            ? Result(DatabaseUsers.All().Where(u => u.DatabaseIds.Contains(databaseId)).Select(UserDto).ToList())
            : NotFound<List<DatabaseUserDto>>($"No database {databaseId}.");

        public ApiResult<DatabaseUserDto> AddDatabaseUser(int ownerId, DatabaseUserDto input)
        {
            if (Servers.Find(input.ServerId) == null)
                return NotFound<DatabaseUserDto>($"No server {input.ServerId}.");
            var status = DbCall(db => db.CreateLogin(OnServer(input.ServerId, new DatabaseBasePDto { LoginName = input.DisplayName, LoginPassword = input.Password })));
            if (!status.Success)
                return Refused<DatabaseUserDto>(status);
            var record = Mapper.Map<DatabaseUserRecord>(input);
            record.Id = 0;
            record.OwnerId = ownerId;
            record.DatabaseIds = new List<int>();
            return Result(UserDto(DatabaseUsers.Add(record)));
        }

        public ApiResult<DatabaseUserDto> GetDatabaseUser(int conditionalApiUserId, int databaseUserId) =>
            DbUser(conditionalApiUserId, databaseUserId) is DatabaseUserRecord u ? Result(UserDto(u)) : NotFound<DatabaseUserDto>($"No database user {databaseUserId}.");

        public ApiResult<bool> ChangeDatabaseUserPassword(int conditionalApiUserId, int databaseUserId, string password)
        {
            var user = DbUser(conditionalApiUserId, databaseUserId);
            if (user == null)
                return NotFound<bool>($"No database user {databaseUserId}.");
            var status = DbCall(db => db.ChangeUserPassword(OnServer(user.ServerId, new DatabaseBasePDto { LoginName = user.DisplayName, LoginPassword = password })));
            return status.Success ? Result(true) : Refused<bool>(status);
        }

        public ApiResult<bool> DeleteDatabaseUser(int conditionalApiUserId, int databaseUserId)
        {
            var user = DbUser(conditionalApiUserId, databaseUserId);
            if (user == null)
                return NotFound<bool>($"No database user {databaseUserId}.");
            DbCall(db => db.DeleteLogin(OnServer(user.ServerId, new DatabaseBasePDto { LoginName = user.DisplayName })));
            return Result(DatabaseUsers.Remove(databaseUserId));
        }

        public ApiResult<List<string>> GetSystemDatabaseUsers(ImportDatabaseSearchDto searchDto)
        {
            if (Servers.Find(searchDto.ServerId) == null)
                return NotFound<List<string>>($"No server {searchDto.ServerId}.");
            var held = Provision<IDatabasesService, UsersPDto>("DatabasesService", db => db.GetUserList(OnServer(searchDto.ServerId, new DatabaseBasePDto()))).Users ?? new string[0];
            return Result(held.Where(name => !DatabaseUsers.All().Any(u => u.ServerId == searchDto.ServerId && string.Equals(u.DisplayName, name, StringComparison.OrdinalIgnoreCase))).ToList());
        }

        public ApiResult<List<DatabaseTaskDto>> GetDatabaseTasks(int conditionalApiUserId, int databaseId, DatabaseTaskSearchDto searchDto) => Db(conditionalApiUserId, databaseId) is DatabaseRecord d
            ? Result(d.Tasks.Where(t => string.IsNullOrEmpty(searchDto.Action) || string.Equals(t.Action, searchDto.Action, StringComparison.OrdinalIgnoreCase)).ToList())
            : NotFound<List<DatabaseTaskDto>>($"No database {databaseId}.");

        /// <summary>
        /// A backup is named "{database}-{time}.bak". A restore takes the name of the database's last
        /// backup (the endpoint's restore request carries no backup of its own: the server restores
        /// the last one).
        /// </summary>
        public ApiResult<DatabaseTaskDto> RunDatabaseTask(int conditionalApiUserId, int databaseId, string action, string backupName)
        {
            var database = Db(conditionalApiUserId, databaseId);
            if (database == null)
                return NotFound<DatabaseTaskDto>($"No database {databaseId}.");
            if (action == "Restore" && database.Tasks.LastOrDefault(t => t.Action == "Backup")?.Result != backupName)
                return Refused<DatabaseTaskDto>(HttpStatusCode.Conflict, $"{backupName} is not the last backup of {database.DisplayName}.");
            var backup = OnServer(database.ServerId, new BackupDatabasePDto { DatabaseName = database.DisplayName, BackupPath = $"{database.DisplayName}-{DateTime.UtcNow:yyyyMMddHHmmssfff}.bak" });
            var request = OnServer(database.ServerId, new DatabaseBasePDto { DatabaseName = database.DisplayName });
            var status = DbCall(db => action == "Backup" ? db.BackupDatabase(backup) : action == "Shrink" ? db.ShrinkDatabase(request) : db.RestoreDatabase(request));
            var task = new DatabaseTaskDto { Action = action, Time = DateTime.UtcNow, Result = action == "Backup" && status.Success ? backup.BackupPath : status.Message };
            database.Tasks.Add(task);
            return status.Success ? Result(task) : Refused<DatabaseTaskDto>(status);
        }
    }
}
