/*
 * Runs stsadm.exe from DLEnvironmentInfo.LocalStsadmBinPath to create or delete site collections,
 * passing each value through QuoteArg so it arrives as a single argument. When CmdLineProcess
 * reports failure, the method puts the process's standard error into an SPSO12Exception with a
 * message id and localized text, then throws that as the inner exception of a DLException.
 */
using System.Text;

namespace ObmeLix.Agent.SPSO12
{
    public class StsAdmWrapper
    {
        public static void CreateEmptySite(string siteUrl, string ownerEmail, string ownerLogin, uint lcid)
        {
            // The lcid is appended unquoted because a uint formats as digits only. No
            // -sitetemplate is given, which is what separates this from CreateSite.
            string args = "-o createsite -url " + QuoteArg(siteUrl) + " -owneremail " + QuoteArg(ownerEmail)
                        + " -ownerlogin " + QuoteArg(ownerLogin) + " -lcid " + lcid;
            CmdLineProcess p = CmdLineProcess.Exec(DLEnvironmentInfo.LocalStsadmBinPath, args);
            if (!p.IsSucceed)
            {
                string err = p.StandardError;
                // The error carries the full argument string, so the owner email and login appear
                // in the message as well as the URL.
                SPSO12Exception ex = new SPSO12Exception(SPSO12MessageId.CreateSiteCollectionFailed,
                                                   SPSO12LocalizedMessageCatalog.CreateSiteCollectionFailed,
                                                   args, err
                                                   );
                string msg = string.Format("Create site collection failed. Arg: {0} StandardError: {1}", args, err);
                throw new DLException(msg, ex);
            }
        }

        public static void DeleteSite(string siteUrl)
        {
            // Always passes -deleteadaccounts true with the URL.
            string args = "-o deletesite -url " + QuoteArg(siteUrl) + " -deleteadaccounts true";
            CmdLineProcess p = CmdLineProcess.Exec(DLEnvironmentInfo.LocalStsadmBinPath, args);
            if (!p.IsSucceed)
            {
                string err = p.StandardError;
                SPSO12Exception ex = new SPSO12Exception(SPSO12MessageId.DeleteSiteCollectionFailed,
                                                   SPSO12LocalizedMessageCatalog.DeleteSiteCollectionFailed,
                                                   siteUrl, err
                                                   );
                string msg = string.Format("Delete site collection failed. Url: {0} StandardError: {1}", siteUrl, err);
                throw new DLException(msg, ex);
            }
        }
        
        public static void CreateSite(string siteUrl, string ownerEmail, string ownerLogin, uint lcid, string siteTmpl)
        {
            string args = "-o createsite -url " + QuoteArg(siteUrl) + " -owneremail " + QuoteArg(ownerEmail)
                        + " -ownerlogin " + QuoteArg(ownerLogin) + " -lcid " + lcid + " -sitetemplate " + QuoteArg(siteTmpl);
            CmdLineProcess p = CmdLineProcess.Exec(DLEnvironmentInfo.LocalStsadmBinPath, args);
            if (!p.IsSucceed)
            {
                string err = p.StandardError;
                SPSO12Exception ex = new SPSO12Exception(SPSO12MessageId.CreateSiteCollectionFailed,
                                                   SPSO12LocalizedMessageCatalog.CreateSiteCollectionFailed,
                                                   args, err
                                                   );
                string msg = string.Format("Create site collection failed. Arg: {0} StandardError: {1}", args, err);
                throw new DLException(msg, ex);
            }
        }

        /// <summary>
        /// Wraps the value in double quotes and escapes it by the Windows command-line parsing
        /// rules, so embedded quotes and backslashes survive. A null value becomes "", an empty but
        /// present argument.
        /// </summary>
        private static string QuoteArg(string value)
        {
            if (value == null)
            {
                value = string.Empty;
            }
            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    // Backslashes are only counted here, because whether they need doubling
                    // depends on the character that follows them.
                    backslashes++;
                }
                else if (c == '"')
                {
                    // Backslashes before a quote are doubled and one more escapes the quote: a\"b
                    // becomes "a\\\"b", which parses back to a\"b.
                    sb.Append('\\', backslashes * 2 + 1);
                    sb.Append('"');
                    backslashes = 0;
                }
                else
                {
                    // Backslashes not followed by a quote are literal and are copied unchanged.
                    sb.Append('\\', backslashes);
                    sb.Append(c);
                    backslashes = 0;
                }
            }
            // Trailing backslashes are doubled so they don't escape the closing quote: C:\dir\
            // becomes "C:\dir\\".
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }
    }
}
