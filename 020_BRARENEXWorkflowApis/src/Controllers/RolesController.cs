namespace BRARENEX.Workflow.Apis.Controllers
{
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;
    using BRARENEX.Workflow.Apis.Attributes.Filters;
    using Transactions.Interfaces;

    /// <summary>
    /// Route prefixes match case-insensitively, so "server-roles" reaches this controller as well.
    /// </summary>
    [RoutePrefix("Server-Roles")]
    [ValidateRights]
    public class RolesController : BaseController
    {
        /// <summary>
        /// Both fields are typed as the same servers transaction interface, so the container
        /// decides whether they receive one instance or two.
        /// </summary>
        private readonly IServersTransaction rolesTransaction;

        private readonly IServersTransaction serverRolesTransaction;

        /// <summary>
        /// Initializes a new instance of the <see cref="RolesController" /> class.
        /// </summary>
        /// <param name="rolesTransaction">The roles transaction.</param>
        /// <param name="serverRolesTransaction">The server roles transaction</param>
        public RolesController(IServersTransaction rolesTransaction, IServersTransaction serverRolesTransaction)
        {
            this.rolesTransaction = rolesTransaction;
            this.serverRolesTransaction = serverRolesTransaction;
        }

        /// <summary>
        /// Method to retrieve all available roles
        /// </summary>
        /// <param name="roleName">search filter for role name(optional)</param>        
        /// <param name="rolesType">search filter for role type(optional)</param>
        /// <param name="clusterEnabled">search filter for cluster enabled(optional)</param>
        /// <returns>HttpResponseMessage instance</returns>
        [Route("", Name = "GetRoles")]
        [HttpGet]
        public HttpResponseMessage GetRoles([FromUri] string rolesType = "", string roleName = "", bool clusterEnabled = false)
        {
            return CreateResponse(HttpStatusCode.OK, rolesTransaction.GetRoles(rolesType, roleName, clusterEnabled));
        }

        /// <summary>
        /// Method to retrieve stats for role
        /// </summary>
        /// <returns>HttpResponseMessage instance</returns>
        [Route("stats")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage GetAllStats()
        {
            return CreateResponse(HttpStatusCode.OK, serverRolesTransaction.GetRolesStats());
        }
    }
}
