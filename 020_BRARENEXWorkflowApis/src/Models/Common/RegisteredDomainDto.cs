/*
 * A registered domain as the panel holds it: name, term in years, owner, expiry, lock state, name
 * servers and contacts. The contacts come in two forms: one Contacts object, and three separate
 * DomainContactDto values.
 */
namespace BRARENEX.Workflow.Apis.Models.Common
{
    public partial class RegisteredDomainDto
    {
        public int Id { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string DomainName { get; set; }
        /// <summary>
        /// Range validation allows 1 to 10 years, and the value stays 1 when not given.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(1, 10)]
        public int Years { get; set; } = 1;
        public int OwnerId { get; set; }
        /// <summary>yyyy-MM-dd</summary>
        public string DateExpires { get; set; }
        /// <summary>"1" when locked at the registry.</summary>
        public string LockStatus { get; set; }
        /// <summary>
        /// Starts as an empty list, so it is not null unless explicitly set so.
        /// </summary>
        public System.Collections.Generic.List<string> NameServers { get; set; } = new System.Collections.Generic.List<string>();
        public string RegContactType { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.Contacts Contacts { get; set; }
        public BRARENEX.Workflow.Apis.Models.Common.DomainContactDto TechContact { get; set; }
        public BRARENEX.Workflow.Apis.Models.Common.DomainContactDto AdminContact { get; set; }
        public BRARENEX.Workflow.Apis.Models.Common.DomainContactDto RegContact { get; set; }
    }
}
