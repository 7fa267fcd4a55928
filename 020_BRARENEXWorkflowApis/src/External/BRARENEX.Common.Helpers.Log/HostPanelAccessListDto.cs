namespace BRARENEX.Common.Helpers.Log
{
    public partial class HostPanelAccessListDto
    {
        public void Validate(System.Web.Http.ModelBinding.ModelStateDictionary modelState, int arg1, BRARENEX.Workflow.Apis.Transactions.Interfaces.IUserPermissionsTransaction userPermTransaction) { throw new System.NotImplementedException(); }
    }
}
