namespace BRARENEX.Workflow.Apis.Models.Emails
{
    /// <summary>
    /// The panel's constants the mail actions use: permission keys, host name parts and paths.
    /// </summary>
    public static partial class BApp
    {
        public static class Emailsconstants
        {
            public const string PanelEmailsView = "PanelEmailsView";
            public const string ViewEmails = "ViewEmails";
            public const string DeleteAllEmails = "DeleteAllEmails";
        }

        public static class AddonHostnames
        {
            /// <summary>The host name part of a parked domain's web panel.</summary>
            public const string Parkeddomainwwwpanel = "wwwpanel";
        }

        public static class EndpointSchemes
        {
            public const string Http = "http://";
        }

        public static class AddonProxyPaths
        {
            public const string RoundcubeMailHostEndPoint = "/roundcube";
            public const string CpanelHostEndPoint = "/cpanel";
        }
    }
}
