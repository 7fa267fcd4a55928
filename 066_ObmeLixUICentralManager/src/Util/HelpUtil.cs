/*
 * Opens product help through two native calls. OpenHelpTopic passes a help page name to WebHelpXW
 * with the HELP_CONTEXT command and a zero window handle. ShowHelp hands message text to
 * asShowLogHelp and returns its 16-bit result. The HelpTopic fields hold the page file names that
 * windows pass as topics.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Security;

namespace ObmeLix.UI.CentralManager.Util
{
    internal static class HelpUtil
    {
        #region help

        private static readonly string HelpDir = "Help\\CA PellaRa Backup Help";

        /// <summary>
        /// Each topic name is a page file name passed as the topic argument of OpenHelpTopic.
        /// </summary>
        public static string HelpTopic_CentralManager = "db_gdash_understanding_central_mgr.htm";
        public static string HelpTopic_SRMProbingDialog = "db_srm_probe_settings.htm";
        public static string HelpTopic_NodeTierConfigurationWindow = "caa_node_tier_configuration.htm";
        public static string HelpTopic_ScheduleManagerWindow = "db_cfg_email_rpts.htm";
        public static string HelpTopic_CreateGroupWindow = "db_groups.htm";
        public static string HelpTopic_SendEmail = "db_send_rpt_by_email.htm";
        public static string HelpTopic_ScheduleEditor = "db_add_new_email_sched.htm";
        public static string HelpTopic_SelectBranchGroup = "db_gdash_manage_branch_grps.htm";
        public static string HelpTopic_BranchConfig = "db_gdash_understanding_branch_cfg_dialog.htm";
        public static string HelpTopic_CMAdvSetting = "db_gdash_understanding_adv_settings.htm";
        private const string LIBRARY = "ASM_TOOL.dll";

        /// <summary>
        /// The calling convention and the Unicode character set must match the native export;
        /// SetLastError lets Marshal.GetLastWin32Error read the native error afterwards.
        /// </summary>
        [DllImport(LIBRARY, CallingConvention = CallingConvention.Cdecl, SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern UInt16 asShowLogHelp(string msgText);

        [DllImport("cheyprod.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int WebHelpXW(IntPtr hParent, string helpFile, uint cmd, string topic);
        private static readonly uint HELP_CONTEXT = 0x00000001;

        /// <summary>
        /// Open the topic specified
        /// </summary>
        /// <param name="topic">Topic name</param>
        public static void OpenHelpTopic(string topic)
        {
            // The zero handle gives the help window no owner, and the help file argument is a
            // relative path with no extension.
            WebHelpXW(new IntPtr(0), "Bookshelf_Files\\HTML\\dashuser", HELP_CONTEXT, topic);
        }

        /// <summary>
        /// Show the help window
        /// </summary>
        /// <param name="msgText">MessageText that will be shown.</param>
        public static UInt16 ShowHelp(string msgText)
        {
            // The native return value is passed through unchanged to the caller.
            return asShowLogHelp(msgText);
        }
        #endregion
    }
}
