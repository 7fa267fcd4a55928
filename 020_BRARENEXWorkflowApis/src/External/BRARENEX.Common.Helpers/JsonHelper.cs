namespace BRARENEX.Common.Helpers
{
    public static partial class JsonHelper
    {
        public static object JsonDeserialize(object cspSettings) { throw new System.NotImplementedException(); }
    }
}
