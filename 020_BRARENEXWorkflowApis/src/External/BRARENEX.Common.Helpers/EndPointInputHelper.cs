namespace BRARENEX.Common.Helpers
{
    public static partial class EndPointInputHelper
    {
        public static object CreateEndPointInput(int apiUserId, int arg1, int publicFolderId, string apiKey, string gallaLorUserName, object gallaLorUserPass, int subscriptionId, int subscriptionId2) { throw new System.NotImplementedException(); }
    }
}
