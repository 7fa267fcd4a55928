/*
 * Opens help through two native libraries. OpenHelpTopic passes a page name to WebHelpXW in
 * cheyprod.dll and chooses between two help book paths. ShowHelp forwards message text to
 * asShowLogHelp in ASM_TOOL.dll and returns its 16-bit result. The topic fields are public,
 * non-readonly statics that callers pass to OpenHelpTopic.
 */
namespace ObmeLix.UI.Dashboard.Util
{
    using System;
    using System.Runtime.InteropServices;

    internal static class HelpUtil
    {
        public static string HelpTopic_GlobalDashboard = "db_gdash_understanding.htm";
        public static string HelpTopic_SRMProbingDialog = "db_srm_probe_settings.htm";
        public static string HelpTopic_NodeTierConfigurationWindow = "caa_node_tier_configuration.htm";
        public static string HelpTopic_ScheduleManagerWindow = "db_cfg_email_rpts.htm";
        public static string HelpTopic_CreateGroupWindow = "db_groups.htm";
        public static string HelpTopic_SendEmail = "db_send_rpt_by_email.htm";
        public static string HelpTopic_ScheduleEditor = "db_add_new_email_sched.htm";
        public static string HelpTopic_SelectBranchGroup = "db_gdash_manage_branch_grps.htm";
        public static string HelpTopic_BranchConfig = "db_gdash_understanding_branch_cfg_dialog.htm";
        public static string HelpTopic_CMAdvSetting = "db_gdash_understanding_adv_settings.htm";

        private static readonly string HelpDir = "Help\\CA PellaRa Backup Help";

        private static readonly uint HELP_CONTEXT = 1;

        private const string LIBRARY = "ASM_TOOL.dll";

        [DllImport("ASM_TOOL.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, ExactSpelling = false, EntryPoint = "asShowLogHelp")]
        private static extern UInt16 asShowLogHelp(string msgText);

        /// <summary>
        /// Both imports use the Cdecl convention and pass strings as Unicode; IntPtr.Zero is given
        /// as the parent, so no owner window is supplied.
        /// </summary>
        [DllImport("cheyprod.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "WebHelpXW")]
        private extern static int WebHelpXW(IntPtr hParent, string helpFile, uint cmd, string topic);

        public static void OpenHelpTopic(string topic)
        {
            // topic must be non-null; only the node-tier configuration page goes to the admingde
            // book, and every other topic goes to dashuser.
            if (topic.CompareTo(HelpTopic_NodeTierConfigurationWindow) == 0)
                WebHelpXW(IntPtr.Zero, "Bookshelf_Files\\HTML\\admingde", HELP_CONTEXT, topic);
            else
                WebHelpXW(IntPtr.Zero, "Bookshelf_Files\\HTML\\dashuser", HELP_CONTEXT, topic);
        }

        public static UInt16 ShowHelp(string msgText)
        {
            return asShowLogHelp(msgText);
        }
    }
}
