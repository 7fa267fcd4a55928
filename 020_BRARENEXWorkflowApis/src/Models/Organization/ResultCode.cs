namespace BRARENEX.Workflow.Apis.Models.Organization
{
    public static partial class ResultCode
    {
        public static object InvalidArgumentEmail { get; set; }
        public static object RecordNotFound { get; set; }
        public static object DuplicateRecord { get; set; }
        public static object AddOperationFaild { get; set; }
        public static object Success { get; set; }
        public static object DeleteOperationFailed { get; set; }
        public static object UnAuthorised { get; set; }
        public static object UninitializedServerType { get; set; }
        public static object ConnectionError { get; set; }
        public static object LineUriOrOtherSettingsError { get; set; }
        public static object AttributeNotExistOrValueNotValid { get; set; }
        public static object InvalidArgumentPasswordLength { get; set; }
        public static object InvalidArgumentPasswordStrength { get; set; }
        public static object UpdateOperationFaild { get; set; }
        public static object NotGroupUser { get; set; }
        public static object NetworkUnAvailable { get; set; }
        public static object NetworkInternalError { get; set; }
        public static object RequestLocked { get; set; }
        public static object InvalidArgumentRegularExpression { get; set; }
        public static object Failed { get; set; }
        public static object LongOperationFailed { get; set; }
    }
}
