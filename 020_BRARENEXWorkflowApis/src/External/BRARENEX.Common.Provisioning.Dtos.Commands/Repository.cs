namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public static partial class Repository
    {
        public static object Get(object arg0) { throw new System.NotImplementedException(); }
    }
}
