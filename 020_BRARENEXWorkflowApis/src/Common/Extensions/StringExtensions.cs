namespace BRARENEX.Workflow.Apis.Common.Extensions
{
    public static partial class StringExtensions
    {
        public static string EmptyString { get; set; }
    }
}
