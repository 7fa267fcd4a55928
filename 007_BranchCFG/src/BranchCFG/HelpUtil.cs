/*
 * Thin wrappers over two native help entry points. OpenHelpTopic asks one library to show a topic
 * page, with no owner window and the context command. ShowHelp passes message text to the other
 * library and returns its raw 16-bit result.
 */
using System;
using System.Runtime.InteropServices;

namespace BranchCFG
{
    internal static class HelpUtil
    {
        private const string LIBRARY = "ASM_TOOL.dll";
        [DllImport(LIBRARY, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern UInt16 asShowLogHelp(string msgText);
        [DllImport("cheyprod.dll", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern int WebHelpXW(IntPtr hParent, string helpFile, uint cmd, string topic);

        private static readonly uint HELP_CONTEXT = 1;
        private static readonly string HelpDir = @"Help\CA PellaRa Backup Help";

        /// <summary>
        /// The site-configuration and central-info topics name the same page.
        /// </summary>
        public static string HelpTopic_BranchSiteConfig = "db_gdash_man_cfg_branch_site.htm";
        public static string HelpTopic_BranchMgr = "db_gdash_understanding_branch_mgr.htm";
        public static string HelpTopic_CentralInfo = "db_gdash_man_cfg_branch_site.htm";


        /// <summary>
        /// The native return value is dropped, so the caller gets no signal if the topic fails to
        /// open.
        /// </summary>
        public static void OpenHelpTopic(string topic)
        {
            WebHelpXW(IntPtr.Zero, @"Bookshelf_Files\HTML\dashuser", HELP_CONTEXT, topic);            
        }

        public static UInt16 ShowHelp(string msgText)
        {
            return asShowLogHelp(msgText);
        }

    }

}
