/*
 * Serves the domain-registration HTTP endpoints: listing and searching registrations, checking
 * name availability, registering, renewing, locking, deleting, changing passwords and name
 * servers, and updating contacts. Each action hands its work to the injected domain registration
 * transaction inside a try block, so any exception becomes a response built by the base
 * controller's HandleDalExceptions. Before delegating, several actions enforce rules here: contact
 * validation on registration, a cap of 13 name servers, the lock and EPP code rule, and a 30-day
 * renewal window for some callers, each failing with 412 Precondition Failed. Registration answers
 * 201 Created with a Location header built from the named details route.
 */
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Helpers;
using BRARENEX.Workflow.Apis.Models.Common;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// The prefix and the ValidateRights filter sit on the class, so every route below is relative
    /// to domain-registration and every action runs that filter first.
    /// </summary>
    [RoutePrefix("domain-registration")]
    [ValidateRights]
    public class DomainRegistrationController : BaseController
    {
        /// <summary>
        /// Every action goes through this transaction for its data reads and changes.
        /// </summary>
        private readonly IDomainRegistrationTransaction _domainRegistrationTransaction;
        /// <summary>
        /// Only RenewDomain reads this, to look up the caller's site type from UserApiId.
        /// </summary>
        private readonly IUserPermissionsTransaction _userPermissionsTransaction;

        public DomainRegistrationController(IDomainRegistrationTransaction domainRegistrationTransaction,
                                            IUserPermissionsTransaction userPermTransaction)
        {
            _domainRegistrationTransaction = domainRegistrationTransaction;
            _userPermissionsTransaction = userPermTransaction;
        }

        [Route("")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage GetAllRegisteredDomains([FromUri]RegisteredDomainSearchDto searchDto)
        {
            try
            {
                // The three values come from three separate transaction calls: TotalAvailable and
                // Results are both computed from the same searchDto, while TotalInDB takes no
                // filter and counts every registration.
                var response =
                        new SearchResult<RegisteredDomainDto>
                        {
                            TotalAvailable =
                            _domainRegistrationTransaction.GetTotalAvailableRegisteredDomains(searchDto),

                            TotalInDB = _domainRegistrationTransaction.GetTotalRegisteredDomainsInDB(),

                            Results = _domainRegistrationTransaction.GetRegisteredDomainsBySearchId(searchDto)
                        };

                return Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        [Route("check-availabilty/{domainName}")]
        [HttpGet]
        public HttpResponseMessage CheckDomainAvailability(string domainName)
        {
            try
            {
                // A null, empty or whitespace-only name is rejected with 412 before the
                // transaction is called.
                if (string.IsNullOrWhiteSpace(domainName))
                    return Request.CreateErrorResponse(HttpStatusCode.PreconditionFailed,
                        "Domain name is required.");

                // The suggestions the transaction returns are sent back as they are, with 200.
                var result = _domainRegistrationTransaction.GetDomainSuggestions(domainName);

                return Request.CreateResponse(HttpStatusCode.OK, result);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        [Route("")]
        [HttpPost]
        [ValidateModel]
        [Audit("DomainRegistration", "RegisterDomain", "DomainRegId", "")]
        public HttpResponseMessage RegisterDomain(RegisteredDomainDto input)
        {
            // The nested Contacts values are copied onto the top-level properties of input before
            // validation and the insert, so DomainRegAdd reads them from input itself.
            input.RegContactType = input.Contacts.RegistrantContactType;

            //Input should always be the most expanded version, normalized.
            input.TechContact = input.Contacts.TechnicalContact;
            input.AdminContact = input.Contacts.AdministrativeContact;
            input.RegContact = input.Contacts.RegistrantContact;

            //Validate Contact Types
            string errors = ValidationHelpers.ValidateContacts(input.Contacts);

            // Any non-blank text from ValidateContacts is returned word for word as the 412
            // message, and nothing is written.
            if (!string.IsNullOrWhiteSpace(errors))
                return Request.CreateErrorResponse(HttpStatusCode.PreconditionFailed, errors);

            try
            {
                // DomainRegAdd returns the new registration id, which is used both in the response
                // body and in the Location link.
                int newDomainRegId = _domainRegistrationTransaction.DomainRegAdd(input);

                var response = Request.CreateResponse(HttpStatusCode.Created, new DomainIdInfo { DomainRegId = newDomainRegId });

                // Url.Link resolves the route named GetRegisteredDomainDetails with registrationId
                // filled in, so renaming that route or its parameter breaks this header; an id of
                // 42 gives an absolute URL ending in domain-registration/42.
                response.Headers.Location = new Uri(Url.Link("GetRegisteredDomainDetails",
                    new { registrationId = newDomainRegId }), UriKind.Absolute);

                return response;
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        /// <summary>
        /// The int:min(1) constraint means a non-numeric id, or one below 1, never reaches this
        /// action; the same constraint guards every id route below.
        /// </summary>
        [Route("{registrationId:int:min(1)}", Name = "GetRegisteredDomainDetails")]
        [HttpGet]
        public HttpResponseMessage GetRegisteredDomainDetails(int registrationId)
        {
            try
            {
                var item = _domainRegistrationTransaction.GetRegisteredDomainDetails(registrationId);

                return Request.CreateResponse(HttpStatusCode.OK, item);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        [Route("{registrationId:int:min(1)}/change-password")]
        [HttpPut]
        [ValidateModel]
        [Audit("DomainRegistration", "ChangePassword", "registrationId", "")]
        public HttpResponseMessage ChangePassword(int registrationId, DomainChangePasswordDto inputDto)
        {
            try
            {
                _domainRegistrationTransaction.ChangePassword(registrationId, inputDto);
                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        [Route("{registrationId:int:min(1)}/change-nameservers")]
        [HttpPut]
        [ValidateModel]
        [Audit("DomainRegistration", "ChangeNameServers", "registrationId", "")]
        public HttpResponseMessage ChangeNameServers(int registrationId, DomainNameServersDto inputDto)
        {
            try
            {
                // The current count comes from the transaction with ChangeAllDomains passed
                // through, and the new servers are added on top of it rather than replacing it.
                int numOfNameServers = _domainRegistrationTransaction.CountNameCurrentNameServers(registrationId,inputDto.ChangeAllDomains);

                // With 10 servers already present, sending 3 gives 13 and is accepted, while
                // sending 4 gives 14 and is refused before AddNameServers runs.
                if (numOfNameServers + inputDto.NameServers.Count > 13)
                    return Request.CreateErrorResponse(HttpStatusCode.PreconditionFailed,
                        "A domain can only have up to 13 name servers.");

                _domainRegistrationTransaction.AddNameServers(registrationId, inputDto);

                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        [Route("{registrationId:int:min(1)}/change-lock")]
        [HttpPut]
        [Audit("DomainRegistration", "ChangeDomainLockStatus", "registrationId", "")]
        [ValidateModel]
        public HttpResponseMessage ChangeDomainLockStatus(int registrationId, DomainLockStatusDto inputDto)
        {
            try
            {
                // LockStatus is a string, and "1" is the locking value, as the message shows;
                // locking while asking for the EPP code by email is refused, whereas unlocking
                // with email, or locking without it, goes through.
                if (inputDto.LockStatus == "1" && inputDto.EmailEPPCode)
                    return Request.CreateErrorResponse(HttpStatusCode.PreconditionFailed,
                        "EEP Code cannot be emailed when locking a domain.");

                _domainRegistrationTransaction.ChangeDomainLockStatus(registrationId, inputDto);

                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        [Route("{registrationId:int:min(1)}/email-eppcode")]
        [HttpPut]
        [ValidateModel]
        [Audit("DomainRegistration", "EmailEPPCode", "registrationId", "")]
        public HttpResponseMessage EmailEPPCode(int registrationId)
        {
            try
            {
                // The current lock status is looked up with the id as a string; a value of "1"
                // refuses the request with 412, and any other value returns 204.
                if(_domainRegistrationTransaction.GetDomainLockStatus(registrationId.ToString()) == "1")
                    return Request.CreateErrorResponse(HttpStatusCode.PreconditionFailed,
                        "EEP Code cannot be emailed when a domain is locked, Domain has to be unlocked first.");

                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        [Route("{registrationId:int:min(1)}")]
        [HttpDelete]
        [Audit("DomainRegistration", "DeleteRegisteredDomain", "registrationId", "")]
        public HttpResponseMessage DeleteRegisteredDomain(int registrationId)
        {
            try
            {
                _domainRegistrationTransaction.DeleteRegisteredDomain(registrationId);
                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        [Route("{registrationId:int:min(1)}/domain-renew")]
        [HttpPut]
        [ValidateModel]
        [Audit("DomainRegistration", "RenewDomain", "registrationId", "")]
        public HttpResponseMessage RenewDomain(int registrationId, DomainRenewDto inputDto)
        {
            try
            {
                // A registration the transaction cannot find returns 404 before any date check.
                var item = _domainRegistrationTransaction.GetRegisteredDomainDetails(registrationId);

                if (item == null)
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Domain Details Not Found.");

                // The renewal window applies only when the caller's site type is "NL" and the
                // session reseller's ResId is not 1; every other caller can renew at any time.
                if (_userPermissionsTransaction.GetSiteByUserType(UserApiId) == "NL" && SessionTicket.Reseller.ResId != 1)
                {
                    // DateExpires must match yyyy-MM-dd exactly, and the null provider means the
                    // current culture is used; any other format throws FormatException, which the
                    // catch below passes to HandleDalExceptions.
                    var expiryDate = DateTime.ParseExact(item.DateExpires, "yyyy-MM-dd", null);
                    // For a domain expiring in 45 days, the 30-days-earlier point is still 15 days
                    // ahead, so the request is refused; for one expiring in 20 days, that point
                    // has already passed and renewal goes ahead.
                    if (DateTime.Now < expiryDate.AddDays(-30))
                        return Request.CreateErrorResponse(HttpStatusCode.PreconditionFailed,
                            "You can only renew this Domain within 30 days of expiring.");
                }

                _domainRegistrationTransaction.RenewRegisteredDomain(registrationId, inputDto);
                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        [Route("{registrationId:int:min(1)}/whois-contact", Name = "GetWhoIsDetails")]
        [HttpGet]
        public HttpResponseMessage GetWhoIsDetails(int registrationId)
        {
            try
            {
                return Request.CreateResponse(HttpStatusCode.OK, "Logic to retrieve data from the API.");
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        #region Legacy Endpoints

        /// <summary>
        /// Unlike RegisterDomain, this returns 204 with no id and no Location header.
        /// </summary>
        [Route("add-domain")]
        [HttpPost]
        [ValidateModel]
        [Audit("DomainRegistration", "AddDomain", "", "DomainName")]
        public HttpResponseMessage AddDomain(AddRegisteredDomainDto input)
        {
            try
            {
                _domainRegistrationTransaction.AddDomain(input);

                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        /// <summary>
        /// Each of the three contact endpoints below replaces one contact of the registration
        /// through its own transaction method and returns 204 with no body.
        /// </summary>
        [Route("{registrationId:int:min(1)}/administrative-contact")]
        [HttpPut]
        [ValidateModel]
        [Audit("DomainRegistration", "AdministrativeContact", "registrationId", "")]
        public HttpResponseMessage AdministrativeContact(int registrationId, DomainContactDto inputDto)
        {
            try
            {
                _domainRegistrationTransaction.AdministrativeContact(registrationId, inputDto);

                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }

        [Route("{registrationId:int:min(1)}/technical-contact")]
        [HttpPut]
        [ValidateModel]
        [Audit("DomainRegistration", "TechnicalContact", "registrationId", "")]
        public HttpResponseMessage TechnicalContact(int registrationId, DomainContactDto inputDto)
        {
            try
            {
                _domainRegistrationTransaction.TechnicalContact(registrationId, inputDto);

                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }


        [Route("{registrationId:int:min(1)}/registrant-contact")]
        [HttpPut]
        [ValidateModel]
        [Audit("DomainRegistration", "RegistrantContact", "registrationId", "")]
        public HttpResponseMessage RegistrantContact(int registrationId, DomainContactDto inputDto)
        {
            try
            {
                _domainRegistrationTransaction.RegistrantContact(registrationId, inputDto);

                return Request.CreateResponse(HttpStatusCode.NoContent);
            }
            catch (Exception ex)
            {
                return HandleDalExceptions(ex);
            }
        }


        #endregion

    }
}
