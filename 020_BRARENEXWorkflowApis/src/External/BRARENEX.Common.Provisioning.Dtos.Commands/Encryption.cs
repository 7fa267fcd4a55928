namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public static partial class Encryption
    {
        public static string DecryptString(object key, object iV, object password, System.Security.Cryptography.PaddingMode none) { throw new System.NotImplementedException(); }
    }
}
