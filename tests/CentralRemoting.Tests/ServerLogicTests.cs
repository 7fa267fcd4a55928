/*
 * Tests the central server's sync logic that runs without a database: ZipUtil compression of
 * changed records and raw streams, loading the server configuration and saving the client sync
 * flag, the line format of the full-sync data files, and the remoting authorization module. Each
 * test instance creates its own temp folder in the constructor and deletes it in Dispose. The
 * static constructor points Mono's registry at a folder beside the test binaries before any
 * instance is made.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Serialization;
using System.Security.Principal;
using System.Xml;
using ObmeLix.CentralDashboard;
using ObmeLix.CentralDashboard.RemotingService;
using Xunit;

namespace CentralRemoting.Tests
{
    /// <summary>
    /// The logic under the sync jobs that needs no SQL Server: compression, the configuration files,
    /// the framing of the full-sync data files and who may connect.
    /// </summary>
    public class ServerLogicTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance; xUnit creates one instance per test, so each test gets its own
        /// folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "CentralRemoting." + Guid.NewGuid().ToString("N"));

        static ServerLogicTests()
        {
            // Set in the static constructor so that the variable is in place before the first test
            // instance exists.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "registry"));
        }

        public ServerLogicTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // The recursive delete also removes every file the test wrote.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ZipUtilRoundTripsRecordsAndStreams()
        {
            ChangedRecord[] records = { new ChangedRecord { ID = 7, TableName = "aspool", Type = ChangeActionType.Update, Contents = "<row pool=\"1\" />" } };
            ChangedRecord back = ZipUtil.DecompressChangedRecords(ZipUtil.CompressChangedRecords(records))[0];
            // ID comes back as a long (7L), so the values are compared boxed in object arrays,
            // where their types must also match.
            Assert.Equal(new object[] { 7L, "aspool", ChangeActionType.Update, "<row pool=\"1\" />" }, new object[] { back.ID, back.TableName, back.Type, back.Contents });

            byte[] data = new byte[10000];
            // Seed 1 makes the random bytes the same on each run.
            new Random(1).NextBytes(data);
            Stream zipped = ZipUtil.CompressStream(new MemoryStream(data));
            // DecompressStream is expected to return a MemoryStream holding exactly the original
            // 10000 bytes.
            Assert.Equal(data, ((MemoryStream)ZipUtil.DecompressStream(zipped)).ToArray());
        }

        [Fact]
        public void ZipUtilReadsBackOnlyChangedRecords()
        {
            // The second record is a subclass defined in this test; it compresses, but
            // decompression is expected to reject it with a SerializationException because it is
            // not a plain ChangedRecord.
            ChangedRecord[] records = { new ChangedRecord { ID = 1 }, new NotedRecord { ID = 2, Note = "n" } };
            Assert.Throws<SerializationException>(() => ZipUtil.DecompressChangedRecords(ZipUtil.CompressChangedRecords(records)));
        }

        [Fact]
        public void ServerConfigLoadsTheCentralSettingsAndTheSyncFlagIsSaved()
        {
            // fileFullPath is a static that Load reads, so setting it redirects the configuration
            // to the test folder; it stays set after the test.
            ServerConfig.fileFullPath = Path.Combine(folder, "CentralManagerConfig.xml");
            // The template is filled with port 9090 and its KeepFullSyncFile flag switched from 0
            // to 1, so the test can see the flag read as true.
            File.WriteAllText(ServerConfig.fileFullPath, string.Format(Services.CentralManagerConfig, 9090).Replace("<KeepFullSyncFile>0", "<KeepFullSyncFile>1"));
            ServerConfig config = ServerConfig.Load();
            Assert.Equal(new object[] { 9090, "tcp", 10, true }, new object[] { config.CentralManager.Port, config.CentralManager.Protocol, config.SyncService.MaxConcurrentcount, config.SyncService.KeepFullSyncFile });
            Assert.Equal(new object[] { "asdb_central", @"C:\Data", 5 }, new object[] { config.DB.DBName, config.DB.DBFilePath, config.DB.Timeout });
            Assert.Equal(Environment.MachineName + "\\AS_CDASH_USR", config.User.Domain + "\\" + config.User.Name);

            ClientConfig.fileFullPath = Path.Combine(folder, "Config.xml");
            File.WriteAllText(ClientConfig.fileFullPath, "<Configuration><Sync><SyncFlag>1</SyncFlag></Sync></Configuration>");
            // UpdateSyncFlag(false) is expected to rewrite the existing SyncFlag node of the file
            // at fileFullPath as 0.
            ClientConfig.UpdateSyncFlag(false);
            XmlDocument saved = new XmlDocument();
            saved.Load(ClientConfig.fileFullPath);
            Assert.Equal("0", saved.SelectSingleNode("//Configuration/Sync/SyncFlag").InnerText);
        }

        [Fact]
        public void BcpDataFilesCarryRowsOfPlainValuesOnly()
        {
            // Both methods are private static and reached by reflection; line writes one row
            // through a StreamWriter and returns it as UTF-8 text with the trailing line break
            // trimmed.
            MethodInfo write = typeof(BCPEx).GetMethod("SerializeInternal", BindingFlags.NonPublic | BindingFlags.Static);
            MethodInfo read = typeof(BCPEx).GetMethod("DeserializeToDictionary", BindingFlags.NonPublic | BindingFlags.Static);
            Func<object[], string> line = row =>
            {
                MemoryStream stream = new MemoryStream();
                StreamWriter sw = new StreamWriter(stream);
                write.Invoke(null, new object[] { sw, row });
                sw.Flush();
                return System.Text.Encoding.UTF8.GetString(stream.ToArray()).TrimEnd();
            };

            // One value each of int, string, DateTime, DBNull, byte array and Guid; reading the
            // written line back must give equal values of the same types.
            object[] row = { 42, "host1", new DateTime(2020, 1, 2, 3, 4, 5), DBNull.Value, new byte[] { 1, 2 }, Guid.Empty };
            Assert.Equal(row, (object[])read.Invoke(null, new object[] { line(row) }));

            // A Version is not a plain value, so the row is expected to be refused with a
            // SerializationException, which arrives wrapped in a TargetInvocationException because
            // the call goes through reflection.
            TargetInvocationException refused = Assert.Throws<TargetInvocationException>(() => read.Invoke(null, new object[] { line(new object[] { new Version(1, 0) }) }));
            Assert.IsType<SerializationException>(refused.InnerException);
        }

        [Fact]
        public void OnlyTheAuthenticatedSyncUserMayConnect()
        {
            // The module checks connecting identities against the user in this static
            // configuration, set here without loading a file.
            RemotingWrapperImpl.serverConfig = new ServerConfig { User = new User { Domain = "CENTRAL", Name = "AS_CDASH_USR" } };
            // The module the channel names by this string.
            IAuthorizeRemotingConnection module = (IAuthorizeRemotingConnection)Activator.CreateInstance(
                Type.GetType("ObmeLix.CentralDashboard.RemotingService.AuthorizationModule,CentralService", true), true);

            // Names are expected to match ignoring case, so the lower-case form passes; another
            // user of the same domain fails, and the Anonymous identity fails despite carrying the
            // expected name because it is not authenticated.
            Assert.True(module.IsConnectingIdentityAuthorized(new GenericIdentity(@"central\as_cdash_usr", "NTLM")));
            Assert.False(module.IsConnectingIdentityAuthorized(new GenericIdentity(@"CENTRAL\Administrator", "NTLM")));
            Assert.False(module.IsConnectingIdentityAuthorized(new Anonymous()));
            // A loopback endpoint is accepted.
            Assert.True(module.IsConnectingEndPointAuthorized(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 1)));
        }

        /// <summary>
        /// Serializable so that CompressChangedRecords can write it; it serves only as a type other
        /// than ChangedRecord.
        /// </summary>
        [Serializable]
        public class NotedRecord : ChangedRecord
        {
            public string Note { get; set; }
        }

        /// <summary>
        /// An identity that carries the sync user's name but reports IsAuthenticated false and an
        /// empty authentication type.
        /// </summary>
        private class Anonymous : IIdentity
        {
            public string Name { get { return @"CENTRAL\AS_CDASH_USR"; } }
            public string AuthenticationType { get { return ""; } }
            public bool IsAuthenticated { get { return false; } }
        }
    }
}
