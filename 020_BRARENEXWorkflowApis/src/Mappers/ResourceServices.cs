namespace BRARENEX.Workflow.Apis.Mappers
{
    public static partial class ResourceServices
    {
        public static object Virtual { get; set; }
    }
}
