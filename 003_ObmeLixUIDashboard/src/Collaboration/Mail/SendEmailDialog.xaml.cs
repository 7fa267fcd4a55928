/*
 * Collects recipients, priority, subject and a comment in a WPF dialog, then builds and sends an
 * HTML email on a BackgroundWorker. The OK click runs VerifyUserInput, which copies control values
 * into fields. SendMail then disables the UI and starts the worker. The worker's DoSendMail reads
 * only those fields, fetches the SMTP server and sender through ServiceManager.ASDB, and throws
 * one of the nested exception types on any failure. RunWorkerCompleted restores the UI, turns each
 * exception type into a message box and closes the dialog only on success. Callers set
 * DefaultMailSubject before the dialog loads, and MailContent and MailAttachments before sending.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.ComponentModel;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.CentralManager.Util;

namespace ObmeLix.UI.Dashboard.Collaboration.Mail
{
    /// <summary>
    /// Interaction logic for SendEmailDialog.xaml
    /// </summary>
    public partial class SendEmailDialog : Window
    {
        #region Types
        /// <summary>
        /// Thrown when the settings service call fails or returns no settings; the completion
        /// handler shows its own message for it.
        /// </summary>
        private class GetSmtpSettingFailedException : ApplicationException
        {
            public GetSmtpSettingFailedException() { }
        }

        /// <summary>
        /// Thrown when the retrieved server name or sender address is empty or only whitespace.
        /// </summary>
        private class InvalidSmtpSettingsException : ApplicationException
        {
            public InvalidSmtpSettingsException() { }
        }

        /// <summary>
        /// Identifies which stage of building or sending the message failed;
        /// PromptUserSmtpException picks the user message from it.
        /// </summary>
        private enum SendEmailExceptionCode
        {
            InvalidSenderAddress,
            ErrorParsingAddressList,
            InvalidRecipientAddress,
            ErrorAttachingFiles,
            ErrorSendingEmail
        }

        /// <summary>
        /// Carries the failing stage code and an optional Param, such as the offending address,
        /// from the worker thread to PromptUserSmtpException, with the original error kept as
        /// InnerException.
        /// </summary>
        private class SmtpClientException : ApplicationException
        {
            private SendEmailExceptionCode excptionCode;
            private Object param;

            public SmtpClientException() { }

            public SmtpClientException(string message)
                : base(message)
            { }   

            public SmtpClientException(string message, SendEmailExceptionCode excptionCode, Exception innerException, Object param)
                : base(message, innerException)
            {
                this.excptionCode = excptionCode;
                // For InvalidSenderAddress and InvalidRecipientAddress the prompt casts Param to
                // string and formats it into the message; the other codes ignore it.
                this.param = param;
            }

            public SendEmailExceptionCode ExcptionCode
            {
                get
                {
                    return this.excptionCode;
                }
            }

            public Object Param
            {
                get
                {
                    return this.param;
                }
            }
        }
        #endregion

        /// <summary>
        /// True from the first Loaded until Closed, so the default subject is written into the box
        /// only once per showing even if Loaded fires again.
        /// </summary>
        bool isOpened = false;
        /// <summary>
        /// The server name defaults to "localhost" until RetrieveSmtpSettings replaces it; nothing
        /// in this class changes the port from 25.
        /// </summary>
        string smtpServerName = "localhost";
        int smtpServerPort = 25;
        /// <summary>
        /// Display name paired with fromAddress when DoSendMail builds the sender MailAddress.
        /// </summary>
        string senderName = "";
        string fromAddress = "";
        /// <summary>
        /// Semicolon-separated recipient text captured by VerifyUserInput; the worker splits it
        /// with ParseAddress.
        /// </summary>
        string toAddresses = "";
        string ccAddresses = "";
        string defaultMailSubject = "";
        string mailSubject = "";
        string mailComment = "";
        /// <summary>
        /// HTML fragment inserted verbatim into the body after the escaped comment; unlike the
        /// comment, it is not escaped.
        /// </summary>
        string mailContent = "";
        MailPriority mailPriority;
        /// <summary>
        /// File paths embedded as inline linked resources, each addressed by its file name as
        /// Content-Id.
        /// </summary>
        List<string> mailAttachments = new List<string>();
        readonly string messageBoxTitle = WPFDashboard.SendMail_MessageBoxTitle;
        /// <summary>
        /// A new worker is created for every send; exceptions thrown in DoWork reach
        /// RunWorkerCompleted as eventArgs.Error instead of escaping the worker thread.
        /// </summary>
        private BackgroundWorker bkWorkerSendMail = null;
        /// <summary>
        /// True from SendMail until the completion handler runs; while it is set, closing the
        /// window is cancelled and Cancel requests worker cancellation.
        /// </summary>
        private bool isSendingMail = false;
        WindowHelpHandler windowHelpHandler;

        public SendEmailDialog()
        {
            InitializeComponent();

            this.windowHelpHandler = new WindowHelpHandler(this, HelpUtil.HelpTopic_SendEmail);

            this.ShowInTaskbar = false;
            ServiceManager.SetDialogBoxOwner(this);
            Loaded += new RoutedEventHandler(This_Loaded);
            Closed += new EventHandler(This_Closed);
            Closing += new System.ComponentModel.CancelEventHandler(This_Closing);
        }

        private void This_Loaded(object eventSender, RoutedEventArgs eventArgs)
        {
            if (!isOpened)
            {
                isOpened = true;

                textBox_Subject.Text = defaultMailSubject;

                textBox_To.Focus();
            }
        }

        private void This_Closed(object eventSender, EventArgs eventArgs)
        {
            isOpened = false;
        }

        private void This_Closing(object eventSender, CancelEventArgs eventArgs)
        {
            // Blocks closing while the worker runs, because its completion handler still updates
            // this window's controls and shows message boxes owned by it.
            if (isSendingMail)
            {
                eventArgs.Cancel = true;
            }
        }

        public string DefaultMailSubject
        {
            get
            {
                return defaultMailSubject;
            }
            set
            {
                defaultMailSubject = value;
            }
        }

        public string MailContent
        {
            get
            {
                return mailContent;
            }
            set
            {
                mailContent = value;
            }
        }

        public List<string> MailAttachments
        {
            get { return this.mailAttachments; }
        }

        private void button_Ok_Click(object sender, RoutedEventArgs e)
        {
            if (!VerifyUserInput())
            {
                return;
            }

            this.SendMail();
        }

        private void button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (this.isSendingMail)
            {
                this.bkWorkerSendMail.CancelAsync();
            }
        }

        private void button_Help_Click(object sender, RoutedEventArgs e)
        {
            this.windowHelpHandler.ShowHelp();
        }

        /// <summary>
        /// Validates the input and snapshots it into fields. It returns false after warning and
        /// refocusing when both recipient boxes are empty, or when the user declines to send
        /// without a subject. The snapshot matters because DoSendMail runs on a worker thread, and
        /// WPF controls can only be read on the thread that created them.
        /// </summary>
        private bool VerifyUserInput()
        {
            toAddresses = textBox_To.Text.Trim();

            ccAddresses = textBox_CC.Text.Trim();

            if (toAddresses.Length == 0 && ccAddresses.Length == 0)
            {
                MessageBox.Show(this, WPFDashboard.SendEmail_MustHaveOneRecipient, messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Warning);

                textBox_To.Focus();

                return false;
            }

            // Normal is the fallback when no priority radio button is checked.
            mailPriority = MailPriority.Normal;
            if (radioButton_PriorityHigh.IsChecked == true)
            {
                mailPriority = MailPriority.High;
            }
            else if (radioButton_PriorityNormal.IsChecked == true)
            {
                mailPriority = MailPriority.Normal;
            }
            else if (radioButton_PriorityLow.IsChecked == true)
            {
                mailPriority = MailPriority.Low;
            }

            mailSubject = textBox_Subject.Text.Trim();
            if (mailSubject.Length == 0)
            {
                // Answering Yes continues with an empty subject; No aborts and returns focus to
                // the subject box.
                if (MessageBox.Show(this, WPFDashboard.SendEmail_NoSubjectConfirm, messageBoxTitle, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                {
                    textBox_Subject.Focus();
                    return false;
                }
            }

            // Unlike the other inputs, the comment is not trimmed, so its leading and trailing
            // line breaks reach the HTML as breaks.
            mailComment = textBox_Comment.Text;

            return true;
        }

        private string[] ParseAddress(string addressString)
        {
            string[] parsedAddresses = addressString.Split(';');

            List<string> validAddresses = new List<string>();

            string trimmedAddress;
            foreach (string rawItem in parsedAddresses)
            {
                trimmedAddress = rawItem.Trim();
                if (trimmedAddress.Length > 0)
                {
                    validAddresses.Add(trimmedAddress);
                }
            }

            return validAddresses.ToArray();
        }

        /// <summary>
        /// Setup the UI before sending email or after sending email
        /// </summary>
        /// <param name="afterSending"></param>
        private void PrepareUIForSendingMail(bool afterSending)
        {
            // Before sending, a cover layer and progress bar appear and all three buttons are
            // disabled; after sending, the same elements are put back.
            if (!afterSending)
            {
                this.textBlock_CoverLayer.Visibility = System.Windows.Visibility.Visible;
                this.progressBar_WorkingProgress.Visibility = System.Windows.Visibility.Visible;
                this.button_SmtpSetting.IsEnabled = false;
                this.button_Ok.IsEnabled = false;
                this.button_Cancel.IsEnabled = false;
            }
            else
            {
                this.button_SmtpSetting.IsEnabled = true;
                this.button_Ok.IsEnabled = true;
                this.button_Cancel.IsEnabled = true;

                this.progressBar_WorkingProgress.Visibility = System.Windows.Visibility.Collapsed;
                this.textBlock_CoverLayer.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Start a background thread to send email.
        /// </summary>
        private void SendMail()
        {
            // The flag is set before the worker starts, so a close request in between is already
            // blocked.
            this.isSendingMail = true;
            this.PrepareUIForSendingMail(false);

            // RunWorkerCompleted is raised back on the UI thread because the worker is started
            // from the dispatcher thread.
            this.bkWorkerSendMail = new BackgroundWorker();
            this.bkWorkerSendMail.DoWork += new DoWorkEventHandler(bkWorkerSendMail_DoWork);
            this.bkWorkerSendMail.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bkWorkerSendMail_RunWorkerCompleted);
            this.bkWorkerSendMail.WorkerSupportsCancellation = true;
            this.bkWorkerSendMail.RunWorkerAsync();
        }

        private void bkWorkerSendMail_DoWork(object eventSender, DoWorkEventArgs eventArgs)
        {
            this.DoSendMail();
        }

        /// <summary>
        /// All the work been done, this method will be called back to process the result.
        /// </summary>
        /// <param name="eventSender"></param>
        /// <param name="eventArgs"></param>
        private void bkWorkerSendMail_RunWorkerCompleted(object eventSender, RunWorkerCompletedEventArgs eventArgs)
        {
            // The UI and the flag are restored first, so every outcome, including the rethrow
            // below, leaves the dialog usable; clearing the flag also lets the Close call on
            // success pass This_Closing.
            this.PrepareUIForSendingMail(true);
            this.isSendingMail = false;

            if (eventArgs.Cancelled)
            {
                MessageBox.Show(this, WPFDashboard.SendEmail_SendingCancelled, messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // On success the dialog closes; on any handled failure it stays open with the input
            // intact, so the user can try again.
            if (eventArgs.Error == null)
            {
                MessageBox.Show(this, WPFDashboard.SendEmail_SendingSucceed, messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Information);
                this.Close();
                return;
            }

            if (eventArgs.Error is GetSmtpSettingFailedException)
            {
                MessageBox.Show(this, WPFDashboard.SendMail_FailedToGetSmtpSettings, messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            if (eventArgs.Error is InvalidSmtpSettingsException)
            {
                MessageBox.Show(this, WPFDashboard.SendMail_InvalidSMTPSettings, messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            SmtpClientException smtpException = eventArgs.Error as SmtpClientException;
            if (smtpException != null)
            {
                this.PromptUserSmtpException(smtpException);
                return;
            }

            //unkown exception, throw it
            throw new ApplicationException("", eventArgs.Error);
        }

        /// <summary>
        /// Escapes &amp;, &lt; and &gt; as entities; for example, "a&lt;b &amp; c" becomes
        /// "a&amp;lt;b &amp;amp; c". Quotes are left unchanged, so the result suits element text
        /// but not attribute values. Throws on null.
        /// </summary>
        public string MakeHtmlSafeText(string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }

            // The ampersand is replaced first. Otherwise the ampersands in "&lt;" and "&gt;" would
            // be escaped again, turning "<" into "&amp;lt;".
            text = text.Replace("&", "&amp;");

            text = text.Replace("<", "&lt;");
            text = text.Replace(">", "&gt;");

            return text;
        }

        /// <summary>
        /// Escapes the text, turns each "\n" into "&lt;br&gt;" followed by the newline and wraps
        /// the whole in a paragraph, so "Hi\nBob" becomes "&lt;p&gt;Hi&lt;br&gt;\nBob&lt;/p&gt;". A
        /// "\r" before a newline is left in place.
        /// </summary>
        public string GeneratePlainTextContent(string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }

            text = MakeHtmlSafeText(text);

            //note that some mail programs, such as Eudora 5, 6 and 7, will
            //not display this encoding correctly unless you insert a newline
            //character after the closing angle bracket. Furthermore,
            //Eudora 7 requires 2 newline characters on 2 separate lines
            //(aka: "CR LF CR LF"), so do not collapse them into a single
            //line of text.
            return "<p>" + text.Replace("\n", "<br>\n") + "</p>";
        }

        /// <summary>
        /// This method send the email using the input paramenter, 
        /// all the exceptions with types are defined as inner classes
        /// </summary>
        private void DoSendMail()
        {
            //Get the smtp settings from NAS
            if (!this.RetrieveSmtpSettings())
            {
                return;
            }

            // Disposing the message also disposes its alternate views and their linked resources,
            // releasing the attachment files whether sending succeeds or throws.
            using (MailMessage mail = new MailMessage())
            {
                //Representing mail sender
                try
                {
                    // MailAddress throws on an empty or malformed address; the address is passed
                    // along so the prompt can show it.
                    mail.From = new MailAddress(this.fromAddress, this.senderName);
                }
                catch (Exception e)
                {
                    throw new SmtpClientException("Smtp Client Exception", SendEmailExceptionCode.InvalidSenderAddress, e, this.fromAddress);
                }

                //Representing list of mail recipient and carbon copy
                string[] toAddresses = null;
                // These locals shadow the string fields of the same names: the fields hold the raw
                // text and the locals hold its parsed pieces.
                string[] ccAddresses = null;
                try
                {
                    toAddresses = this.ParseAddress(this.toAddresses);
                    ccAddresses = this.ParseAddress(this.ccAddresses);
                }
                catch (Exception e)
                {
                    throw new SmtpClientException("Smtp Client Exception", SendEmailExceptionCode.ErrorParsingAddressList, e, null);
                }

                // Tracks the address being added, so the error names the one that
                // MailAddressCollection.Add rejected; To addresses are added before CC.
                string currentAddress = null;
                try
                {
                    foreach (string address in toAddresses)
                    {
                        currentAddress = address;
                        mail.To.Add(address);
                    }
                    foreach (string address in ccAddresses)
                    {
                        currentAddress = address;
                        mail.CC.Add(address);
                    }
                }
                catch (Exception e)
                {
                    throw new SmtpClientException("Smtp Client Exception", SendEmailExceptionCode.InvalidRecipientAddress, e, currentAddress);
                }

                //Representing mail proirity
                mail.Priority = this.mailPriority;

                //Representing mail subject
                mail.Subject = this.mailSubject;

                //Set the mail body empty, or outlook will display this empty propery instead of real content
                //while we are using AlternateView.
                mail.Body = "";
                mail.IsBodyHtml = false;

                //Representing mail body
                try
                {
                    // A non-empty comment is escaped and followed by two line breaks before the
                    // caller's HTML content; an empty comment adds nothing. The meta tag declares
                    // UTF-8 to match the view's encoding.
                    string rawContentText = this.mailComment.Length > 0 ? (this.GeneratePlainTextContent(this.mailComment) + "<br><br>") : "";
                    string contentText = "<html><head><meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\"></head><body>" + rawContentText + this.mailContent + "</body></html>";
                    AlternateView avHtml = AlternateView.CreateAlternateViewFromString(contentText, System.Text.Encoding.UTF8, "text/html");

                    // Apply this to Content-Id refered in html page. 
                    // CID in "<img src=\"cid:img1\">" is refer to Content-Id. content-id should be surrounded by <>. 
                    avHtml.ContentId = "content.html";
                    avHtml.ContentType = new System.Net.Mime.ContentType("text/html");

                    foreach (string attachment in this.mailAttachments)
                    {
                        // Each attachment file is opened as a LinkedResource labelled image/gif,
                        // with its file name as Content-Id, so the content can show it with
                        // src="cid:" plus the file name. A missing or unreadable file fails here
                        // and is reported as ErrorAttachingFiles.
                        LinkedResource img = new LinkedResource(attachment);
                        img.ContentId = System.IO.Path.GetFileName(attachment);
                        img.ContentType = new System.Net.Mime.ContentType(@"image/gif");
                        avHtml.LinkedResources.Add(img);
                    }

                    mail.AlternateViews.Add(avHtml);
                }
                catch (Exception e)
                {
                    throw new SmtpClientException("Smtp Client Exception", SendEmailExceptionCode.ErrorAttachingFiles, e, currentAddress);
                }


                // Timeout is in milliseconds, so 300000 allows five minutes for the send.
                SmtpClient smtpClient = new SmtpClient(this.smtpServerName, this.smtpServerPort);
                smtpClient.EnableSsl = false;
                smtpClient.UseDefaultCredentials = true;//let the smtp server try to get the login account form active directory
                smtpClient.Timeout = 300000; //empirical value

                try
                {
                    // Send blocks the worker thread until the server accepts the message, or until
                    // an error or timeout occurs.
                    smtpClient.Send(mail);
                }
                catch (Exception e)
                {
                    throw new SmtpClientException("Smtp Client Exception", SendEmailExceptionCode.ErrorSendingEmail, e, null);
                }
            }
        }

        /// <summary>
        /// Loads the SMTP settings and stores the server name and sender address for DoSendMail.
        /// Any failure of the service call, or a null result, becomes
        /// GetSmtpSettingFailedException. A server or sender that is blank after trimming becomes
        /// InvalidSmtpSettingsException. Returns true whenever it does not throw.
        /// </summary>
        private bool RetrieveSmtpSettings()
        {
            SmtpCfg smtpSettings = null;

            try
            {
                DBService dbService = ServiceManager.ASDB;
                smtpSettings = dbService.GetSmtpCfg();

                if (smtpSettings == null)
                {
                    throw new Exception();
                }
            }
            catch
            {
                throw new GetSmtpSettingFailedException();
            }

            if (smtpSettings.SmtpServer.Trim().Length == 0 || smtpSettings.Sender.Trim().Length == 0)
            {
                throw new InvalidSmtpSettingsException();
            }

            // The untrimmed values are stored; trimming above is used only for the emptiness
            // check.
            this.smtpServerName = smtpSettings.SmtpServer;
            this.fromAddress = smtpSettings.Sender;
            return true;
        }

        /// <summary>
        /// Builds one message from the failure code and shows it. For recipient-level send failures
        /// it shows the outer message, then each failed recipient on its own "- " line. For other
        /// send failures it shows the innermost exception's message.
        /// </summary>
        private void PromptUserSmtpException(SmtpClientException e)
        {
            StringBuilder errorMsg = new StringBuilder();

            switch(e.ExcptionCode)
            {
                case SendEmailExceptionCode.InvalidSenderAddress:
                    errorMsg.Append(string.Format(WPFDashboard.SendEmail_InvalidFromAddress, (string)e.Param));
                    break;
                case SendEmailExceptionCode.ErrorParsingAddressList:
                    errorMsg.Append(WPFDashboard.SendMail_FailedToParseAddressList);
                    break;
                case SendEmailExceptionCode.InvalidRecipientAddress:
                    errorMsg.Append(string.Format(WPFDashboard.SendEmail_InvalidEmailAddress, (string)e.Param));
                    break;
                case SendEmailExceptionCode.ErrorAttachingFiles:
                    errorMsg.Append(WPFDashboard.SendEmail_ErrorAttachingFilesToEmail);
                    break;
                case SendEmailExceptionCode.ErrorSendingEmail:

                        if (e.InnerException is SmtpFailedRecipientsException)
                        {
                            SmtpFailedRecipientsException currentException = e.InnerException as SmtpFailedRecipientsException;
                            errorMsg.Append(e.InnerException.Message);

                            foreach (SmtpFailedRecipientException rawException in currentException.InnerExceptions)
                            {
                                errorMsg.Append("\n- ");
                                errorMsg.Append(rawException.Message);
                            }
                        }
                        else
                        {
                            // Starts from the wrapper itself and follows InnerException to the
                            // end, so only the deepest message is shown.
                            Exception currentException = e;

                            while (currentException.InnerException != null)
                            {
                                currentException = currentException.InnerException;
                            }

                            errorMsg.Append(currentException.Message);
                        }

                    break;
            }

            MessageBox.Show(this, errorMsg.ToString(), messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Stop);
        }

        public Window Owner
        {
            set 
            {
            }
            get { return null; }
        }
    }
}
