namespace BRARENEX.Workflow.Apis.Models.Sites
{
    public static partial class App
    {
        public static BRARENEX.Workflow.Apis.Models.Results.Enums Enums { get; set; }
    }
}
