namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class UpdateVLanDto
    {
        /// <summary>The server the VLAN is on.</summary>
        public int Id { get; set; }
    }
}
