namespace BRARENEX.Common.Data
{
    public static partial class ResponseMessages
    {
        public static object UnableToConnectToSkype { get; set; }
        public static object SuccessfulConnectionToSkype { get; set; }
        public static object SkypeDuplicateLineUriNumberOrExtension { get; set; }
        public static object Notfound { get; set; }
    }
}
