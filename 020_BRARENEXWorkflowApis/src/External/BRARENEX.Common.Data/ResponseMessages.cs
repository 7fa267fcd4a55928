/*
 * Fixed message texts for Skype server actions, compiled as constants into the code that reads
 * them.
 */
namespace BRARENEX.Common.Data
{
    /// <summary>
    /// Messages of the Skype server actions.
    /// </summary>
    public static class ResponseMessages
    {
        public const string UnableToConnectToSkype = "Unable to connect to skype.";
        public const string SuccessfulConnectionToSkype = "Successful connection to skype.";
        /// <summary>
        /// One text covers a clash on the number or the extension.
        /// </summary>
        public const string SkypeDuplicateLineUriNumberOrExtension = "Skype duplicate line uri number or extension.";
        public const string Notfound = "Not found.";
    }
}
