using System;
using System.Net;
using System.Web.Http;
using BRARENEX.Workflow.Apis.Controllers;
using System.Net.Http;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using Newtonsoft.Json;
using BRARENEX.Workflow.Apis.Models.DomainRegistrants;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// The rights filter applies to every action in this class, so no endpoint here is reachable
    /// without it. All routes sit under the "domain-registrant" prefix.
    /// </summary>
    [ValidateRights]
    [RoutePrefix("domain-registrant")]
    public class DomainRegistrantsController : BaseController
    {
        /// <summary>
        /// This is held read-only so it cannot be replaced after construction.
        /// </summary>
        private readonly IUserPermissionsTransaction _userPermTransaction;

        /// <summary>
        /// This is held read-only, like the permissions transaction above.
        /// </summary>
        private readonly IDomainRegistrantsTransaction _domainRegistrantsTransaction;

        /// <summary>
        /// Initializes a new instance of the<see cref="DomainRegistrantsController"/> class.
        /// </summary>
        /// <param name="domainRegistrantsTransaction">Instance of <see cref="IDomainRegistrantsTransaction"/>.</param>
        /// <param name="userPermTransaction">Instance of <see cref="IUserPermissionsTransaction"/>.</param>
        public DomainRegistrantsController(IDomainRegistrantsTransaction domainRegistrantsTransaction, IUserPermissionsTransaction userPermTransaction)
        {
            _domainRegistrantsTransaction = domainRegistrantsTransaction;
            _userPermTransaction = userPermTransaction;
        }



        /// <summary>
        /// This method will Delete Registrant.
        /// </summary>
        /// <param name="registrantId">registrant id.</param>
        /// <returns>Delete Registrant</returns>
        [Route("{registrantId:int:min(1)}")]
        [Audit("DomainRegistrants", "DeleteRegistrant", "registrantId", "")]
        [HttpDelete]
        public HttpResponseMessage DeleteRegistrant(int registrantId)
        {
            // DELETE, GET and PUT share the "{registrantId}" template and are told apart only by
            // HTTP verb. The min(1) constraint means an id of zero or below matches none of them
            // and gets no route.
            try
            {
                _domainRegistrantsTransaction.DeleteRegistrant(registrantId);
                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        /// <summary>
        /// Gets Domain Registrant Details (Email address, Phone Number, etc) based on the Registrant ID.
        /// </summary>
        /// <param name="registrantId">PK of Registrant.</param>
        /// <returns>Domain Registrant Details ( Email address, Phone Number, etc)</returns>
        [Route("{registrantId:int:min(1)}", Name = "GetDomainRegistrantDetails")]
        [HttpGet]
        public HttpResponseMessage GetDomainRegistrantDetails(int registrantId)
        {
            // The route name "GetDomainRegistrantDetails" lets other actions build links to this
            // endpoint. Renaming it breaks any link generation that refers to it.
            try
            {
                var item = _domainRegistrantsTransaction.GetDomainRegistrantDetails(registrantId);
                return Request.CreateResponse(HttpStatusCode.OK, item);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        /// <summary>
        /// This method update domain registrant status.
        /// </summary>
        /// <param name="registrantId">registrant id.</param>
        /// <param name="input">Instance of <see cref="DomainRegistrantEnableDisableDto"/>.</param>
        /// <returns>Return updated status</returns>
        [Audit("DomainTLDs", "UpdateTLD", "", "input.TLDName")]
        [ValidateModel]
        [Route("{registrantId:int:min(1)}")]
        [HttpPut]
        public HttpResponseMessage UpdateDomainRegistrant(int registrantId, DomainRegistrantEnableDisableDto input)
        {
            // The registrant id comes from the route and the enable/disable state from the body.
            // The model filter rejects an invalid body before this runs.
            try
            {
                _domainRegistrantsTransaction.UpdateDomainRegistrant(registrantId, input);
                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        #region Registrant Configuration

        /// <summary>
        /// Gets all domain registrant configuration.
        /// </summary>
        /// <param name="registrantId">registrant id.</param>
        /// <param name="searchDto"><see cref="DomainRegistrantSearchDto"/> searching criteria.</param>
        /// <returns>return all domain registrant configuration.</returns>
        [HttpGet]
        [ValidateModel]
        [Route("configuration/{registrantId:int:min(0)}")]
        public HttpResponseMessage GetDomainRegistrantConfiguration(int registrantId, [FromUri]DomainRegistrantSearchDto searchDto)
        {
            // Unlike the delete, details and update routes, this one uses min(0), so a registrant
            // id of zero is accepted here. The literal "configuration" segment never clashes with
            // "{registrantId:int}", because the int constraint excludes non-numeric segments.
            try
            {
                var items = _domainRegistrantsTransaction.GetDomainRegistrantConfiguration(registrantId);
                return Request.CreateResponse(HttpStatusCode.OK, items);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        /// <summary>
        /// Add/Configure domain registrant configuration.
        /// </summary>
        /// <param name="input">Instance of <see cref="DomainRegistrantConfigurationDto"/>.</param>
        /// <returns>Return bool.<see cref="bool"/>.</returns>
        [Route("configuration")]
        [Audit("DomainRegistrants", "AddDomainRegistrantConfiguration", "DomainRegId", "")]
        [ValidateModel]
        [HttpPost]
        public HttpResponseMessage AddDomainRegistrantConfiguration(DomainRegistrantConfigurationDto input)
        {
            // The audit entry keys on DomainRegId taken from the posted body, since this route
            // carries no id.
            try
            {
                int registrantId = _domainRegistrantsTransaction.AddDomainRegistrantConfiguration(input);
                return Request.CreateResponse(HttpStatusCode.Created, new { RegistrantId = registrantId });
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }
        #endregion Registrant Configuration

        #region Registrant Privacy

        /// <summary>
        /// Update registrant privacy.
        /// </summary>
        /// <param name="input">Instance of <see cref="DomainRegistrantPrivacyDto"/>.</param>
        /// <returns>Return bool.</returns>
        [ValidateModel]
        [Audit("DomainRegistrants", "SetDomainRegistrantPrivacy", "DomainRegId", "")]
        [Route("privacy")]
        [HttpPost]
        public HttpResponseMessage SetDomainRegistrantPrivacy(DomainRegistrantPrivacyDto input)
        {
            // This is a POST without an id in the route. The audit reads DomainRegId from the
            // body, as the configuration save does.
            try
            {
                _domainRegistrantsTransaction.SetDomainRegistrantPrivacy(input);
                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        /// <summary>
        /// Gets registrant privacy.
        /// </summary>
        /// <param name="registrantId">Registrant Id.</param>
        /// <param name="searchDto">Instance of <see cref="DomainRegistrantPrivacySearchDto"/> search criteria.</param>
        /// <returns>Returns registrant privacy.</returns>
        [Route("privacy/{registrantId:int:min(0)}")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage GetDomainRegistrantPrivacy(int registrantId, [FromUri]DomainRegistrantPrivacySearchDto searchDto)
        {
            // This also allows a registrant id of zero through min(0), matching the configuration
            // read route.
            try
            {
                var items = _domainRegistrantsTransaction.GetDomainRegistrantPrivacy(registrantId);
                return Request.CreateResponse(HttpStatusCode.OK, items);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }
        #endregion Registrant Privacy

        /// <summary>
        /// Gets all the registrant
        /// </summary>
        /// <param name="searchDto">instance of <see cref="DomainRegistrantSearchDto"/> search criteria.</param>
        /// <returns>returns all registrant.</returns>
        [Route("")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage GetAllDomainRegistrants([FromUri]DomainRegistrantSearchDto searchDto)
        {
            // The empty template maps to the prefix itself. Search criteria bind from the query
            // string through FromUri.
            try
            {
                var items = _domainRegistrantsTransaction.GetAllDomainRegistrants(searchDto ?? new DomainRegistrantSearchDto());
                return Request.CreateResponse(HttpStatusCode.OK, items);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }
    }
}
