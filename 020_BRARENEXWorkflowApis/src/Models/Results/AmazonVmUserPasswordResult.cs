namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class AmazonVmUserPasswordResult
    {
        public object PasswordData { get; set; }
    }
}
