namespace HC.Common.Ftp
{
    /// <summary>
    /// Success messages.
    /// </summary>
    public static class SuccessMessages
    {
        public const string DeleteSuccess = "{0} deleted successfully.";
    }
}
