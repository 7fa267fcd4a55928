namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public static partial class StoreOperation
    {
        public static object GetOperationFailedObject(BRARENEX.Common.Provisioning.Dtos.Commands.agentEntities session, int arg1, object vM, object serverId, object clientId, string passwordText) { throw new System.NotImplementedException(); }
    }
}
