namespace BRARENEX.Workflow.Apis.Mappers
{
    public static partial class Message
    {
        public static object MailDomain { get; set; }
        public static object GetPermissionDenied(object currentUserId, object viewMailDomains) { throw new System.NotImplementedException(); }
        public static object NoRoleExists(object arg0) { throw new System.NotImplementedException(); }
        public static object InsufficientServerCapacity(object serverResourceCount, object resourceCount) { throw new System.NotImplementedException(); }
        public static object Application { get; set; }
        public static object NotExist(object application, object appId) { throw new System.NotImplementedException(); }
        public static object Website { get; set; }
    }
}
