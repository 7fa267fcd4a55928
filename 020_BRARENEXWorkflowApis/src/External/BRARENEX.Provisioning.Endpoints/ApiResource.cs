using System.Collections.Generic;

namespace BRARENEX.Provisioning.Endpoints
{
    /// <summary>
    /// The resources attached to a provisioned object: its applications, websites and mail domains.
    /// </summary>
    public class ApiResource
    {
        public const string UserExistmsg = "A user with this name already exists.";

        public List<int> ApplicationIds { get; set; } = new List<int>();
        public List<int> WebsiteIds { get; set; } = new List<int>();
        public List<int> MailDomainIds { get; set; } = new List<int>();
        /// <summary>The mail resources (mail domains) of the object.</summary>
        public MailApiResource Mail { get; set; } = new MailApiResource();
    }

    public class MailApiResource
    {
        public List<int> MailDomainIds { get; set; } = new List<int>();
    }
}
