namespace BRARENEX.Workflow.Apis.Models.AddOns
{
    public partial class SoldAddOnBillingDetailDto
    {
    }
}
