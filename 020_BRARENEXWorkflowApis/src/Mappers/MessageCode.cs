namespace BRARENEX.Workflow.Apis.Mappers
{
    public static partial class MessageCode
    {
        public static object NotFound { get; set; }
    }
}
