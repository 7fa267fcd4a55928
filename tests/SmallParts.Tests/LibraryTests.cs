/*
 * Runs several small libraries end to end under xUnit: the config generator, the Linq delegate
 * processor, the SMTP mailer, the restore event singleton, and the GIR object types under XML and
 * binary serialization and binding-list sorting. Generate makes a fresh temporary folder for each
 * call, writes the inputs there and collects what each numbered file contains. SmtpServer runs one
 * scripted server connection on a background thread. The mail tests start the mailer, join that
 * thread and only then read what the server recorded. The mail tests also read SMTP.LOG from the
 * folder of the test assembly and check its last lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using Xunit;
using Alvovio.GIR.GIRObjects;
using PqConfigGenerator;
using Quest.Spotlight.LinqDelegate;
using RestoreEventsLibrary;
using SMTP;

namespace SmallParts.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Folder of the test assembly; the precompiled Linq library and SMTP.LOG are looked up
        /// here.
        /// </summary>
        static readonly string Dir = Path.GetDirectoryName(typeof(LibraryTests).Assembly.Location);

        /// <summary>
        /// Writes the variables XML and a fixed template with the placeholders &lt;a/&gt; and
        /// &lt;b/&gt;, then calls Generate once per file on one generator, so each call sees the
        /// variable state left by the one before; returns the trimmed text of every file in order.
        /// </summary>
        static string[] Generate(string variablesXml, int files)
        {
            // A GUID-named folder keeps repeated or parallel runs from sharing vars.xml or config
            // files.
            string tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(tmp);
            File.WriteAllText(Path.Combine(tmp, "vars.xml"), variablesXml);
            File.WriteAllText(Path.Combine(tmp, "generic.cfg"), "a=<a/> b=<b/>\n");
            ConfigGenerator generator = new ConfigGenerator(Path.Combine(tmp, "vars.xml"), Path.Combine(tmp, "generic.cfg"));
            string[] result = new string[files];
            for (int i = 0; i < files; i++)
            {
                // The four-digit format on i + 1 names the files config0001.cfg, config0002.cfg
                // and so on.
                string file = Path.Combine(tmp, string.Format("config{0:0000}.cfg", i + 1));
                // Generate reports success as a bool, and a false fails here before a file that
                // may not exist is read.
                Assert.True(generator.Generate(file));
                result[i] = File.ReadAllText(file).Trim();
            }
            return result;
        }

        [Fact]
        public void PqConfigGeneratorWritesNumberedConfigsForTwoVariableSets()
        {
            // Value a starts at 5 with Increment 1, so three files give 5, 6 and 7; b is a plain
            // String and repeats unchanged.
            Assert.Equal(new[] { "a=5 b=host", "a=6 b=host", "a=7 b=host" },
                Generate("<Variables>\n <a Value=\"\" Increment=\"1\">5</a>\n <b String=\"\">host</b>\n</Variables>", 3));

            // Both expected dates are built with Convert.ToString, the same text put into the XML,
            // so the comparison does not hang on one fixed date format.
            string start = Convert.ToString(new DateTime(2020, 1, 1)), later = Convert.ToString(new DateTime(2020, 1, 1, 1, 0, 0));
            // TotalInGroup 2 holds each value for two files before stepping: a is 100 twice and
            // then 110, and the date stays at start twice and then moves by 3600 seconds, one
            // hour, to later.
            Assert.Equal(new[] { "a=100 b=" + start, "a=100 b=" + start, "a=110 b=" + later },
                Generate("<Variables>\n <a Value=\"\" Increment=\"10\" TotalInGroup=\"2\">100</a>\n" +
                         " <b Date=\"\" Increment=\"3600\" TotalInGroup=\"2\">" + start + "</b>\n</Variables>", 3));
        }

        [Fact]
        public void LinqDelegateRunsDynamicLinqAndPrecompiledTable()
        {
            // The processor is disposable, and the finally block disposes it even when an
            // assertion fails.
            ILinqDelegateDatasetProcessor processor = new LinqDelegateFactory().CreateLinqDelegateProcessor();
            try
            {
                int columns;
                // The flat array is read as rows of the two named columns: (x, 1), (y, 5), (z, 7).
                // The query keeps values above 2 and projects only the name, giving y and z in one
                // column. The listed assemblies are the references for compiling the query text.
                object[] result = processor.DynamicLinq2D(new object[] { "x", 1.0, "y", 5.0, "z", 7.0 }, new[] { "Name", "Value" },
                    "result = data.Where(r => ToDouble(r[{{VALUE}}]) > 2).Select(r => new object[] { r[{{Name}}] }).ToArray();",
                    new[] { "System.dll", "System.Core.dll", "System.Windows.Forms.dll" }, out columns);
                Assert.Equal(new object[] { "y", "z" }, result);
                Assert.Equal(1, columns);

                // The 15 values are three rows of five columns. The precompiled
                // LinqConSysTimeModel returns two rows of three columns, and the expected rows
                // begin with 1.0 and 2.0, the two distinct values in the second input column.
                result = processor.StaticLinq2D(Path.Combine(Dir, "Quest.Spotlight.LinqDelegate.dll"), "LinqConSysTimeModel",
                    new object[] { "", 1, "DB time", "", 4.0, "", 1, "background cpu time", "", 2.0, "", 2, "DB CPU", "", 3.0 }, 5, out columns);
                Assert.Equal(new object[] { 1.0, 4.0, 2.0, 2.0, 0.0, 3.0 }, result);
                Assert.Equal(3, columns);
            }
            finally
            {
                processor.Dispose();
            }
        }

        /// <summary>
        /// Joins the last count lines of SMTP.LOG with \n; if the log holds fewer lines than count,
        /// the negative start index makes string.Join throw.
        /// </summary>
        static string LastLogLines(int count)
        {
            string[] lines = File.ReadAllLines(Path.Combine(Dir, "SMTP.LOG"));
            return string.Join("\n", lines, lines.Length - count, count);
        }

        // A one-connection SMTP server on a free loopback port: it records each line it reads and
        // lets answer reply to it, until answer returns false or the client hangs up.
        static Thread SmtpServer(out TcpListener listener, StringBuilder received, Func<string, StreamWriter, bool> answer)
        {
            // Port 0 lets the operating system pick a free port; the listener is handed back
            // through out so the test can read that port and stop it afterwards.
            TcpListener server = listener = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            Thread thread = new Thread(() =>
            {
                // Only one connection is accepted, so each server serves a single MailTo call.
                using (TcpClient client = server.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream()))
                using (StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                {
                    // The 220 greeting goes out before anything is read, because an SMTP client
                    // waits for it before its first command.
                    writer.WriteLine("220 localhost");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        received.AppendLine(line);
                        // Returning false leaves the loop and disposes the connection, so the
                        // thread ends even if the client keeps its side open.
                        if (!answer(line, writer)) break;
                    }
                }
            });
            thread.Start();
            return thread;
        }

        [Fact]
        public void SmtpMailToSendsHtmlMailAndLogsUnreachableServer()
        {
            TcpListener listener;
            StringBuilder received = new StringBuilder();
            // Tracks whether the server is inside a DATA body, where every line is message text
            // and only a lone "." ends it with 250.
            bool data = false;
            Thread server = SmtpServer(out listener, received, (line, writer) =>
            {
                if (data) { if (line == ".") { data = false; writer.WriteLine("250 queued"); } }
                else if (line.StartsWith("DATA")) { data = true; writer.WriteLine("354 go"); }
                else if (line.StartsWith("QUIT")) { writer.WriteLine("221 bye"); return false; }
                else writer.WriteLine("250 ok");
                return true;
            });
            // The recipient list mixes ; and a trailing , and both addresses must arrive as
            // separate RCPT TO commands; the subject " Report " must appear trimmed in the header,
            // and the log must end with the recipient list as given.
            new CSMTPMAIL().MailTo("127.0.0.1", (ushort)((IPEndPoint)listener.LocalEndpoint).Port, 0, "", "", "", "a@x.example;b@y.example,",
                " Report ", "<b>done</b>", "");
            // Joining, with a 10-second limit, waits for QUIT so received is complete before it is
            // read; Stop then frees the port.
            server.Join(10000);
            listener.Stop();
            string mail = received.ToString();
            Assert.Contains("RCPT TO:<a@x.example>", mail);
            Assert.Contains("RCPT TO:<b@y.example>", mail);
            Assert.Contains("Subject: Report", mail);
            Assert.Contains("text/html", mail);
            Assert.EndsWith("Email Sent to:a@x.example;b@y.example,", LastLogLines(1));

            // No server is started on this port, so the mail cannot go out and the failure text is
            // looked for in the last two log lines.
            new CSMTPMAIL().MailTo("127.0.0.1", (ushort)SpstestTests.FreePort(), 0, "", "", "", "a@x.example", "s", "c", "");
            Assert.Contains("E-mail did not sent to any of the recipients", LastLogLines(2));
        }

        [Fact]
        public void SmtpMailToSendsCredentialsOnlyOverTls()
        {
            TcpListener listener;
            StringBuilder received = new StringBuilder();
            Thread server = SmtpServer(out listener, received, (line, writer) =>
            {
                // The server hangs up at STARTTLS without doing a TLS handshake, so no secure
                // session can start.
                if (line.StartsWith("STARTTLS") || line.StartsWith("QUIT")) return false;
                // EHLO gets a multi-line reply offering STARTTLS and AUTH; any AUTH would get 535,
                // but the test expects none at all.
                writer.WriteLine(line.StartsWith("EHLO") ? "250-localhost\r\n250-STARTTLS\r\n250 AUTH LOGIN PLAIN" : line.StartsWith("AUTH") ? "535 refused" : "250 ok");
                return true;
            });
            // With a user and password given, the client must try STARTTLS first, and when TLS
            // never starts it must send no AUTH, so the credentials never go over the plain
            // connection.
            new CSMTPMAIL().MailTo("127.0.0.1", (ushort)((IPEndPoint)listener.LocalEndpoint).Port, 1, "user", "secret", "", "a@x.example", "s", "c", "");
            server.Join(10000);
            listener.Stop();
            Assert.Contains("STARTTLS", received.ToString());
            Assert.DoesNotContain("AUTH", received.ToString());
        }

        [Fact]
        public void RestoreCallbackTripsTheSharedRestoreEvent()
        {
            int tripped = 0;
            // The handler counts calls and is removed right after the callback, so the shared
            // singleton keeps no handler from this test.
            RestoreEventHandlerDelegate handler = (s, e) => tripped++;
            RestoreEventSingleton.Instance.REvent.Changed += handler;
            new RestoreEventHandler().RestoreCallbackFcn();
            RestoreEventSingleton.Instance.REvent.Changed -= handler;
            Assert.Equal(1, tripped);
        }

        [Fact]
        public void GirObjectsExchangeInfoXmlRoundTripAndSortableBindingList()
        {
            // One storage group holding one message store checks that nested lists survive the XML
            // round trip, not only the top-level field.
            ExchangeInfo info = new ExchangeInfo { _binaryPath = @"C:\eif\" };
            StorageGroup group = new StorageGroup { _caption = "First Storage Group" };
            group._messageStores.Add(new MessageStore { _caption = "Mailbox Store", _filename = "priv1.edb" });
            info._storageGroups.Add(group);
            StringWriter xml = new StringWriter();
            new XmlSerializer(typeof(ExchangeInfo)).Serialize(xml, info);
            ExchangeInfo read = (ExchangeInfo)new XmlSerializer(typeof(ExchangeInfo)).Deserialize(new StringReader(xml.ToString()));
            Assert.Equal(@"C:\eif\", read._binaryPath);
            Assert.Equal("priv1.edb", read._storageGroups[0]._messageStores[0]._filename);

            ProductInfoCollection products = new ProductInfoCollection();
            foreach (string name in new[] { "b", "c", "a" })
                products.Add(new ProductInfo { Name = name });
            IBindingList list = products;
            // Sorting goes through IBindingList with a property descriptor; Descending over b, c,
            // a gives c, b, a, and enumerating the collection afterwards shows the order was
            // applied to the collection itself.
            list.ApplySort(TypeDescriptor.GetProperties(typeof(ProductInfo))["Name"], ListSortDirection.Descending);
            Assert.True(list.IsSorted);
            Assert.Equal("c,b,a", string.Join(",", new List<ProductInfo>(products).ConvertAll(p => p.Name)));
        }

        [Fact]
        public void GirObjectsExchangeInfoBinaryRoundTrip()
        {
            ExchangeInfo info = new ExchangeInfo { _binaryPath = @"C:\eif\" };
            MemoryStream stream = new MemoryStream();
            // BinaryFormatter needs ExchangeInfo and everything it holds to be marked
            // serializable; Position goes back to 0 because Serialize leaves the stream at its
            // end.
            new BinaryFormatter().Serialize(stream, info);
            stream.Position = 0;
            Assert.Equal(@"C:\eif\", ((ExchangeInfo)new BinaryFormatter().Deserialize(stream))._binaryPath);
        }

        [Fact]
        public void GirObjectsRemoveTakesOutTheProductAskedFor()
        {
            ProductInfoCollection products = new ProductInfoCollection();
            ProductInfo first = new ProductInfo { Name = "a" };
            ProductInfo second = new ProductInfo { Name = "b" };
            products.Add(first);
            products.Add(second);

            products.Remove(second);

            // Assert.Same checks by reference that exactly the first product is left.
            Assert.Same(first, Assert.Single(products));
        }
    }
}
