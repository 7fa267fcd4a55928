namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IEndpointsTransaction
    {
        object GetAllEndpoints(string arg0, int arg1, int arg2);
    }
}
