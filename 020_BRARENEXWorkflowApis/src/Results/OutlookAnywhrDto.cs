/*
 * Outlook Anywhere settings: the CasServer value and the external and internal host names.
 */
namespace BRARENEX.Workflow.Apis.Results
{
    public partial class OutlookAnywhrDto
    {
        public string CasServer { get; set; }
        public string ExternalHostname { get; set; }
        public string InternalHostname { get; set; }
    }
}
