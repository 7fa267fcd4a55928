namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public static partial class SkypeUserTypes
    {
        public static BRARENEX.Workflow.Apis.Models.Results.MixedServersUser MixedServersUser { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.OnlyInOrgServer OnlyInOrgServer { get; set; }
    }
}
