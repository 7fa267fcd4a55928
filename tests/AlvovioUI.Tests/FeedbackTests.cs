/*
 * Drives the old feedback dialog end to end against a local HTTP listener. The test points the
 * library's feedback URL settings at a TcpListener on a free loopback port, and a background
 * thread accepts each connection, reads one request, answers 200 and adds the raw request to a
 * list under a lock. A WinForms timer acts for the user on the modal dialog's message loop, and
 * the asserts then check two multipart uploads and the form-encoded commit post.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Xunit;

namespace AlvovioUI.Tests
{
    public class FeedbackTests
    {
        [Fact]
        public void FeedbackDialogOld_posts_the_rating_and_more_details_to_the_feedback_site()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "alvovio-ui-tests"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "alvovio-ui-tests"));
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint to
            // build the site URL.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string site = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            // Mono reads application settings from the starting program's .config (here the test host's),
            // so the test points them at its listener itself.
            SettingsBase settings = (SettingsBase)typeof(FeedbackDialogOld).Assembly
                .GetType("Alvovio.UI.Properties.Settings").GetProperty("Default").GetValue(null, null);
            // Settings are assigned at run time so that both the commit post and the uploads reach
            // the listener.
            settings["FeedbackSiteUrl"] = site + "commit.asp";
            settings["FeedbackUploadUrl"] = site + "upload";
            List<string> posts = new List<string>();
            // A background thread, so that a thread blocked in AcceptTcpClient does not keep the
            // test process alive; each request is added under the posts lock and Pulse wakes the
            // wait in the asserts below.
            new Thread(delegate () { while (true) { string post = ReadRequest(listener); lock (posts) { posts.Add(post); Monitor.Pulse(posts); } } }) { IsBackground = true }.Start();

            // A timer acts for the user: asks for more details, fills them in, submits and closes the message that follows.
            FeedbackDialogOld dialog = new FeedbackDialogOld();
            // A rating of 3, which the commit post is later expected to carry as reaction=3.
            dialog.NetPromoter = new NetPromoter(3);
            string message = null;
            int step = 0;
            // Ticks every 200 ms on the UI thread while ShowDialog runs its modal loop; on each
            // tick the newest open form decides what the simulated user does next.
            System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 200 };
            user.Tick += delegate
            {
                // The last form in OpenForms is taken as the one on top: the more-details form,
                // the alert, or otherwise the dialog itself.
                Form top = Application.OpenForms[Application.OpenForms.Count - 1];
                if (top is FeedbackMoreDetails)
                {
                    // A three-word name is entered, and the commit post is expected to put the
                    // first two words in fname and the last word in lname.
                    top.Controls.Find("nameTextBox", true)[0].Text = "Ann Lee Smith";
                    top.Controls.Find("commentsTextBox", true)[0].Text = "slow start";
                    ((Button)top.Controls.Find("btnOK", true)[0]).PerformClick();
                }
                else if (top is AlertDialog)
                {
                    // The alert's text is gathered from it and all its child controls, so that the
                    // result message can be checked after the dialog closes.
                    message = Texts(top);
                    top.Close();
                }
                else if (++step == 1)
                {
                    // step counts only ticks on which the dialog itself is on top. BeginInvoke
                    // queues the call on the dialog's message loop instead of running it inside
                    // the tick, and the private link handler is invoked by reflection with a null
                    // sender and null arguments.
                    dialog.BeginInvoke((MethodInvoker)delegate { typeof(FeedbackDialogOld).GetMethod("moreDetailsLink_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, null }); });
                }
                else if (step == 2)
                {
                    // On the next tick with the dialog on top, OK is clicked, which is expected to
                    // send the feedback.
                    dialog.BeginInvoke((MethodInvoker)((Button)dialog.Controls.Find("btnOK", true)[0]).PerformClick);
                }
                else if (step > 10)
                {
                    dialog.Close(); // the send failed and left the dialog open
                }
            };
            user.Start();
            // ShowDialog blocks in the modal loop that the timer's ticks run in, and the dialog
            // must end with OK.
            Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            user.Stop();

            Assert.Contains("FEEDBACK_SENT", message);
            lock (posts)
            {
                // Waits for three requests; Monitor.Wait releases the lock while waiting and
                // returns false after 10 s with no pulse, which ends the wait.
                while (posts.Count < 3 && Monitor.Wait(posts, 10000)) { }
                Assert.StartsWith("POST /upload", posts[0]);
                Assert.StartsWith("POST /upload", posts[1]);
                Assert.Contains("Content-Type: multipart/form-data; boundary=", posts[0]);
                // The boundary is the text after "boundary=", whose length is 9, up to the
                // carriage return that ends the header line.
                string boundary = posts[0].Substring(posts[0].IndexOf("boundary=") + 9).Split('\r')[0];
                // The first part must follow the blank line that ends the headers and be a file
                // field whose file name begins with ActionSequence.
                Assert.Contains("\r\n\r\n--" + boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"ActionSequence.", posts[0]);
                Assert.EndsWith("\r\n--" + boundary + "--\r\n", posts[0]);
                Assert.StartsWith("POST /commit.asp", posts[2]);
                Assert.Contains("&reaction=3&", posts[2]);
                Assert.Contains("&comment=slow+start&", posts[2]);
                // Spaces in the form-encoded post appear as plus signs.
                Assert.Contains("&fname=Ann+Lee&lname=Smith&", posts[2]);
                Assert.Contains("&easeOfUse=3&", posts[2]);
            }
        }

        /// <summary>
        /// Joins a control's text with the texts of all its descendants, depth first, separated by
        /// spaces.
        /// </summary>
        private static string Texts(Control control)
        {
            string texts = control.Text;
            foreach (Control child in control.Controls)
            {
                texts += " " + Texts(child);
            }
            return texts;
        }

        /// <summary>Reads one request (head and as many body bytes as its Content-Length says) and answers 200.</summary>
        private static string ReadRequest(TcpListener listener)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            {
                NetworkStream stream = client.GetStream();
                StringBuilder request = new StringBuilder();
                int end;
                // Reads one byte at a time, each taken as one char, so that nothing after the
                // blank line ending the head is consumed here.
                while ((end = request.ToString().IndexOf("\r\n\r\n")) < 0)
                {
                    request.Append((char)stream.ReadByte());
                }
                string head = request.ToString();
                // 16 is the length of "Content-Length: ", and the value runs from there to the
                // next CRLF.
                int start = head.IndexOf("Content-Length: ") + 16;
                int length = int.Parse(head.Substring(start, head.IndexOf("\r\n", start) - start));
                byte[] body = new byte[length];
                // Stream.Read may return fewer bytes than asked for, so the loop advances by what
                // each call returned until the whole body is read.
                for (int read = 0; read < length; read += stream.Read(body, read, length - read)) { }
                // Content-Length 0 and Connection: close tell the client the response is complete,
                // and the using block then closes the connection.
                byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                stream.Write(answer, 0, answer.Length);
                // The body is decoded as ASCII and appended to the head, so the multipart and form
                // posts are matched as text.
                return head + Encoding.ASCII.GetString(body);
            }
        }
    }
}
