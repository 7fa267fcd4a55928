namespace BRARENEX.Workflow.Apis.Mappers
{
    public static partial class MergeType
    {
        public static object Replace { get; set; }
    }
}
