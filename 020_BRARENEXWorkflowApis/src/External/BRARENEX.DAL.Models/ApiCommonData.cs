namespace BRARENEX.DAL.Models
{
    public static partial class ApiCommonData
    {
        public static object ApiUserProfileId { get; set; }
        public static object Message { get; set; }
    }
}
