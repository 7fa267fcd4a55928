/*
 * Runs the LorsaNex command-line tool through ToolRunner against a MessageServer on loopback,
 * checking its exit codes and captured output. The tests cover storing, listing, extracting and
 * flushing post boxes, resolving a registered name, key files and passphrases, discovery, and
 * maintenance commands. Answer runs a background thread that reads the next command from
 * "ServerCommands" and stores a scripted answer where the tool waits for it. Each server is
 * disposed at the end of its test so the next test can bind the same fixed ports.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using EPO.Framework.Messaging;
using EPO.Framework.Messaging.Commands;
using EPO.Framework.Messaging.Encryption;
using EPO.Plugin.StatusTreeHost.Commands;
using EPOMsgSvc;
using Xunit;
using static EPOTools.Tests.ToolRunner;

namespace EPOTools.Tests
{
    public class LorsaNexTests
    {
        /// <summary>
        /// Matches the port given to StartServer in every test that passes -s.
        /// </summary>
        private const string Server = "127.0.0.1:17471";

        private static MessageServer StartServer(int port, byte[] key)
        {
            // The second endpoint, port + 1, is the one LocateFindsTheServiceOnTheDiscoverAddress
            // queries.
            return new MessageServer(new IPEndPoint(IPAddress.Loopback, port), new IPEndPoint(IPAddress.Loopback, port + 1), key);
        }

        private static int Tool(out string output, params string[] args)
        {
            return Run(new LorsaNex.LorsaNex(), out output, args);
        }

        [Fact]
        public void PostBoxCommandsStoreListExtractAndFlush()
        {
            using (MessageServer server = StartServer(17471, Configuration.UnEncryptedKey))
            {
                string output;
                string message = "<message><To><PostBox>Orders</PostBox></To><Data><Note>first</Note></Data></message>";
                // store reads the message from standard input; its To element picks the post box
                // "Orders".
                Assert.Equal(0, RunWithInput(new LorsaNex.LorsaNex(), message, out output, "-s", Server, "store"));
                Assert.Single(server.PostBoxes["Orders"]);

                StringBuilder list = new StringBuilder("<list>");
                // 45 empty messages with comments between them must all land in "Bulk".
                for (int i = 0; i < 45; i++)
                {
                    list.Append("<message/><!-- c -->");
                }
                string file = Path.Combine(NewFolder(), "list.xml");
                File.WriteAllText(file, list.Append("</list>").ToString());
                Assert.Equal(0, Tool(out output, "-s", Server, "storelist", file, "Bulk"));

                Assert.Equal(0, Tool(out output, "-s", Server, "list"));
                Assert.Contains("PB 0: 45 Bulk", output);
                Assert.Contains("PB 1: 1 Orders", output);

                Assert.Equal(0, Tool(out output, "-s", Server, "extract", "Orders"));
                Assert.Contains("<Note>first</Note>", output);
                // A second extract finds "Orders" empty. It still exits 0 and prints a comment
                // instead of a message.
                Assert.Equal(0, Tool(out output, "-s", Server, "extract", "Orders"));
                Assert.Contains("<!-- no message -->", output);

                Assert.Equal(0, Tool(out output, "-s", Server, "flush!", "/Y", "Bulk"));
                Assert.Empty(server.PostBoxes["Bulk"]);

                // A name with a space is refused with exit code 1.
                Assert.Equal(1, Tool(out output, "-s", Server, "extract", "bad name"));
                Assert.Contains("Invalid postbox name", output);
            }
        }

        [Fact]
        public void RefreshDbGoesToThePostBoxRegisteredForServerCommands()
        {
            using (MessageServer server = StartServer(17471, Configuration.UnEncryptedKey))
            {
                string output;
                // After "ServerCommands" is registered to resolve to "Server/Commands",
                // refreshdb's command must turn up in that post box.
                Assert.Equal(0, Tool(out output, "-s", Server, "registerresolve", "ServerCommands", "Server/Commands"));
                Assert.Equal(0, Tool(out output, "-s", Server, "refreshdb"));
                Assert.IsType<RefreshFromDatabaseCommand>(new Message(server.PostBoxes["Server/Commands"][0]).GetData());
            }
        }

        [Fact]
        public void KeyFileOpensAnEncryptedServerThatRefusesOthers()
        {
            string keyFile = Path.Combine(NewFolder(), "net.key");
            string output;
            // The key file and the server key both come from the same passphrase. Only the key
            // file's key is accepted; an unencrypted "none" key fails.
            Assert.Equal(0, Tool(out output, "-kp", "secret words", "createnetworkkeyfile", keyFile));
            using (MessageServer server = StartServer(17471, Configuration.GenerateKeyFromPassphrase("secret words")))
            {
                Assert.Equal(0, Tool(out output, "-s", Server, "-kf", keyFile, "list"));
                Assert.Throws<TargetInvocationException>(() => Tool(out output, "-s", Server, "-k", "none", "list"));
            }
            // This runs after the server is disposed. Giving two passphrases is refused with exit
            // code 1 and a message.
            Assert.Equal(1, Tool(out output, "-kp", "a", "-kp", "b", "list"));
            Assert.Contains("Don't specify multiple encryption keys", output);
        }

        [Fact]
        public void LocateFindsTheServiceOnTheDiscoverAddress()
        {
            using (MessageServer server = StartServer(17471, Configuration.UnEncryptedKey))
            {
                LorsaNex.LorsaNex tool = new LorsaNex.LorsaNex();
                // Queries the server's second endpoint, 17472, sent to the loopback address.
                tool.DiscoverOn = new[] { new MessageServicesLocatorSettings(17472) { MulticastAddress = "127.0.0.1", EncryptionKey = "none" } };
                string output;
                Assert.Equal(0, Run(tool, out output, "locate", "xml"));
                Assert.Contains("<connection>bin://127.0.0.1:17471</connection>", output);
            }
        }

        /// <summary>
        /// Plays the server's status-tree host: answers the next command in "ServerCommands".
        /// </summary>
        private static void Answer(MessageServer server, Func<MessageCommandData, MessageCommandResponseData> respond)
        {
            // Polls up to 200 times, 100 ms apart, which is about 20 seconds, then gives up
            // without answering. The thread is a background thread so it can't keep the test
            // process alive.
            new Thread(() =>
            {
                // Port 7471 matches the server of the only test that uses Answer, whose tool calls
                // pass no -s.
                MessageManager mm = new MessageManager("localhost:7471", Configuration.UnEncryptedKey);
                for (int i = 0; i < 200; i++)
                {
                    Message command = mm.Extract(PostBoxName.ResolvePostBox("ServerCommands"));
                    if (command != null)
                    {
                        MessageCommandData data = (MessageCommandData)command.GetData();
                        MessageCommandResponseData response = respond(data);
                        // The answer carries the command's RequestId and goes to the post box in
                        // its ReturnRoute, where the tool reads it.
                        response.RequestId = data.RequestId;
                        Message answer = new Message();
                        answer.SetData(response);
                        mm.Store(answer, data.ReturnRoute.PostBox);
                        return;
                    }
                    Thread.Sleep(100);
                }
            }) { IsBackground = true }.Start();
        }

        [Fact]
        public void MaintenanceCommandsEndWithTheServersAnswer()
        {
            using (MessageServer server = StartServer(7471, Configuration.UnEncryptedKey))
            {
                string output;
                string[] nodes = null;
                // Each Answer is set up before its tool call, since the thread answers only the
                // next command. This one also captures the nodes the command carried.
                Answer(server, c => { nodes = ((MaintenanceMessage)c).Nodes; return new MaintenanceResponseMessage { AllNodesValid = true, Success = true }; });
                Assert.Equal(0, Tool(out output, "inmaintenance", "Root/srv1"));
                Assert.Equal(new[] { "Root/srv1" }, nodes);

                Answer(server, c => new MaintenanceResponseMessage { AllNodesValid = false, Success = true });
                // An answer with AllNodesValid false ends in exit code 2.
                Assert.Equal(2, Tool(out output, "outofmaintenance", "Root/none"));

                Answer(server, c => new IsInMaintenanceResponseMessage { AllNodesValid = true, Status = true });
                // With Status true the tool is expected to exit 1.
                Assert.Equal(1, Tool(out output, "ismaintenance", "Root/srv1"));

                Answer(server, c => new GetDataKeysNotUsedInTreeResponseMessage { Keys = new[] { "srv3/Ping" } });
                Assert.Equal(0, Tool(out output, "unusedkeys"));
                Assert.Contains("srv3/Ping", output);

                Answer(server, c => new MessageCommandErrorData { ErrorMessage = "tree not loaded" });
                // An error answer ends in exit code 1.
                Assert.Equal(1, Tool(out output, "unusedkeys"));
            }
        }
    }
}
