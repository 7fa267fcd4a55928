/*
 * Exposes HTTP endpoints under the databases prefix for managing databases and database users,
 * covering listing, detail, create, import, size update, delete, linking users and databases,
 * connectivity tests, and backup, shrink and restore tasks. Each action is a thin pass-through: it
 * fills in a default search object when the query binds to null, picks an acting user id, calls
 * one method of the injected database transaction and hands the result to ProcessResponse from
 * BaseController. ValidateRights applies to every action through the class attribute, while
 * ValidateModel and Audit are added per action.
 */
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Databases;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using System.Net.Http;
using System.Web.Http;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Every route below is relative to this prefix, so Route("") answers at databases and
    /// Route("{databaseId:int:min(1)}/backup") answers at databases/5/backup for id 5.
    /// </summary>
    [RoutePrefix("databases")]
    [ValidateRights]
    public class DatabasesController : BaseController
    {
        /// <summary>
        /// Permissions transaction supplied through the constructor and held read-only for the
        /// controller's lifetime.
        /// </summary>
        private readonly IUserPermissionsTransaction _userPermTransation;
        /// <summary>
        /// The database transaction
        /// </summary>
        private readonly IDatabasesTransaction _dbTransaction;
        /// <summary>
        /// The user transaction
        /// </summary>
        private readonly IUserTransaction _userTransaction;
        /// <summary>
        /// The websites transaction
        /// </summary>
        private readonly IWebsitesTransaction _websitesTransaction;
        /// <summary>
        /// The email helper transaction
        /// </summary>
        private readonly IEmailHelperTransaction _emailHelperTransaction;
        /// <summary>
        /// The servers transaction
        /// </summary>
        private readonly IServersTransaction _serversTransaction;
        /// <summary>
        /// The provider transaction
        /// </summary>
        private readonly IProviderTransaction _providerTransaction;
        /// <summary>
        /// The customer setting transaction
        /// </summary>
        private readonly ICustomerSettingTransaction _customerSettingTransaction;

        /// <summary>
        /// Receives every transaction through constructor injection and stores each one in its
        /// readonly field as given, so a null argument is kept as null.
        /// </summary>
        public DatabasesController(IDatabasesTransaction databaseTransaction
            , IUserPermissionsTransaction userPermTransaction
            , IUserTransaction userTransaction
            , IWebsitesTransaction websitesTransaction
            , IEmailHelperTransaction emailHelperTransaction
            , IServersTransaction serversTransaction
            , IProviderTransaction providerTransaction
            , ICustomerSettingTransaction customerSettingTransaction)
        {
            _dbTransaction = databaseTransaction;
            _userPermTransation = userPermTransaction;
            _userTransaction = userTransaction;
            _websitesTransaction = websitesTransaction;
            _emailHelperTransaction = emailHelperTransaction;
            _serversTransaction = serversTransaction;
            _providerTransaction = providerTransaction;
            _customerSettingTransaction = customerSettingTransaction;

        }

        [Route("")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage ListAllDatabases([FromUri] DatabaseSearchDto searchDto)
        {
            // When the query string binds to no object, an empty DatabaseSearchDto is passed
            // instead, so the transaction never receives a null search.
            return ProcessResponse(_dbTransaction.ListDatabases(ConditionalApiUserId, searchDto ?? new DatabaseSearchDto()));
        }

        /// <summary>
        /// The min(1) constraint makes a request such as users/0/assigned-databases match no route
        /// here, so this action only sees ids of 1 or more.
        /// </summary>
        [Route("users/{databaseUserId:int:min(1)}/assigned-databases")]
        [HttpGet]
        public HttpResponseMessage GetUsersAssignedDatabase(int databaseUserId)
        {
            return ProcessResponse(_dbTransaction.GetUserDatabases(ConditionalApiUserId, databaseUserId));
        }

        [Route("")]
        [ValidateModel]
        [HttpPost]
        [Audit("Databases", "AddDatabase", "", "input.DisplayName")]
        public HttpResponseMessage AddDatabase(DatabaseDto input)
        {
            // The acting id falls back to the body's OwnerId whenever ConditionalApiUserId is zero
            // or negative. For example, ConditionalApiUserId 0 with OwnerId 12 adds the database
            // for 12, while ConditionalApiUserId 7 overrides any OwnerId.
            return ProcessResponse(_dbTransaction.AddDatabase(ConditionalApiUserId > 0 ? ConditionalApiUserId : input.OwnerId, input));
        }

        [Route("{databaseId:int:min(1)}")]
        [HttpGet]
        public HttpResponseMessage GetDatabaseDetail(int databaseId)
        {
            return ProcessResponse(_dbTransaction.GetDatabase(ConditionalApiUserId, databaseId));
        }


        [Route("{databaseId:int:min(1)}")]
        [ValidateModel]
        [HttpPut]
        [Audit("Database", "UpdateDatabase", "input.DatabaseId", "")]
        public HttpResponseMessage UpdateDatabase(int databaseId, UpdateDatabaseDto input)
        {
            // Only SizeMb from the body is forwarded, and the database id comes from the route
            // rather than from the body.
            return ProcessResponse(_dbTransaction.UpdateDatabaseSize(ConditionalApiUserId, databaseId, input.SizeMb));
        }

        [Route("{databaseId:int:min(1)}")]
        [HttpDelete]
        [Audit("Database", "DeleteDatabase", "databaseId", "")]
        public HttpResponseMessage DeleteDatabase(int databaseId)
        {
            return ProcessResponse(_dbTransaction.DeleteDatabase(ConditionalApiUserId, databaseId));
        }

        [Route("{databaseId:int:min(1)}/assign")]
        [ValidateModel]
        [HttpPut]
        [Audit("Database", "AssignUserstoDatabase", "input.DatabaseId", "")]
        public HttpResponseMessage AssignUserstoDatabase(int databaseId, AssignUserstoDatabaseDto input)
        {
            // The DatabaseUserIds list from the body is handed over unchanged, together with the
            // route id of the database.
            return ProcessResponse(_dbTransaction.AssignUsersToDatabase(ConditionalApiUserId, databaseId, input.DatabaseUserIds));
        }

        [Route("{databaseId:int:min(1)}/connectivity")]
        [ValidateModel]
        [HttpPost]
        [Audit("Databases", "TestDatabaseConnectivity", "", "input.DisplayName")]
        public HttpResponseMessage TestDatabaseConnectivity(int databaseId, DatabaseConnectivityDto input)
        {
            // The whole connectivity body goes to the transaction along with the route id.
            return ProcessResponse(_dbTransaction.TestDatabaseConnectivity(ConditionalApiUserId, databaseId, input));
        }

        /// <summary>
        /// The literal segment system does not clash with the numeric detail route, because that
        /// route only matches integers of at least 1.
        /// </summary>
        [Route("system")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage ListSystemDatabases([FromUri]ImportDatabaseSearchDto searchDto)
        {
            searchDto = searchDto ?? new ImportDatabaseSearchDto();
            // Unlike the other reads, no acting user id is passed, so the result depends only on
            // the search object.
            return ProcessResponse(_dbTransaction.GetSystemDatabases(searchDto));
        }


        [Route("import")]
        [ValidateModel]
        [HttpPost]
        [Audit("Databases", "ImportDatabase", "", "input.DisplayName")]
        public HttpResponseMessage ImportDatabase(ImportDatabaseDto input)
        {
            // Uses the same owner fallback as AddDatabase: the body's OwnerId is used only when
            // ConditionalApiUserId is not positive.
            return ProcessResponse(_dbTransaction.ImportDatabase(ConditionalApiUserId > 0 ? ConditionalApiUserId : input.OwnerId, input));
        }

        [Route("users")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage ListAllDatabaseUsers([FromUri] DatabaseUserSearchDto searchDto)
        {
            return ProcessResponse(_dbTransaction.ListDatabaseUsers(ConditionalApiUserId, searchDto ?? new DatabaseUserSearchDto()));
        }

        [Route("{databaseId:int:min(1)}/users/assigned-users")]
        [HttpGet]
        public HttpResponseMessage GetDatabasesAssignedUser(int databaseId)
        {
            return ProcessResponse(_dbTransaction.GetDatabaseUsers(ConditionalApiUserId, databaseId));
        }

        [Route("users")]
        [ValidateModel]
        [HttpPost]
        [Audit("Databases", "AddDatabase", "", "input.DisplayName")]
        public HttpResponseMessage AddDatabaseUser(DatabaseUserDto input)
        {
            // Uses the same owner fallback as AddDatabase: ConditionalApiUserId wins when it is
            // above zero, and otherwise the body's OwnerId is used.
            return ProcessResponse(_dbTransaction.AddDatabaseUser(ConditionalApiUserId > 0 ? ConditionalApiUserId : input.OwnerId, input));
        }

        [Route("users/{databaseUserId:int:min(1)}")]
        [HttpGet]
        public HttpResponseMessage GetDatabaseUserDetail(int databaseUserId)
        {
            return ProcessResponse(_dbTransaction.GetDatabaseUser(ConditionalApiUserId, databaseUserId));
        }

        [Route("users/{databaseUserId:int:min(1)}/change-password")]
        [ValidateModel]
        [HttpPut]
        [Audit("Database", "UpdateDatabase", "input.DatabaseId", "")]
        public HttpResponseMessage ChangePassword(int databaseUserId, UpdateDatabaseUserDto input)
        {
            // Only Password from the body is forwarded; the user id comes from the route.
            return ProcessResponse(_dbTransaction.ChangeDatabaseUserPassword(ConditionalApiUserId, databaseUserId, input.Password));
        }

        [Route("users/{databaseUserId:int:min(1)}")]
        [HttpDelete]
        [Audit("Database", "DeleteDatabase", "databaseUserId", "")]
        public HttpResponseMessage DeleteDatabaseUser(int databaseUserId)
        {
            return ProcessResponse(_dbTransaction.DeleteDatabaseUser(ConditionalApiUserId, databaseUserId));
        }

        [Route("users/{databaseUserId:int:min(1)}/assign")]
        [ValidateModel]
        [HttpPut]
        [Audit("Database", "AssignDatabasestoUser", "input.databaseUserId", "")]
        public HttpResponseMessage AssignDatabasestoUser(int databaseUserId, AssignDatabasestoUserDto input)
        {
            // The DatabaseIds list from the body is linked to the user named by the route id.
            return ProcessResponse(_dbTransaction.AssignDatabasesToUser(ConditionalApiUserId, databaseUserId, input.DatabaseIds));
        }

        /// <summary>
        /// users/system is matched literally, and users/{databaseUserId} cannot capture it because
        /// system is not an integer.
        /// </summary>
        [Route("users/system")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage ListSystemDatabaseUsers([FromUri] ImportDatabaseSearchDto searchDto)
        {
            searchDto = searchDto ?? new ImportDatabaseSearchDto();
            return ProcessResponse(_dbTransaction.GetSystemDatabaseUsers(searchDto));
        }

        [Route("{databaseId:int:min(1)}/action-history")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage ListAllDatabaseTasks(int databaseId, [FromUri] DatabaseTaskSearchDto searchDto)
        {
            // An empty DatabaseTaskSearchDto stands in when the query string binds to null, so the
            // history lookup always gets a search object.
            return ProcessResponse(_dbTransaction.GetDatabaseTasks(ConditionalApiUserId, databaseId, searchDto ?? new DatabaseTaskSearchDto()));
        }

        [Route("{databaseId:int:min(1)}/backup")]
        [ValidateModel]
        [HttpPost]
        [Audit("Databases", "BackupDatabase", "", "databaseId")]
        public HttpResponseMessage BackupDatabase(int databaseId)
        {
            // Backup, shrink and restore all go through RunDatabaseTask and are told apart only by
            // the task name string; backup and shrink pass null as the extra argument.
            return ProcessResponse(_dbTransaction.RunDatabaseTask(ConditionalApiUserId, databaseId, "Backup", null));
        }

        [Route("{databaseId:int:min(1)}/shrink")]
        [ValidateModel]
        [HttpPost]
        [Audit("Databases", "ShrinkDatabase", "", "databaseId")]
        public HttpResponseMessage ShrinkDatabase(int databaseId)
        {
            return ProcessResponse(_dbTransaction.RunDatabaseTask(ConditionalApiUserId, databaseId, "Shrink", null));
        }

        [Route("{databaseId:int:min(1)}/restore")]
        [ValidateModel]
        [HttpPost]
        [Audit("Databases", "RestoreDatabase", "", "databaseId")]
        public HttpResponseMessage RestoreDatabase(int databaseId, RestoreDatabaseDto input)
        {
            // Restore is the only task that sends an extra argument, which is the BackupName taken
            // from the request body.
            return ProcessResponse(_dbTransaction.RunDatabaseTask(ConditionalApiUserId, databaseId, "Restore", input.BackupName));
        }
    }
}
