namespace HC.Common.Ftp
{
    public static partial class SuccessMessages
    {
        public static object DeleteSuccess { get; set; }
    }
}
