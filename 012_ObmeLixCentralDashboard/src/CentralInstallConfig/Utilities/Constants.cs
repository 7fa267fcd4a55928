/*
 * Shared constants and one helper: wizard step indices, a language-code normalizer, product
 * display names, and relative image paths.
 */
using System;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    #region Main Wizard Types
    public static class MainWizardDialog
    {
        public const int CONST_DIALOG_STEP_WELCOME = 0;
        public const int CONST_DIALOG_STEP_SERVERINFO = 1;
        public const int CONST_DIALOG_STEP_USERINFO = 2;
        public const int CONST_DIALOG_STEP_SUMMARY = 3;
    } 
    #endregion

    public static class LanguageString
    {
        /// <summary>
        /// Upper-cases the input and keeps it only if it is JPN, CHS or CHT; anything else returns
        /// ENU, so "chs" gives "CHS" and "deu" gives "ENU". A null argument throws at ToUpper.
        /// </summary>
        public static string GetLangString(string language)
        {
            string langStr = "ENU";
            string lang = language.ToUpper();
            
            switch (lang)
            {
                case "JPN":
                case "CHS":
                case "CHT":
                    langStr = lang;
                    break;
                default:
                    break;
            }

            return langStr;
        }
    }

    public static class ProductComponentInfo
    {
        /// <summary>
        /// The first two values equal the literal names CtrlBranchSummary passes to its site-name
        /// lookups.
        /// </summary>
        public static string Central = "Pellara Central Management Server";
        public static string Branch = "Pellara Central Protection Manager";
        public static string CommonPackageEN = "Pellara Common - ENU";
        public static string CommonPackageJP = "Pellara Common - JPN";
        public static string CommonPackageCHS = "Pellara Common - CHS";
        public static string CommonPackageCHT = "Pellara Common - CHT";
    }

    public static class UriString
    {
        /// <summary>
        /// The two summary paths are the ones CtrlBranchSummary hands to
        /// Helper.GetImageFromResourcString.
        /// </summary>
        public const string SUMMARYFALSEPATH = @"Images/card_cross.png";
        public const string SUMMARYSUCCESSPATH = @"Images/card_success.png";
        public const string WELCOMETIPPATH = @"Images/card_help.ico";
        public const string NOTIFICATIONTIPPATH = @"Images/icon_notification.png";
        public const string PELLARATITLEPATH = @"Images/logo.gif";
    }
}
