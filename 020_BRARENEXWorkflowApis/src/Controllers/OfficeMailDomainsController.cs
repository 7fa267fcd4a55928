/*
 * Serves HTTP endpoints under office365/mail-domains that create, delete, verify and fetch the DNS
 * record of Office 365 mail domains. Each action passes its input to the mail domain transaction
 * together with ConditionalApiUserId from the base controller, then wraps the result in an
 * HttpResponseMessage. Only the create action checks the organization first, through the
 * organization transaction. The controller's own fields are readonly transaction references set
 * once in its constructor.
 */
using BRARENEX.Common.Constants;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// These attributes sit on the class, so they apply to every action, and the prefix joins each
    /// route; create, for example, answers POST office365/mail-domains.
    /// </summary>
    [ValidateRights]
    [RoutePrefix("office365")]
    public class OfficeMailDomainsController : BaseController
    {
        /// <summary>
        /// The mail domain transaction does the work for all four actions, and the organization
        /// transaction is used only for the check in create.
        /// </summary>
        private readonly IExchangeMailDomainTransaction _exchangemaildomainTrans;
        private readonly IUserPermissionsTransaction _userpermissiontrans;
        private readonly IOrganizationTransaction _OrgTransaction;
        private readonly IExgMailboxTransaction _exgmailboxTransaction;
        private readonly IServersTransaction _ServersTransaction;
        private readonly ICustomerSettingTransaction _customersettingTransaction;
        private readonly IServerResourcesReportTransaction _serverResourceTransaction;
        public OfficeMailDomainsController(IExchangeMailDomainTransaction mailDomainTransaction, IOrganizationTransaction organizationTransaction,
            IUserPermissionsTransaction userPermTransaction, IUserTransaction userTransaction, IExgMailboxTransaction exgmailboxTransaction, 
            IServersTransaction serversTransaction, ICustomerSettingTransaction customerSettingTransaction, IServerResourcesReportTransaction serverResourceTransaction)
        {
            _exchangemaildomainTrans = mailDomainTransaction;
            _userpermissiontrans = userPermTransaction;
            _OrgTransaction = organizationTransaction;
            _exgmailboxTransaction = exgmailboxTransaction;
            _ServersTransaction = serversTransaction;
            _customersettingTransaction = customerSettingTransaction;
            _serverResourceTransaction = serverResourceTransaction;

        }

        /// <summary>
        /// create mail domain
        /// </summary>
        /// <param name="input">mail domain object</param>
        /// <returns>Created Exchange Mails</returns>
        [HttpPost]
        [Route("mail-domains")]
        [ValidateModel]
        [Audit("OfficeMailDomains", "AddOffice365MailDomain", "", "input.MailDomain")]
        public HttpResponseMessage AddOffice365MailDomain(Office365MailDomainDto input)
        {
            // The organization check runs ahead of the transaction call, so the domain is added
            // only after the check returns.
            ValidateOrganization(_OrgTransaction, input.OrganizationId);
            var mailDomain = _exchangemaildomainTrans.AddOffice365MailDomain(ConditionalApiUserId, input);
            // Replies 201 Created, with the record the transaction returns as the body.
            return Request.CreateResponse(HttpStatusCode.Created, mailDomain);
        }

        /// <summary>
        /// delete exchange mail domain
        /// </summary>
        /// <param name="exgMaildomainId">exchange mail domain id</param>
        /// <returns>Delete Exchange Mail</returns>
        [HttpDelete]
        [Route("mail-domains/{exgMaildomainId:int:min(0)}")]
        [ValidateModel]
        [Audit("OfficeMailDomains", "DeleteOffice365MailDomain", "exgMaildomainId", "")]
        public HttpResponseMessage DeleteOffice365MailDomain(int exgMaildomainId)
        {
            // Because of the int:min(0) route constraint, a negative or non-numeric id never
            // reaches this action: the route does not match.
            _exchangemaildomainTrans.DeleteOffice365MailDomain(ConditionalApiUserId, exgMaildomainId);
            // The body is a fixed IsDeleted true, reached only when the delete call returns
            // without throwing.
            return Request.CreateResponse(HttpStatusCode.OK, new { IsDeleted = true });
        }

        /// <summary>
        /// verify exchange mail domain
        /// </summary>
        /// <param name="exgMaildomainId">exchange mail domain id</param>
        /// <returns>Updated Record</returns>
        [ValidateModel]
        [Route("mail-domains/{exgMaildomainId:int:min(0)}")]
        [HttpPut]
        [Audit("OfficeMailDomains", "VerifyeOffice365MailDomain", "exgMaildomainId", "")]
        public HttpResponseMessage VerifyOffice365MailDomain(int exgMaildomainId)
        {
            // Shares its route template with delete, so Web API tells the two apart by verb: PUT
            // comes here. The transaction's result goes back unchanged with 200.
            return Request.CreateResponse(HttpStatusCode.OK, _exchangemaildomainTrans.VerifyOffice365MailDomain(ConditionalApiUserId, exgMaildomainId));
        }

        /// <summary>
        /// get dns record of exchange mail domain
        /// </summary>
        /// <param name="exgMaildomainId">exchange mail domain id</param>
        /// <returns>Dns Record</returns>
        [HttpGet]
        [Route("mail-domains/{exgMaildomainId:int:min(0)}/dnsrecord")]
        public HttpResponseMessage GetOffice365MailDomainDnsRecord(int exgMaildomainId)
        {
            // The result is wrapped so the JSON body is an object with a single DnsRecord property
            // rather than the bare value.
            return Request.CreateResponse(HttpStatusCode.OK, new { DnsRecord = _exchangemaildomainTrans.GetOffice365MailDomainDnsRecord(ConditionalApiUserId, exgMaildomainId) });
        }
    }
}
