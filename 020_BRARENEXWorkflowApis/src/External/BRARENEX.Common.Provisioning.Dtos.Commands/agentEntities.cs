namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public partial class agentEntities
    {
        public BRARENEX.Workflow.Apis.Models.Results.CResourceAssignments CResourceAssignments { get; set; }
        public object CResourceMetaDatas { get; set; }
    }
}
