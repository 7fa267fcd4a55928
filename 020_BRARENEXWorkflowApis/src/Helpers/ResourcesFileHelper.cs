namespace BRARENEX.Workflow.Apis.Helpers
{
    public static partial class ResourcesFileHelper
    {
        public static string GetResourceByKey(string arg0) { throw new System.NotImplementedException(); }
    }
}
