// Stand-in for the control panel's backend (see InMemoryBackend.cs): Office 365 organizations'
// mail domains, subscriptions, users and their Skype for Business settings, as the actions hand
// them in (Microsoft's services are not reached).
using System;
using System.Collections.Generic;
using System.Linq;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Models.Organization;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    public partial class InMemoryBackend
    {
        /// <summary>The mail domains of the organizations' mail services.</summary>
        public Table<MailDomainRecord> ExchangeMailDomains { get; } = new Table<MailDomainRecord>();

        private MailDomainRecord ExchangeMailDomain(int apiUserId, int id) =>
            ExchangeMailDomains.Find(id) is MailDomainRecord d && (apiUserId == 0 || d.OwnerId == apiUserId) ? d : throw new NotFoundException($"Mail domain {id} was not found.");

        public Office365MailDomainDto AddOffice365MailDomain(int apiUserId, Office365MailDomainDto input)
        {
            if (ExchangeMailDomains.All().Any(d => string.Equals(d.MailDomain, input.MailDomain, StringComparison.OrdinalIgnoreCase)))
                throw new ConflictException($"The mail domain {input.MailDomain} is in use.");
            var domain = ExchangeMailDomains.Add(new MailDomainRecord
            {
                OwnerId = apiUserId,
                OrganizationId = input.OrganizationId,
                MailDomain = input.MailDomain,
                // The TXT record that proves the domain is the organization's.
                DnsRecord = "MS=ms" + Math.Abs(Guid.NewGuid().GetHashCode())
            });
            return domain.ToDto();
        }

        public void DeleteOffice365MailDomain(int apiUserId, int exgMaildomainId) => ExchangeMailDomains.Remove(ExchangeMailDomain(apiUserId, exgMaildomainId).Id);

        public Office365MailDomainDto VerifyOffice365MailDomain(int apiUserId, int exgMaildomainId)
        {
            var domain = ExchangeMailDomain(apiUserId, exgMaildomainId);
            domain.IsVerified = true;
            return domain.ToDto();
        }

        public string GetOffice365MailDomainDnsRecord(int apiUserId, int exgMaildomainId) => ExchangeMailDomain(apiUserId, exgMaildomainId).DnsRecord;
    }

    /// <summary>
    /// A mail domain of an organization and the DNS record that verifies it.
    /// </summary>
    public class MailDomainRecord : IRecord
    {
        public int Id { get; set; }
        public int OwnerId { get; set; }
        public int OrganizationId { get; set; }
        public string MailDomain { get; set; }
        public bool IsVerified { get; set; }
        public string DnsRecord { get; set; }

        public Office365MailDomainDto ToDto() => new Office365MailDomainDto { ExgMailDomainId = Id, OrganizationId = OrganizationId, MailDomain = MailDomain, IsVerified = IsVerified, DnsRecord = DnsRecord };
    }
}
