namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class UpdateVLanDto
    {
        public int Id { get; set; }
        public bool IsSuccess { get; set; }
    }
}
