/*
 * Holds two fixed status texts, one for success and one for error.
 */
namespace BRARENEX.Common.Constants
{
    /// <summary>
    /// Status texts.
    /// </summary>
    public static class AppConstants
    {
        public const string SUCCESS_STATUS = "Success";
        public const string ERROR_STATUS = "Error";
    }
}
