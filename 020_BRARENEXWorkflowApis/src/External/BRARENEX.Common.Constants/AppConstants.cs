namespace BRARENEX.Common.Constants
{
    public static partial class AppConstants
    {
        public static object SUCCESS_STATUS { get; set; }
        public static object ERROR_STATUS { get; set; }
    }
}
