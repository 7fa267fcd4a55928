namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    /// <summary>
    /// Header names.
    /// </summary>
    public static class Conts
    {
        public const string AUTHORIZATION = "Authorization";
    }
}
