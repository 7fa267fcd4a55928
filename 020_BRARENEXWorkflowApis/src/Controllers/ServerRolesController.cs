/*
 * Exposes HTTP endpoints under the "servers" prefix for listing, reading, deleting and adding or
 * updating the roles attached to a server, testing a database connection, and fetching
 * role-specific settings for web, Office 365, SharePoint, Exchange and Skype roles. Each action
 * passes its route or body values straight to an injected transaction object and wraps the
 * returned result in an HTTP response through BaseController's ProcessResponse or ApiResponse. The
 * action methods hold no state of their own beyond the dependencies set in the constructor.
 */
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Common;
using BRARENEX.Workflow.Apis.Models.Databases;
using BRARENEX.Workflow.Apis.Models.ServerRoles;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Applied at class level, so the rights check covers every action below, including the
    /// read-only settings lookups.
    /// </summary>
    [ValidateRights]
    [RoutePrefix("servers")]
    public class ServerRolesController : BaseController
    {
        /// <summary>
        /// These readonly fields are assigned once in the constructor and only read afterwards, so
        /// every request handled by this controller instance shares the same transaction objects.
        /// </summary>
        readonly IServersTransaction _serverRolesTransaction;
        readonly IDatabasesTransaction _databasesTransaction;
        readonly IVirtualizationServerTransaction _virtualizationServerTransaction;
        readonly IServerResourcesReportTransaction _serverResourcesReportTransaction;
        readonly IOrganizationTransaction _organizationTransaction;

        /// <summary>
        /// The dependencies arrive from whatever builds the controller; each one is stored as
        /// received.
        /// </summary>
        public ServerRolesController(
            IServersTransaction serverRolesTransaction,
            IDatabasesTransaction databasesTransaction,
            IVirtualizationServerTransaction virtualizationServerTransaction,
            IServerResourcesReportTransaction serverResourcesReportTransaction,
            IOrganizationTransaction organizationTransaction
            )
        {
            _serverRolesTransaction = serverRolesTransaction;
            _databasesTransaction = databasesTransaction;
            _virtualizationServerTransaction = virtualizationServerTransaction;
            _serverResourcesReportTransaction = serverResourcesReportTransaction;
            _organizationTransaction = organizationTransaction;
        }

        #region GET Methods

        /// <summary>
        /// <br />Gets the specified server roles
        /// </summary>
        [Route("{serverId:int:min(1)}/roles", Name = "GetServerRoles")]
        [HttpGet]
        public HttpResponseMessage GetServerRoles(int serverId)
        {
            // The int:min(1) constraint means a request such as servers/0/roles matches no route
            // here, so the transaction only ever sees a server id of 1 or more.
            return ProcessResponse(_serverRolesTransaction.GetServerRoles(serverId));
        }

        #region Delete Method

        /// <summary>
        /// Deletes ServerRole
        /// </summary>
        [Route("{serverId:int:min(1)}/roles/{roleId:int:min(1)}")]
        [Audit("ServerRoles", "DeleteServerRole", "serverRoleId", "")]
        [HttpDelete]
        public HttpResponseMessage DeleteServerRole(int serverId, int roleId)
        {
            // This action shares its URL template with GetServerRoleDetails and
            // AddUpdateServerRole; only the HTTP verb (DELETE, GET or POST) decides which of the
            // three runs.
            return ProcessResponse(_serverRolesTransaction.DeleteServerRole(serverId, roleId));
        }

        #endregion Delete Method

        /// <summary>
        /// Gets the specified server role
        /// </summary>
        [Route("{serverId:int:min(1)}/roles/{roleId:int:min(1)}", Name = "GetServerRoleDetails")]
        [HttpGet]
        public HttpResponseMessage GetServerRoleDetails(int serverId, int roleId)
        {
            // Both ids must be 1 or more for the route to match; the transaction receives the
            // server id and role id together.
            return ProcessResponse(_serverRolesTransaction.GetServerRole(serverId, roleId));
        }


        /// <summary>
        /// Adds new  OR Updates existing server role
        /// </summary>
        [Route("{serverId:int:min(1)}/roles/{roleId:int:min(1)}")]
        [ValidateModel]
        [HttpPost]
        [Audit("ServerRoles", "AddUpdateServerRole", "", "roleName")]
        public HttpResponseMessage AddUpdateServerRole(int serverId, int roleId, ServerRoleDto input)
        {
            // A POST with no body binds input as null; substituting an empty ServerRoleDto means
            // the transaction always receives an object. Whether this adds or updates a role is
            // left to the transaction.
            return ProcessResponse(_serverRolesTransaction.AddUpdateServerRole(serverId, roleId, input ?? new ServerRoleDto()));
        }


        /// <summary>
        /// Check Connectivity Of MySql Database
        /// </summary>
        [Route("{serverId:int:min(1)}/roles/Database/Connect")]
        [HttpGet]
        public HttpResponseMessage CheckConnectivity(
            int serverId, [FromUri] DatabaseBaseDto databaseManager
            )
        {
            // FromUri binds the connection details from the query string rather than the body,
            // which a GET requires; when nothing binds, an empty DatabaseBaseDto is passed instead
            // of null.
            return ProcessResponse(_databasesTransaction.CheckConnectivity(serverId, databaseManager ?? new DatabaseBaseDto()));
        }

        #endregion
        #region Get Server Limited Role
        /// <summary>
        /// Gets WebServer's limited Role Properties(Site's specific port, UserName, Password)
        /// </summary>
        [HttpGet]
        [Route("{serverRoleId:int:min(1)}/weblimitedrole", Name = "GetWebServerLimitedRoleProperties")]
        public HttpResponseMessage GetWebServerLimitedRoleProperties(int serverRoleId)
        {
            // Unlike the actions above, this uses ApiResponse, and the id in the route is a server
            // role id, not a server id, even though it sits under the servers prefix. The literal
            // "Web" selects which role's settings are returned.
            return ApiResponse(_serverRolesTransaction.GetServerSettingsByRole(serverRoleId, "Web"));
        }

        /// <summary>
        /// Gets Office 365 server's limited Role Properties(UserName, Password)
        /// </summary>
        [HttpGet]
        [Route("{serverRoleId:int:min(1)}/office365role", Name = "GetOffice365ServerLimitedRoleProperties")]
        public HttpResponseMessage GetOffice365ServerLimitedRoleProperties(int serverRoleId)
        {
            // Same lookup as the web role, with "Office365" as the role key.
            return ApiResponse(_serverRolesTransaction.GetServerSettingsByRole(serverRoleId, "Office365"));
        }

        /// <summary>
        /// Gets SharePoint server's limited Role Properties(UserName, Password)
        /// </summary>
        [HttpGet]
        [Route("{serverRoleId:int:min(1)}/sharepointrole", Name = "GetSharePointServerLimitedRoleProperties")]
        public HttpResponseMessage GetSharePointServerLimitedRoleProperties(int serverRoleId)
        {
            // Same lookup, keyed by "SharePoint".
            return ApiResponse(_serverRolesTransaction.GetServerSettingsByRole(serverRoleId, "SharePoint"));
        }

        /// <summary>
        /// Gets Exchange server's limited Role Properties(UserName, Password)
        /// </summary>
        [Route("{serverRoleId:int:min(1)}/exchangerole", Name = "GetExchangeServerLimitedRoleProperties")]
        [HttpGet]
        public HttpResponseMessage GetExchangeServerLimitedRoleProperties(int serverRoleId)
        {
            // Same lookup, keyed by "Exchange".
            return ApiResponse(_serverRolesTransaction.GetServerSettingsByRole(serverRoleId, "Exchange"));
        }

        #region Skype For Business Server

        /// <summary>
        /// Gets Skype server's limited Role Properties(Admin Server's IP, Services Names, UserName, Password)
        /// </summary>
        [Route("{serverRoleId:int:min(1)}/skyperole", Name = "GetSkypeServerLimitedRoleProperties")]
        [HttpGet]
        public HttpResponseMessage GetSkypeServerLimitedRoleProperties(int serverRoleId)
        {
            // Same lookup, keyed by "Skype"; the transaction decides which settings come back for
            // this key.
            return ApiResponse(_serverRolesTransaction.GetServerSettingsByRole(serverRoleId, "Skype"));
        }

        #endregion
        #endregion
    }
}
