namespace BRARENEX.Workflow.Apis.Mappers
{
    public partial class WebsiteResource
    {
        public void AssignApiResource(BRARENEX.Provisioning.Endpoints.ApiResource apiResource) { throw new System.NotImplementedException(); }
        public object ApiResource { get; set; }
    }
}
