namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public static partial class Conts
    {
        public static string AUTHORIZATION { get; set; }
    }
}
