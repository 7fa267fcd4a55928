/*
 * Holds a VM user's password data as one string.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class AmazonVmUserPasswordResult
    {
        public string PasswordData { get; set; }
    }
}
