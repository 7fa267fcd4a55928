namespace BRARENEX.Workflow.Apis.Mappers
{
    public static class ResourceServiceMapper
    {
        /// <summary>The resource id a service is sold under.</summary>
        public static int GetResourceId(ResourceServices service) => (int)service;
    }
}
