namespace BRARENEX.Common.Helpers
{
    public static partial class EndPointInputHelper
    {
        public static object CreateEndPointInput(object apiUserId, object arg1, int publicFolderId, string apiKey, object gallaLorUserName, object gallaLorUserPass, object subscriptionId, object subscriptionId2) { throw new System.NotImplementedException(); }
    }
}
