namespace BRARENEX.Workflow.Apis.Mappers
{
    public partial class MailServerResource
    {
        public void AssignApiResource(BRARENEX.Provisioning.Endpoints.ApiResource arg0) { throw new System.NotImplementedException(); }
    }
}
