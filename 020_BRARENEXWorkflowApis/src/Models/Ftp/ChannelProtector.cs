namespace BRARENEX.Workflow.Apis.Models.Ftp
{
    public static partial class ChannelProtector
    {
        public static object Decrypt(object password) { throw new System.NotImplementedException(); }
    }
}
