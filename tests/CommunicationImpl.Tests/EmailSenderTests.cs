/*
 * Checks the SMTP client by sending mail to a small server on 127.0.0.1. ServeOneMail accepts one
 * connection on a background task, records every line the client sends and returns the transcript
 * once the session ends. Each sending test starts that task on a listener with an OS-chosen port,
 * then sends through EmailSenderImpl. It then awaits the transcript and searches it for addresses
 * and headers. The last test expects SendMail to throw on invalid settings.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ObmeLix.CommunicationFoundation.Impl.Email;
using Xunit;

namespace CommunicationImpl.Tests
{
    /// <summary>
    /// The scheduler's mail goes through EmailSenderImpl to an SMTP server; here one listening on
    /// 127.0.0.1 that keeps the conversation.
    /// </summary>
    public class EmailSenderTests
    {
        /// <summary>Accepts one SMTP session and answers every command with success.</summary>
        private static Task<string> ServeOneMail(TcpListener listener)
        {
            // Runs on the thread pool, so the blocking accept and the read loop do not hold up the
            // synchronous SendMail on the test thread.
            return Task.Run(() =>
            {
                var log = new StringBuilder();
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                using (var reader = new StreamReader(stream, Encoding.ASCII))
                using (var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                {
                    // The server has to greet first; an SMTP client waits for the 220 before
                    // sending any command.
                    writer.WriteLine("220 localhost ready");
                    string line;
                    bool inData = false;
                    // ReadLine returns null once the client closes the connection, which also ends
                    // the loop.
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Body lines are logged as well, so the assertions can search headers
                        // inside the message. Lines are joined with '\n', not CRLF.
                        log.Append(line).Append('\n');
                        if (inData)
                        {
                            // A line holding only "." ends the message data in SMTP.
                            if (line == ".")
                            {
                                inData = false;
                                writer.WriteLine("250 queued");
                            }
                        }
                        else if (line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
                        {
                            // Until the closing dot, lines are treated as message content, not as
                            // commands.
                            inData = true;
                            writer.WriteLine("354 go ahead");
                        }
                        else if (line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase))
                        {
                            // QUIT ends the session; the using blocks then close the connection
                            // and the task returns the log.
                            writer.WriteLine("221 bye");
                            break;
                        }
                        else
                        {
                            // Every other command, such as EHLO, MAIL FROM or RCPT TO, is answered
                            // with success.
                            writer.WriteLine("250 OK");
                        }
                    }
                }
                return log.ToString();
            });
        }

        [Fact]
        public async Task ScheduledMailReachesTheServerWithItsReportImage()
        {
            // Port 0 gives a free port, which is read back from LocalEndpoint when sending.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string image = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".gif");
            // The content only needs to exist at a real path so the attachment can be read.
            File.WriteAllBytes(image, new byte[] { 0x47, 0x49, 0x46, 0x38 });
            try
            {
                Task<string> session = ServeOneMail(listener);
                var mail = new MailSettings
                {
                    From = "dashboard@localhost", SenderName = "Dashboard", TO = "a@example.test; ", CC = "b@example.test",
                    Subject = "Weekly", Content = "<html><body><img src=\"cid:chart.gif\"></body></html>", IsContentHtml = true, Priority = MailPriority.High,
                };
                // Named chart.gif, the name the HTML body refers to as cid:chart.gif.
                mail.Attachments.Add(new AttachmentItem("chart.gif", image));

                IEmailSender sender = new EmailSenderImpl();
                sender.SendMail(new MailServerSettings { SmtpServerHost = "127.0.0.1", SmtpServerPort = ((IPEndPoint)listener.LocalEndpoint).Port }, mail);

                // Completes after QUIT, once the server has recorded the whole conversation.
                string conversation = await session;
                Assert.Contains("MAIL FROM:<dashboard@localhost>", conversation);
                Assert.Contains("RCPT TO:<a@example.test>", conversation);
                Assert.Contains("RCPT TO:<b@example.test>", conversation);
                Assert.Contains("Subject: Weekly", conversation);
                // MailPriority.High is expected to appear as X-Priority: 1.
                Assert.Contains("X-Priority: 1", conversation);
                // The three attachment headers must come one after another. The '\n' separators
                // match how the log joins lines, and the case of the header names is ignored.
                Assert.Contains("content-type: image/gif\ncontent-transfer-encoding: base64\ncontent-ID: <chart.gif>", conversation, StringComparison.OrdinalIgnoreCase);
            }
            finally
            {
                listener.Stop();
                // Runs even when an assertion failed, so the temporary file is removed.
                File.Delete(image);
            }
        }

        [Fact]
        public async Task HtmlMailNamesTheCharsetOfItsBody()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                Task<string> session = ServeOneMail(listener);
                var mail = new MailSettings
                {
                    From = "dashboard@localhost", TO = "a@example.test", Subject = "Weekly",
                    Content = "<html><body>Sauvegarde r\u00e9ussie</body></html>", IsContentHtml = true,
                };

                IEmailSender sender = new EmailSenderImpl();
                sender.SendMail(new MailServerSettings { SmtpServerHost = "127.0.0.1", SmtpServerPort = ((IPEndPoint)listener.LocalEndpoint).Port }, mail);

                string conversation = await session;
                Assert.Contains("content-type: text/html; charset=utf-8", conversation, StringComparison.OrdinalIgnoreCase);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void MailWithoutRecipientsIsRefusedBeforeSending()
        {
            IEmailSender sender = new EmailSenderImpl();
            // Nothing listens in this test; both calls are expected to throw before any connection
            // would be needed.
            var server = new MailServerSettings { SmtpServerHost = "127.0.0.1", SmtpServerPort = 25 };
            // A TO made only of separators and spaces, with no CC, counts as having no recipient
            // at all.
            Assert.Throws<NoToAndCCAddressException>(() => sender.SendMail(server, new MailSettings { From = "dashboard@localhost", TO = " ; " }));
            // The mail here is empty too, yet the server exception is expected, so the server
            // settings are checked before the recipients.
            Assert.Throws<InvalidServerSettingException>(() => sender.SendMail(new MailServerSettings(), new MailSettings()));
        }
    }
}
