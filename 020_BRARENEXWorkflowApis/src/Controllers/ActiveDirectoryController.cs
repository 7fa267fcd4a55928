using AutoMapper;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models;
using BRARENEX.Workflow.Apis.Models.ActiveDirectory;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Controller responsible to handle API calls for active directory tab in define & manage details.
    /// </summary>
	[ValidateRights, RoutePrefix("active-directory")]
    public class ActiveDirectoryController : BaseController
    {
		private readonly IActiveDirectoryTransaction _activeDirectoryTransaction;
		private readonly IOrganizationTransaction _organizationTransaction;
		private readonly IUserPermissionsTransaction _userPermTransaction;

		/// <summary>
		/// Transactions are supplied through constructor injection, so each must be registered with
		/// the container for this controller to resolve.
		/// </summary>
		public ActiveDirectoryController(IActiveDirectoryTransaction activeDirectoryTransaction, IOrganizationTransaction organizationTransaction, IUserPermissionsTransaction userPermTransaction)
		{
			_activeDirectoryTransaction = activeDirectoryTransaction;
			_organizationTransaction = organizationTransaction;
			_userPermTransaction = userPermTransaction;
		}

        /// <summary>
        /// Get the OUs under the specified root domain.
        /// </summary>
        /// <param name="exchangeSettings"></param>
        /// <returns></returns>
        [Route("ous", Name = "GetAllOrganizationalUnits"), HttpPost]
        public HttpResponseMessage GetAllOrganizationalUnits(ExchangeSettingsDto exchangeSettings)
        {
            // Posted rather than fetched so the directory settings, which can hold credentials,
            // travel in the body instead of the URL.
            return CreateResponse(HttpStatusCode.OK, _activeDirectoryTransaction.GetAllOrganizationalUnits(exchangeSettings));
        }

        /// <summary>
        /// To check the connectivity to a specific domain.
        /// </summary>
        /// <param name="exchangeSettings"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("connect", Name = "CheckADConnectivity")]
        public HttpResponseMessage CheckADConnectivity(ExchangeSettingsDto exchangeSettings)
        {
            // Posted for the same reason as listing OUs: the settings sent to test the connection
            // may contain credentials.
            return _activeDirectoryTransaction.CheckConnectivity(exchangeSettings)
                ? ApiResponse("The domain controller answers.")
                : CreateErrorResponse(HttpStatusCode.BadRequest, $"The domain controller {exchangeSettings?.HostName} can't be reached with these credentials.");
        }

        /// <summary>
        /// Get the OUs under one level of the specified organization unit .
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="organizationalUnitDto"></param>
        /// <returns></returns>
        [Route("sub-ous/{organizationId:int:min(1)}", Name = "GetAllChildOrganizationalUnits"), HttpGet]
        public HttpResponseMessage GetAllChildOrganizationalUnits(int organizationId, [FromUri]OrganizationalUnitDto organizationalUnitDto)
        {
            // The route constraint rejects an organization id below 1 before this runs; the OU is
            // bound from the query string, so any password in it arrives encrypted.
            ValidateOrganization(_organizationTransaction, organizationId);
            return CreateResponse(HttpStatusCode.OK, _activeDirectoryTransaction.GetChildOrganizationalUnits(organizationId, organizationalUnitDto ?? new OrganizationalUnitDto()));
        }

        /// <summary>
        /// To get all the available Domain Controllers.
        /// </summary>
        /// <param name="adSettings"></param>
        /// <returns></returns>
        [Route("domain-controllers", Name = "GetActiveDirectoryDomainControllers"), HttpPost]
        public HttpResponseMessage GetActiveDirectoryDomainControllers(ActiveDirectorySettingsDto adSettings)
        {
            // Takes directory settings in the body, so domain controllers are found from the
            // supplied connection details.
            return CreateResponse(HttpStatusCode.OK, _activeDirectoryTransaction.GetDomainControllers(adSettings));
        }

        /// <summary>
        /// Adds a new AD trust.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPost, Route("trust"), ValidateModel, Audit("ActiveDirectory", "AddTrustedActiveDirectory", "", "input.DisplayName")]
        public HttpResponseMessage AddTrustedActiveDirectory(ActiveDirectoryDto input)
        {
            // The audit entry is labelled with the trust's display name from the input, and model
            // validation runs before this body.
            return CreateResponse(HttpStatusCode.Created, _activeDirectoryTransaction.AddTrust(input));
        }

        /// <summary>
        /// Edits a trusted active directory.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("trust"), HttpPut, ValidateModel, Audit("ActiveDirectory", "EditTrustedActiveDirectory", "", "input.DisplayName")]
        public HttpResponseMessage EditTrustedActiveDirectory(ActiveDirectoryDto input)
        {
            // Shares the route with add and differs only by verb, so PUT updates an existing trust
            // and POST creates one.
            var trust = _activeDirectoryTransaction.UpdateTrust(input);
            return trust == null ? NotFound() : CreateResponse(HttpStatusCode.OK, trust);
        }

        /// <summary>
        /// Get all trusted active directories details. 
        /// </summary>
        /// <param name="searchDto"></param>
        /// <returns></returns>
        [Route("trust"), HttpGet, ValidateModel]
        public HttpResponseMessage GetAllTrustedActiveDirectories([FromUri]ActiveDirectorySearchDto searchDto)
        {
            // Search criteria come from the query string and are validated as a model before the
            // lookup.
            return CreateResponse(HttpStatusCode.OK, _activeDirectoryTransaction.GetAllTrusts(searchDto ?? new ActiveDirectorySearchDto()));
        }

        /// <summary>
        /// Get trusted active directory details by id. 
        /// </summary>
        /// <param name="activeDirectoryTrustId"></param>
        /// <returns></returns>
        [Route("trust/{activeDirectoryTrustId:int:min(1)}", Name = "GetTrustedActiveDirectoryDetails"), HttpGet]
        public HttpResponseMessage GetTrustedActiveDirectoryDetails(int activeDirectoryTrustId)
        {
            // Ids below 1 fail the route constraint and never reach this method.
            var trust = _activeDirectoryTransaction.GetTrust(activeDirectoryTrustId);
            return trust == null ? NotFound() : CreateResponse(HttpStatusCode.OK, trust);
        }

        /// <summary>
        /// Delete the trusted active directory.
        /// </summary>
        /// <param name="activeDirectoryTrustId"></param>
        /// <returns></returns>
        [HttpDelete, Route("trust/{activeDirectoryTrustId:int:min(1)}"), Audit("ActiveDirectory", "DeleteTrustedActiveDirectory", "activeDirectoryTrustId", "")]
        public HttpResponseMessage DeleteTrustedActiveDirectory(int activeDirectoryTrustId)
        {
            // Audited by the route id, because a delete request has no body to name the trust.
            return _activeDirectoryTransaction.DeleteTrust(activeDirectoryTrustId) ? ApiResponse("The trust has been deleted.") : NotFound();
        }

        /// <summary>
        /// Get all organizations under trusted AD.
        /// </summary>
        /// <returns></returns>
        [Route("trust/{activeDirectoryTrustId:int:min(1)}/organizations"), ValidateModel, HttpGet]
        public HttpResponseMessage GetActiveDirectoryTrustOrganizations(int activeDirectoryTrustId)
        {
            // Lists the organizations currently linked to the trust given in the route.
            var organizations = _activeDirectoryTransaction.GetTrustOrganizations(activeDirectoryTrustId);
            return organizations == null ? NotFound() : CreateResponse(HttpStatusCode.OK, organizations);
        }

        /// <summary>
        /// Associate/remove organization to/from trust AD.
        /// </summary>
        /// <returns></returns>
        [HttpPost, Route("trust/{activeDirectoryTrustId:int:min(1)}/organizations"), ValidateModel, Audit("ActiveDirectory", "AddRemoveTrustOrganizations", "", "")]
        public HttpResponseMessage AddRemoveTrustOrganizations(int activeDirectoryTrustId, ActiveDirectoryTrustOrganizationListDto input)
        {
            // One call both links and unlinks organizations, so the list in the body describes
            // each change for the trust named in the route.
            foreach (var organization in input.Organizations)
                ValidateOrganization(_organizationTransaction, organization.OrganizationId);
            return CreateResponse(HttpStatusCode.OK, _activeDirectoryTransaction.AddRemoveTrustOrganizations(activeDirectoryTrustId, input));
        }
    }
}
