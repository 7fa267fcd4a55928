namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ConfigurationItems
    {
        public object Select(object arg0) { throw new System.NotImplementedException(); }
    }
}
