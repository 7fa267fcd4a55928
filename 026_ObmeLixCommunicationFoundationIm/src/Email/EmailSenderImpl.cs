using System;
using System.Net.Mail;
using System.Text;
using System.Collections.Generic;
using System.IO;

using ObmeLix.CommunicationFoundation.Impl;
using ObmeLix.CommunicationFoundation.Trace;
using System.Net.Mime;
using System.Reflection;

namespace ObmeLix.CommunicationFoundation.Impl.Email
{
    /// <summary>
    /// Keeps no per-instance data, so every send from any instance goes through the static client
    /// and the static lock.
    /// </summary>
    public class EmailSenderImpl : IEmailSender
    {
        /// <summary>
        /// Component tag passed to every ASTrace call in this class.
        /// </summary>
        private static readonly string COMPONENT_NAME = "EmailSender";

        /// <summary>
        /// Static lock that guards mailSmtpClient, which every instance shares.
        /// </summary>
        static object theLock = new object();
        /// <summary>
        /// The Synchronized option locks on the instance, so it only serializes calls made on the
        /// same object. The static theLock is what serializes use of the shared client across
        /// instances.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        void IEmailSender.SendMail(MailServerSettings serverSettings, MailSettings mailSettings)
        {
            // The Enter trace pairs with the Leave trace in the outer finally, so Leave is written
            // even when validation or sending throws.
            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Enter", MethodInfo.GetCurrentMethod());
            try
            {
                // The whole send runs inside the impersonation context. Disposing it at the end of
                // the using block returns to the previous identity, including when an exception
                // propagates.
                using (System.Security.Principal.WindowsImpersonationContext ctx = DBServicePInvokeImpl.Impersonate())
                {
                    #region Imput parameter validation
                    // The null checks come before any property is read, so a missing argument
                    // surfaces as ArgumentNullException rather than a NullReferenceException.
                    if (serverSettings == null)
                    {
                        ASTrace.TraceError(COMPONENT_NAME, null, "{0} Invalid parameter. serverSettings is null.", MethodInfo.GetCurrentMethod());
                        throw new ArgumentNullException("serverSettings");
                    }

                    if (mailSettings == null)
                    {
                        ASTrace.TraceError(COMPONENT_NAME, null, "{0} Invalid parameter. mailSettings is null.", MethodInfo.GetCurrentMethod());
                        throw new ArgumentNullException("mailSettings");
                    }

                    // The host is trimmed first, so a host made only of whitespace counts as
                    // empty.
                    if (serverSettings.SmtpServerHost.Trim().Length == 0)
                    {
                        ASTrace.TraceError(COMPONENT_NAME, null, "{0} Invalid parameter. SmtpServerHost is empty.", MethodInfo.GetCurrentMethod());
                        throw new InvalidServerSettingException("SmtpServerHost");
                    }

                    // Zero and negative ports are rejected; no upper bound is checked here.
                    if (serverSettings.SmtpServerPort <= 0)
                    {
                        ASTrace.TraceError(COMPONENT_NAME, null, "{0} Invalid parameter. SmtpServerPort <= 0.", MethodInfo.GetCurrentMethod());
                        throw new InvalidServerSettingException("SmtpServerPort");
                    }
                    #endregion
                    #region Build MailMessage

                    // Created before the inner try so the finally can dispose it, which also
                    // releases the attachment and linked-resource files opened below.
                    MailMessage mail = new MailMessage();
                    try
                    {
                        // The from address is trimmed before this check, so " " raises
                        // NoFromAddressException. A malformed non-empty value reaches the
                        // MailAddress constructor and fails there instead.
                        if (mailSettings.From.Trim().Length == 0)
                        {
                            ASTrace.TraceError(COMPONENT_NAME, null, "{0} Invalid parameter. The from address is empty.", MethodInfo.GetCurrentMethod());
                            throw new NoFromAddressException();
                        }

                        try
                        {
                            // MailAddress throws on a malformed address, and that exception is
                            // wrapped with the trimmed address and sender name.
                            mail.From = new MailAddress(mailSettings.From.Trim(), mailSettings.SenderName.Trim());
                        }
                        catch (Exception ex)
                        {
                            ASTrace.TraceError(COMPONENT_NAME, ex, "{0} Faild to construct MailAddress for from address.", MethodInfo.GetCurrentMethod());
                            throw new InvalidFromAddressException("Invalid e-mail address", ex, mailSettings.From.Trim(), mailSettings.SenderName.Trim());
                        }

                        #region Add To address and Add CC address
                        string[] toAddressList = null;
                        string[] ccAddressList = null;
                        try
                        {
                            // Both lists are parsed before any address is added. Any parsing
                            // exception, such as a null TO or CC, becomes
                            // ParseAddressListException carrying both raw strings.
                            toAddressList = ParseAddress(mailSettings.TO);
                            ccAddressList = ParseAddress(mailSettings.CC);
                        }
                        catch (Exception e)
                        {
                            ASTrace.TraceError(COMPONENT_NAME, e, "{0} Parse To or CC address failed. To: {1}, CC: {2}", MethodInfo.GetCurrentMethod(), mailSettings.TO, mailSettings.CC);
                            throw new ParseAddressListException("Failed to parse address list.", e, mailSettings.TO, mailSettings.CC);
                        }

                        // Sending needs at least one recipient in either list, so an empty To with
                        // a non-empty CC is accepted.
                        if (toAddressList.Length == 0 && ccAddressList.Length == 0)
                        {
                            ASTrace.TraceError(COMPONENT_NAME, null, "{0} No to address and CC address.", MethodInfo.GetCurrentMethod());
                            throw new NoToAndCCAddressException();
                        }

                        // Holds the address currently being added, so the catch can report the
                        // exact entry that MailAddressCollection.Add rejected.
                        string address = null;
                        try
                        {
                            foreach (string ta in toAddressList)
                            {
                                address = ta;
                                mail.To.Add(ta);
                            }

                            foreach (string ca in ccAddressList)
                            {
                                address = ca;
                                mail.CC.Add(ca);
                            }
                        }
                        catch (Exception e)
                        {
                            ASTrace.TraceError(COMPONENT_NAME, e, "{0} Invalid email address. Address: '{1}'", MethodInfo.GetCurrentMethod(), address);
                            throw new InvalidEmailAddressException("Invalid e-mail address", e, address);
                        }
                        #endregion
                        mail.Priority = ToDotNetMailPriority(mailSettings.Priority);
                        #region Add Subject and Content
                        mail.Subject = mailSettings.Subject;
                        #endregion
                        #region Attach Files
                        // For plain-text mail the content becomes the body, and each item becomes
                        // a regular file attachment. Its display name is overridden only when Name
                        // is set.
                        if (!mailSettings.IsContentHtml)
                        {
                            mail.Body = mailSettings.Content;
                            mail.IsBodyHtml = false;
                            // Tracks the item being processed so the failure report names that
                            // file.
                            AttachmentItem ai = null;
                            try
                            {
                                foreach (AttachmentItem att in mailSettings.Attachments)
                                {
                                    ai = att;
                                    Attachment a = new Attachment(att.FilePath);
                                    if (att.Name != null)
                                    {
                                        a.Name = att.Name;
                                    }

                                    mail.Attachments.Add(a);
                                }
                            }
                            catch (Exception e)
                            {
                                ASTrace.TraceError(COMPONENT_NAME, e, "{0} Faild to attach file.", MethodInfo.GetCurrentMethod(), ai.Name, ai.FilePath);
                                throw new ErrorAttachFileException("Error attach files to the mail.", e, ai.Name, ai.FilePath);
                            }
                        }
                        else
                        {
                            // For HTML mail the body stays empty and the content travels in a
                            // UTF-8 text/html alternate view. Attachments are embedded in that
                            // view as linked resources.
                            mail.Body = "";
                            mail.IsBodyHtml = false;

                            AlternateView altView = AlternateView.CreateAlternateViewFromString(mailSettings.Content, Encoding.UTF8, "text/html");
                            altView.ContentId = "content.html";
                            // Replaces the content type set by CreateAlternateViewFromString with
                            // one that states the UTF-8 charset explicitly.
                            altView.ContentType = new ContentType("text/html; charset=utf-8");
                            mail.AlternateViews.Add(altView);

                            AttachmentItem ai = null;
                            try
                            {
                                foreach (AttachmentItem att in mailSettings.Attachments)
                                {
                                    ai = att;
                                    // Each file becomes a linked resource whose ContentId is the
                                    // item Name when one is given, so the HTML can refer to it
                                    // with a cid: reference. Its MIME type comes from the file
                                    // extension; for example, ".PNG" gives image/png.
                                    LinkedResource lre = new LinkedResource(att.FilePath);
                                    if (att.Name != null)
                                    {
                                        lre.ContentId = att.Name;
                                    }

                                    string mimeType = GetMimeTypeOfExt(Path.GetExtension(att.FilePath));
                                    lre.ContentType = new ContentType(mimeType);

                                    altView.LinkedResources.Add(lre);
                                }
                            }
                            catch (Exception e)
                            {
                                ASTrace.TraceError(COMPONENT_NAME, e, "{0} Faild to attach file.", MethodInfo.GetCurrentMethod(), ai.Name, ai.FilePath);
                                throw new ErrorAttachFileException("Error attach files to the mail.", e, ai.Name, ai.FilePath);
                            }
                        }

                        #endregion
                        #endregion

                        #region SmtpClient Send
                        try
                        {
                            // The client is static and shared, so its settings and the Send call
                            // happen under one lock. Without it, another thread could change Host
                            // or Port between configuring the client and sending.
                            lock (theLock)
                            {
                                mailSmtpClient.EnableSsl = false;
                                mailSmtpClient.UseDefaultCredentials = false;

                                mailSmtpClient.Host = serverSettings.SmtpServerHost;
                                mailSmtpClient.Port = serverSettings.SmtpServerPort;
                                // SmtpClient.Timeout is in milliseconds, so 300000 allows five
                                // minutes per send.
                                mailSmtpClient.Timeout = 300000;

                                mailSmtpClient.Send(mail);
                            }
                        }
                        catch (Exception ex)
                        {
                            ASTrace.TraceError(COMPONENT_NAME, ex, "{0} Faild to send email.", MethodInfo.GetCurrentMethod());
                            // Any send failure is rewrapped using the inner exception's message
                            // and keeps the original as the inner exception.
                            throw new SendMailException(ex.Message, ex);
                        }

                        #endregion
                    }
                    finally
                    {
                        if (mail != null)
                        {
                            mail.Dispose();
                        }
                    }
                }
            }
            finally
            {
                ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Leave", MethodInfo.GetCurrentMethod());
            }
        }
        private string[] ParseAddress(string addressString)
        {
            string[] addrArr = addressString.Split(';');
            List<string> result = new List<string>();
            string address;
            foreach (string item in addrArr)
            {
                address = item.Trim();
                if (address.Length > 0)
                {
                    result.Add(address);
                }
            }
            return result.ToArray();
        }
        /// <summary>
        /// Maps the component's own priority enum to System.Net.Mail.MailPriority. Any value other
        /// than High, Normal or Low falls back to Normal.
        /// </summary>
        private System.Net.Mail.MailPriority ToDotNetMailPriority(MailPriority priority)
        {
            if (priority == MailPriority.High)
            {
                return System.Net.Mail.MailPriority.High;
            }
            else if (priority == MailPriority.Normal)
            {
                return System.Net.Mail.MailPriority.Normal;
            }
            else if (priority == MailPriority.Low)
            {
                return System.Net.Mail.MailPriority.Low;
            }
            return System.Net.Mail.MailPriority.Normal;
        }

        /// <summary>
        /// The single client shared by all instances; its settings are applied again on every send
        /// inside theLock.
        /// </summary>
        static SmtpClient mailSmtpClient = new SmtpClient();
        /// <summary>
        /// Compares the extension from Path.GetExtension case-insensitively, including the leading
        /// dot. For example, ".Jpeg" gives image/jpeg. An unlisted extension, or the empty string
        /// for a file without one, gives application/octet-stream.
        /// </summary>
        private string GetMimeTypeOfExt(string ext)
        {
            if (ext.ToUpper() == ".HTML")
            {
                return "text/html";
            }
            else if (ext.ToUpper() == ".HTM")
            {
                return "text/html";
            }
            else if (ext.ToUpper() == ".XML")
            {
                return "text/xml";
            }
            else if (ext.ToUpper() == ".JPG")
            {
                return "image/jpeg";
            }
            else if (ext.ToUpper() == ".JPEG")
            {
                return "image/jpeg";
            }
            else if (ext.ToUpper() == ".GIF")
            {
                return "image/gif";
            }
            else if (ext.ToUpper() == ".PNG")
            {
                return "image/png";
            }
            else
            {
                return "application/octet-stream";
            }
        }
    }
}
