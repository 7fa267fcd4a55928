namespace BRARENEX.Common.Constants
{
    public static partial class Constants
    {
        public static object WwwSubDomain { get; set; }
    }
}
