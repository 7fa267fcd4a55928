namespace BRARENEX.Workflow.Apis.Models.SnapShot
{
    public partial class FetchCloudMachinePasswordDto
    {
        /// <summary>The key pair's private key the machine's password is encrypted for.</summary>
        public string PrivateKey { get; set; }
    }
}
