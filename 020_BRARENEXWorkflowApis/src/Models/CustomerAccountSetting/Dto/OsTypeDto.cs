namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class OsTypeDto
    {
        public object Id { get; set; }
        public object DisplayName { get; set; }
        public object SystemName { get; set; }
    }
}
