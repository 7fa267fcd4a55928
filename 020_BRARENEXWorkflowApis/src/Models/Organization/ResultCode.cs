/*
 * Result codes are numbered by position from zero, so inserting a member shifts the number of
 * every member after it.
 */
namespace BRARENEX.Workflow.Apis.Models.Organization
{
    /// <summary>
    /// Result codes of the Skype and organisation operations.
    /// </summary>
    public enum ResultCode
    {
        /// <summary>
        /// Zero is also default(ResultCode), so a code that is never set reads as
        /// InvalidArgumentEmail, not Success.
        /// </summary>
        InvalidArgumentEmail = 0,
        RecordNotFound,
        DuplicateRecord,
        AddOperationFaild,
        /// <summary>
        /// Success is 4, since four members come before it.
        /// </summary>
        Success,
        DeleteOperationFailed,
        UnAuthorised,
        UninitializedServerType,
        ConnectionError,
        LineUriOrOtherSettingsError,
        AttributeNotExistOrValueNotValid,
        InvalidArgumentPasswordLength,
        InvalidArgumentPasswordStrength,
        UpdateOperationFaild,
        NotGroupUser,
        NetworkUnAvailable,
        NetworkInternalError,
        RequestLocked,
        InvalidArgumentRegularExpression,
        Failed,
        /// <summary>
        /// LongOperationFailed is 20, the highest value.
        /// </summary>
        LongOperationFailed
    }
}
