/*
 * Serves the domain-tlds HTTP endpoints for creating, reading, updating, deleting and searching
 * top-level domain records, plus a read-only listing of TLD prices. Record operations go through
 * the TLD transaction and the price listing through the TLD prices transaction, and any exception
 * becomes a response built by the base controller's HandleDalExceptions. Creation answers 201
 * Created with a Location header built from the named GetTLDDetails route.
 */
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Common;
using BRARENEX.Workflow.Apis.Models.DomainTLDs;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// The class-level prefix and ValidateRights filter apply to every action here.
    /// </summary>
    [RoutePrefix("domain-tlds")]
    [ValidateRights]
    public class DomainTLDsController : BaseController
    {
        /// <summary>
        /// Handles add, edit, delete, detail and search for TLD records.
        /// </summary>
        private readonly IDomainTLDsTransaction _domainTldTransaction;
        /// <summary>
        /// Used only by GetTLDAllPrices, for the price counts and rows.
        /// </summary>
        private readonly IDomainTLDPricesTransaction _domainPricesTransaction;
        private readonly IUserPermissionsTransaction _userPermissionsTransaction;

        public DomainTLDsController(IDomainTLDsTransaction domainTldTransaction,
                                    IDomainTLDPricesTransaction domainTldPricesTransaction,
                                    IUserPermissionsTransaction userPermTransaction)
        {
            _domainTldTransaction = domainTldTransaction;
            _domainPricesTransaction = domainTldPricesTransaction;
            _userPermissionsTransaction = userPermTransaction;
        }

        [Route("")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage GetAllDomainTLDs([FromUri]DomainTLDSearchDto searchDto)
        {
            try
            {
                // TotalAvailable and Results both use searchDto, while TotalInDB counts every TLD
                // regardless of the filter.
                var response =
                        new SearchResult<DomainTLDDto>
                        {
                            TotalAvailable =
                                _domainTldTransaction.GetTotalAvailableDomainTLDs(searchDto),

                            TotalInDB = _domainTldTransaction.GetTotalDomainTLDsInDB(),

                            Results = _domainTldTransaction.GetDomainTLDsBySearchId(searchDto)
                        };

                return Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        [Route("")]
        [HttpPost]
        [ValidateModel]
        [Audit("DomainTLDs", "AddTLD", "", "input.TLDName")]
        public HttpResponseMessage AddTLD(DomainTLDDto input)
        {
            try
            {
                // The id returned by DomainTLDAdd goes into the TLDId field of DomainIdInfo, the
                // same response type that registrations use for DomainRegId.
                int domainTld = _domainTldTransaction.DomainTLDAdd(input);

                var response = Request.CreateResponse(HttpStatusCode.Created, new DomainIdInfo { TLDId = domainTld });

                // This link depends on the route named GetTLDDetails and its tldId parameter;
                // renaming either breaks the Location header.
                response.Headers.Location = new Uri(Url.Link("GetTLDDetails", new { tldId = domainTld }), UriKind.Absolute);

                return response;
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        [Route("{tldId:int:min(1)}")]
        [HttpPut]
        [ValidateModel]
        [Audit("DomainTLDs", "UpdateTLD", "", "input.TLDName")]
        public HttpResponseMessage UpdateTLD(int tldId, DomainTLDDto input)
        {
            try
            {
                // The id comes from the route and the new values from the body; success returns
                // 204 with no body.
                _domainTldTransaction.DomainTLDEdit(tldId, input);

                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        [Route("{tldId:int:min(1)}")]
        [HttpDelete]
        [Audit("DomainTLDs", "DeleteTLD", "tldId", "")]
        public HttpResponseMessage DeleteTLD(int tldId)
        {
            try
            {
                _domainTldTransaction.DeleteTLD(tldId);

                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        /// <summary>
        /// The name given here is the one AddTLD uses to build its Location link.
        /// </summary>
        [Route("{tldId:int:min(1)}", Name = "GetTLDDetails")]
        [HttpGet]
        public HttpResponseMessage GetTLDDetails(int tldId)
        {
            try
            {
                var item = _domainTldTransaction.GetDomainTLDDetails(tldId);

                return Request.CreateResponse(HttpStatusCode.OK, item);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        /// <summary>
        /// The literal "prices" segment cannot clash with the {tldId} routes, because their int
        /// constraint rejects non-numeric text.
        /// </summary>
        [Route("prices")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage GetTLDAllPrices([FromUri]DomainTLDSearchDto searchDto)
        {
            try
            {
                // The price search takes the same DomainTLDSearchDto as the TLD search, and its
                // TotalInDB likewise ignores the filter.
                var response =
                        new SearchResult<DomainTLDPricesDto>
                        {
                            TotalAvailable =
                                 _domainPricesTransaction.GetTotalAvailableDomainTLDPrices(searchDto),

                            TotalInDB = _domainPricesTransaction.GetTotalDomainTLDPricesInDB(),

                            Results = _domainPricesTransaction.GetDomainTLDPricesBySearchId(searchDto)
                        };

                return Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }
    }
}
