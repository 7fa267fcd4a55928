using System.Net.Http;

namespace BRARENEX.Workflow.Amazon
{
    public partial class ApiRequest
    {
        public ApiRequest(HttpMethod post, BRARENEX.Workflow.Amazon.ExgBulkMailboxesDto input) { }
        public ApiRequest(HttpMethod put, BRARENEX.Workflow.Amazon.ExgEditBulkMailboxDto inputDto, int organizationId) { }
        public object InvokeApi(BRARENEX.Workflow.Amazon.ExgBulkMailboxesDto input, out HttpResponseMessage response) { throw new System.NotImplementedException(); }
    }
}
