namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class AddonHostnames
    {
        public string Parkeddomainwwwpanel { get; set; }
    }
}
