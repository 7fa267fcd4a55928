namespace BRARENEX.Workflow.Apis.Mappers
{
    public static partial class ResourceServiceMapper
    {
        public static object GetResourceId(object @virtual) { throw new System.NotImplementedException(); }
    }
}
