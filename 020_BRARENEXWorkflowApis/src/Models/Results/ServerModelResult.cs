/*
 * Links an ApiServer, which carries an owner id, to an organization id and a server id.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ServerModelResult
    {
        public BRARENEX.Workflow.Apis.Models.Results.ApiServer ApiServer { get; set; }
        public int OrganizationId { get; set; }
        public int ServerId { get; set; }
    }
}
