/*
 * Sends one HTML email through System.Net.Mail and appends the outcome to a log file in the
 * executing assembly's folder. MailTo resolves the log and INI paths, copies its arguments into
 * the shared m_SMTPServerInfo struct, then calls SMTPSendMail, which reads the server settings
 * back from that struct. Recipients are split on ';' or ',' and attachments on ';', and the
 * message goes out with a 60-second timeout. Exceptions raised while building or sending are
 * written to the log rather than rethrown. SMTPSendMail and TRACELOG rely on state that MailTo
 * sets up, so MailTo is the entry point.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Net;
using System.Net.Mail;
using System.Threading;
using System.Net.NetworkInformation;

namespace SMTP
{
    public class CSMTPMAIL
    {
        /// <summary>
        /// The capacities are only starting sizes; each StringBuilder grows past them when MailTo
        /// inserts longer text.
        /// </summary>
        public CSMTPMAIL()
        {
           m_SMTPServerInfo.SMTPPort = 25;
           m_SMTPServerInfo.IsAuthRequired = 1;
           m_SMTPServerInfo.UserName = string.Empty; 
           m_SMTPServerInfo.Password = string.Empty;
           m_SMTPServerInfo.SMTPServer = new System.Text.StringBuilder(MAX_SMTP_INFO_LENTH);
           m_SMTPServerInfo.ToList = new System.Text.StringBuilder(MAX_SMTP_TO_LIST);
           m_SMTPServerInfo.SMTPDomain = new StringBuilder(MAX_SMTP_INFO_LENTH);
        }

        #region DLLImport
        /// <summary>
        /// Win32 INI readers; GetPrivateProfileString copies at most size characters into retVal
        /// and returns how many it copied.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(String section, String key, String defaultvalue,
                                                       StringBuilder retVal, int size, String filePath);
	    [DllImport("kernel32")]
	    private static extern int GetPrivateProfileInt(String section, String key, int default_value, String filePath);

        #endregion
        
        /// <summary>
        /// Being a struct field, it is updated in place by MailTo; its StringBuilder members are
        /// reused across calls rather than replaced.
        /// </summary>
        private SMTPServerInfo m_SMTPServerInfo;
        /// <summary>
        /// Also fixes the inline buffer size of each LoginInformation string.
        /// </summary>
        private const int MAX_SMTP_INFO_LENTH = 128;
	    private const int MAX_SMTP_TO_LIST = 4098;


        /// <summary>
        /// Both stay empty until GetAPMFilePaths runs, so TRACELOG depends on MailTo having been
        /// called first.
        /// </summary>
        private string m_INIFilePath = string.Empty;
        private string m_SMTPLog = string.Empty; //stores log file path
        
        //get file paths for settings ini and SMTP.LOG
        private void GetAPMFilePaths()
        {
            string assemblyPath = System.Reflection.Assembly.GetExecutingAssembly().Location;

            // The folder is everything before the last directory separator in the assembly's path.
            // Both SMTP.LOG and APMSettings.INI live in that folder.
            int lastSeparatorIndex = assemblyPath.LastIndexOf(Path.DirectorySeparatorChar);
            string assemblyFolder;
            assemblyFolder = assemblyPath.Substring(0, lastSeparatorIndex);

            Console.WriteLine(assemblyFolder);

            // For an assembly at C:\App\smtp.dll this gives C:\App\SMTP.LOG, and the next line
            // gives C:\App\APMSettings.INI.
            m_SMTPLog = Path.Combine(assemblyFolder, "SMTP.LOG");
            Console.WriteLine(m_SMTPLog);
            m_INIFilePath = assemblyFolder + "\\APMSettings.INI";
            
        }

        #region Debug trace logging
        /// <summary>
        /// Opens the log in append mode on every call, creating it if absent, and closes it in
        /// finally even when the write throws; an exception from opening the file reaches the
        /// caller.
        /// </summary>
        private void TRACELOG(string line)
        {
            string timeStamp = DateTime.Now.ToString("dd/MM/yyyy - hh:mm:ss");
            StreamWriter logWriter = null;

            try
            {
                logWriter = new StreamWriter(m_SMTPLog, true);
                // Add some text to the file.
                logWriter.WriteLine(timeStamp + " " + line);
            }
            finally
            {
                if (logWriter != null)
                    logWriter.Close();
            }
        }
        #endregion

        //MailTo : Function to call SMTP Mail
        public void MailTo(string host, UInt16 in_uiSMTPPort, UInt16 in_uiSMTPAuthReq , string UserName, string Password, string domain, string tolist,  string subject, string content, string attachemntlist)
        {
             
             //initialize class members
            GetAPMFilePaths();
            //set Class Member variables values
            if (in_uiSMTPPort != 0)
            {
                // The UInt16 argument widens into the UInt32 field; passing 0 means the default
                // port 25.
                m_SMTPServerInfo.SMTPPort = in_uiSMTPPort;
            }
             else
                {
                m_SMTPServerInfo.SMTPPort = 25;
                }
             // Any nonzero value enables credentials, and 0 disables them.
             m_SMTPServerInfo.IsAuthRequired = in_uiSMTPAuthReq;
             m_SMTPServerInfo.UserName = UserName;
             m_SMTPServerInfo.Password = Password;
             // Clear().Insert(0, ...) replaces the previous call's text, so values from an earlier
             // send don't leak into this one.
             m_SMTPServerInfo.SMTPServer.Clear().Insert(0, host);
             m_SMTPServerInfo.SMTPDomain.Clear().Insert(0, domain);
             m_SMTPServerInfo.ToList.Clear().Insert(0, tolist);

             SMTPSendMail(subject, content, attachemntlist);
        }

        /// <summary>
        /// Sequential Unicode layout in which each string is marshaled as an inline buffer of
        /// MAX_SMTP_INFO_LENTH characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	    private struct LoginInformation
	    {
		    [MarshalAs(UnmanagedType.ByValTStr, SizeConst=MAX_SMTP_INFO_LENTH)]
		    public string  username; 
		    [MarshalAs(UnmanagedType.ByValTStr, SizeConst=MAX_SMTP_INFO_LENTH)]
		    public string  password;  
	    }

        private void SMTPSendMail(string subject, string content, string attachemntlist)
        {
            SmtpClient SMTPClientObj = null;
            MailMessage WriteMailObj = null;

            try
            {
                SMTPClientObj = new SmtpClient(m_SMTPServerInfo.SMTPServer.ToString(), (Int32)m_SMTPServerInfo.SMTPPort);
                // Any nonzero value turns on credentials, not just 1; they go only over TLS (STARTTLS).
                if (m_SMTPServerInfo.IsAuthRequired != 0)
                {
                    SMTPClientObj.EnableSsl = true;
                    SMTPClientObj.Credentials = new System.Net.NetworkCredential(m_SMTPServerInfo.UserName, m_SMTPServerInfo.Password);
                }
                WriteMailObj = new MailMessage();

                // The sender is fixed and does not come from the caller.
                WriteMailObj.From = new MailAddress("Administrator@mailer.example", "Administrator");

                #region control delimiter
                string recipientList = m_SMTPServerInfo.ToList.ToString();
                string[] words = recipientList.Split(new char[] { ';', ',' });
                foreach (string word in words)
                {
                    if (word.Length > 0)
                    {
                        WriteMailObj.To.Add(word);
                    }
                }
                #endregion
                // An empty string means no attachments. Paths split only on ';', so a comma stays
                // inside a path. A file that can't be opened throws before anything is sent.
                if (attachemntlist.Length != 0)
                {
                    string[] attachmentPaths = attachemntlist.Split(new char[] { ';' });
                    foreach (string attachmentPath in attachmentPaths)
                    {
                        if (attachmentPath.Length > 0)
                        {
                            WriteMailObj.Attachments.Add(new Attachment(attachmentPath));
                        }
                    }
                }

                // Only the subject is trimmed; the body is sent unchanged as HTML.
                WriteMailObj.Subject = subject.Trim();
                WriteMailObj.Body = content;
                WriteMailObj.IsBodyHtml = true;

                // Timeout is in milliseconds, so this is 60 seconds; exceeding it raises
                // SmtpException.
                SMTPClientObj.Timeout = 60000;
                WriteMailObj.Priority = MailPriority.Normal;

                SMTPClientObj.Send(WriteMailObj);

                TRACELOG("Email Sent to:" + m_SMTPServerInfo.ToList);
            }
            catch (SmtpFailedRecipientsException ex)
            {
                // SmtpFailedRecipientsException derives from SmtpFailedRecipientException, which
                // derives from SmtpException, so these catches must stay in this order from most
                // to least specific.
                string AllRecipients = string.Empty;
                    foreach (SmtpFailedRecipientException t in
                            ex.InnerExceptions)
                    {
                        AllRecipients += t.FailedRecipient;  
                    }
                TRACELOG("The e-mail could not be delivered to the recipients: " + AllRecipients);
                TRACELOG("Please check your email settings");

                
            }
            catch (SmtpFailedRecipientException ex)
            {
                TRACELOG("The e-mail could not be delivered to the recipient: " + ex.FailedRecipient );
                TRACELOG("Please check your email settings");

            }
            catch (SmtpException)
            {
                TRACELOG("E-mail did not sent to any of the recipients");
                TRACELOG("Please check SMTP server configurations");
            }
            catch (Exception e)
            {
                TRACELOG("Email sent failed: " + e.Message);
                TRACELOG("Please check your email settings");
            }
            finally
            {
                // Disposing the message releases the attachment file handles, and disposing the
                // client closes its connection.
                if (WriteMailObj != null)
                    WriteMailObj.Dispose();
                if (SMTPClientObj != null)
                    SMTPClientObj.Dispose();
            }
        }
    }
    /// <summary>
    /// Holds everything MailTo passes to SMTPSendMail; the three StringBuilders are references, so
    /// copying the struct shares them.
    /// </summary>
    internal struct SMTPServerInfo
    {
        public UInt32 SMTPPort;
        public UInt32 IsAuthRequired;
        public string UserName;
        public string Password;
        public System.Text.StringBuilder SMTPServer;
        public System.Text.StringBuilder ToList;
        public System.Text.StringBuilder SMTPDomain;
    }
}
