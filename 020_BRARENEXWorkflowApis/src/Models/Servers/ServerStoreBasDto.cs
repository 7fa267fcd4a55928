namespace BRARENEX.Workflow.Apis.Models.Servers
{
    public partial class ServerStoreBasDto
    {
        public object Id { get; set; }
        public object Name { get; set; }
    }
}
