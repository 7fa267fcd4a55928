namespace BRARENEX.Workflow.Apis.Models.Gateway
{
    public partial class GatewayCurrencySettingDto
    {
    }
}
