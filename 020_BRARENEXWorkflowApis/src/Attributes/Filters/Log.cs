using System;

namespace BRARENEX.Workflow.Apis.Attributes.Filters
{
    public static partial class Log
    {
        public static void AddNewLog(object nameIdentityId, object driveServer) { throw new System.NotImplementedException(); }
        public static void Error(string arg0, Exception ex) { throw new System.NotImplementedException(); }
        public static object Info { get; set; }
        public static object DebugFormat { get; set; }
        public static object InfoFormat { get; set; }
    }
}
