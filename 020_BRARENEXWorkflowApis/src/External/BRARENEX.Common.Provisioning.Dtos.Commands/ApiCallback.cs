namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public static partial class ApiCallback
    {
        public static object NotApplicable { get; set; }
    }
}
