namespace BRARENEX.Workflow.Apis.Models.Provider
{
    public partial interface IPAddressDto
    {
    }
}
