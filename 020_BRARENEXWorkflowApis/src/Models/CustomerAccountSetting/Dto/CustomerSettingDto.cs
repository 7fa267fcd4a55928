namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    /// <summary>
    /// A customer account's settings for the machines it orders.
    /// </summary>
    public class CustomerSettingDto
    {
        public int Id { get; set; }
        public int AccountId { get; set; }
        /// <summary>How many users a new virtual machine is set up for.</summary>
        public int UserLimit { get; set; }
    }
}
