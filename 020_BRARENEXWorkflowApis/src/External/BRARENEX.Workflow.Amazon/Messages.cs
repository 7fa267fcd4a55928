namespace BRARENEX.Workflow.Amazon
{
    public static partial class Messages
    {
        public static string InvalidGuidFormat { get; set; }
        public static string ErrorOccurred { get; set; }
        public static string NoRightToMakeChange { get; set; }
        public static string ResourceNotFound { get; set; }
    }
}
