/*
 * Holds the technical, administrative and registrant contacts of a domain as DomainContactDto
 * objects, plus the registrant contact type as text. None of the three contacts is initialised, so
 * any of them can be null.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Contacts
    {
        public string RegistrantContactType { get; set; }
        public BRARENEX.Workflow.Apis.Models.Common.DomainContactDto TechnicalContact { get; set; }
        public BRARENEX.Workflow.Apis.Models.Common.DomainContactDto AdministrativeContact { get; set; }
        public BRARENEX.Workflow.Apis.Models.Common.DomainContactDto RegistrantContact { get; set; }
    }
}
