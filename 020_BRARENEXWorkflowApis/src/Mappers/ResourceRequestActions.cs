namespace BRARENEX.Workflow.Apis.Mappers
{
    public static partial class ResourceRequestActions
    {
        public static object Assign { get; set; }
        public static object Remove { get; set; }
    }
}
