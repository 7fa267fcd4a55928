namespace BRARENEX.Workflow.Apis.Models.Emails
{
    public static partial class BApp
    {
        public static BRARENEX.Workflow.Apis.Models.Results.Emailsconstants Emailsconstants { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.AddonHostnames AddonHostnames { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.EndpointSchemes EndpointSchemes { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.AddonProxyPaths AddonProxyPaths { get; set; }
    }
}
