/*
 * Declares reading, updating and deleting the RBX settings of a server. The update and delete
 * members return an int.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IRbxTransaction
    {
        BRARENEX.Workflow.Apis.Models.Rbx.RbxSettings GetRbxSettings(int serverId);
        int UpdateRbxSettings(BRARENEX.Workflow.Apis.Models.Rbx.RbxSettings rbxSettings);
        int DeleteRbxSettings(int serverId);
    }
}
