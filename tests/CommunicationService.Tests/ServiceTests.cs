/*
 * Exercises the communication service through its client proxies over the fixture's binding:
 * password checks with the service's RSA public key, sessions for jobs and catalog queries, values
 * answered from the server's settings, per-user preferences, numeric fault codes, SMTP and probe
 * settings, maintenance and licence checks, and the registry values written at start. The Service
 * class fixture is created once and shared by every test in the class, so state such as job
 * numbers and saved preferences lasts from one test to the next. Registry reads poll because the
 * values appear only after a delay.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using System.Xml;
using Microsoft.Win32;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using Xunit;

namespace CommunicationService.Tests
{
    /// <summary>
    /// The communication service under mono-service, called over net.tcp through the dashboard's
    /// client (046). SQL Server is not to be had: these jobs need none.
    /// </summary>
    public class ServiceTests : IClassFixture<Service>
    {
        private readonly Service service;

        public ServiceTests(Service service)
        {
            // xUnit passes the shared fixture instance here.
            this.service = service;
        }

        /// <summary>
        /// Encrypts the UTF-16 bytes of the password with the public key given as RSA key XML,
        /// using PKCS#1 v1.5 padding (false selects it over OAEP).
        /// </summary>
        private static byte[] Encrypt(string publicKey, string password)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(publicKey);
                return rsa.Encrypt(Encoding.Unicode.GetBytes(password), false);
            }
        }

        [Fact]
        public void AuthValidatesASettingsUserByTheRsaEncryptedPassword()
        {
            AuthService auth = new AuthService(service.Binding, service.Address("AuthService"));
            string key = auth.GetPublicKey();
            // The right password for the account is accepted and another one refused; GetEquivUser
            // is expected to map the remote user to that account.
            Assert.True(auth.IsValidate("localhost", "caroot", Encrypt(key, "caroot")));
            Assert.False(auth.IsValidate("localhost", "caroot", Encrypt(key, "wrong")));
            Assert.Equal("caroot", auth.GetEquivUser("localhost", "host1", "10.0.0.1", "bob"));
            auth.Close();
        }

        [Fact]
        public void ConnectPellaRaOpensASessionForJobsAndBrowsing()
        {
            ABFuncService abFunc = new ABFuncService(service.Binding, service.Address("ABFuncService"));
            // The session string returned here goes with each later call.
            string session = abFunc.ConnectPellaRa("caroot", "caroot", ABFunc_AuthMode.PELLARA);
            int job = abFunc.SubmitABJob(session, "job script");
            // Job numbers are expected to run on from each other within the shared service: the
            // second job gets the first one's number plus one.
            Assert.Equal(job + 1, abFunc.SubmitABJob(session, "second job"));

            // A catalog query on a node with no data returns a handle whose first batch of up to
            // 10 entries is empty.
            uint query = abFunc.CATLOGDB_QueryFirstExW(session, "node1", @"C:\", false, true, 0, 0, "*");
            Assert.Empty(abFunc.CATLOGDB_QueryNextExW(session, query, 10));
            abFunc.CATLOGDB_QueryCloseW(session, query);
            // The engine has forgotten the query; a session that ConnectPellaRa never opened is refused.
            Assert.ThrowsAny<CommunicationException>(() => abFunc.CATLOGDB_QueryCloseW(session, query));
            Assert.ThrowsAny<CommunicationException>(() => abFunc.SubmitABJob(Guid.NewGuid().ToString(), "job script"));
            abFunc.Close();
        }

        [Fact]
        public void EngineRefusesAWrongPasswordAndAnswersFromTheSettings()
        {
            ABFuncService abFunc = new ABFuncService(service.Binding, service.Address("ABFuncService"));
            // Opening a session checks the password: a wrong one is expected to fault and the
            // right one to return a session.
            Assert.ThrowsAny<CommunicationException>(() => abFunc.ConnectPellaRa("caroot", "wrong", ABFunc_AuthMode.PELLARA));
            string session = abFunc.ConnectPellaRa("caroot", "caroot", ABFunc_AuthMode.PELLARA);
            // ObmeLixNative.ini: ServerType=1 (primary), Version=16.5.0, BuildNumber=6000.
            Assert.Equal(ABFunc_ServerType.ED_SRV_PRIMARY, abFunc.GetServerType(session));
            // The version is answered as three strings: major, minor and build number.
            Assert.Equal(new[] { "16", "5", "6000" }, abFunc.GetPellaraVersionInfo(session));
            abFunc.Close();
        }

        [Fact]
        public void AManageMarkThatTheEngineFailsIsAFault()
        {
            ABFuncService abFunc = new ABFuncService(service.Binding, service.Address("ABFuncService"));
            string session = abFunc.ConnectPellaRa("caroot", "caroot", ABFunc_AuthMode.PELLARA);
            // The engine throws on a missing edge server id.
            Assert.ThrowsAny<CommunicationException>(() => abFunc.MarkPellaraManageStatus(session, null, "u", "p", "d", "w", false, ABFunc_ManageStatus.Managed));
            abFunc.Close();
        }

        [Fact]
        public void PreferencesAreKeptPerUser()
        {
            DBService db = service.DB();
            // The XML is stored per user id and is expected back unchanged, and on disk as
            // User_7.xml under the fixture's folder.
            db.SavePreferece(7, "<Preference><Theme>Blue</Theme></Preference>");
            Assert.Equal("<Preference><Theme>Blue</Theme></Preference>", db.GetPreference(7));
            Assert.True(File.Exists(Path.Combine(service.Folder, "Dashboard", "References", "User_7.xml")));
        }

        [Fact]
        public void ErrorCodesTravelAsTheFaultCode()
        {
            // The dashboard's client reads the code as ServiceException.ErrorCode; Mono's client
            // cannot read a fault code that is a number, so the fault is read here as it comes.
            IChannelFactory<IDuplexSessionChannel> factory = service.Binding.BuildChannelFactory<IDuplexSessionChannel>();
            factory.Open();
            IDuplexSessionChannel channel = factory.CreateChannel(service.Address("DBService"));
            channel.Open();
            // Pairs of operation name and body XML: GetPreference for a user id with no preference
            // saved in these tests, and GetSRMProberStatus with an empty body; after each call the
            // body slot is overwritten with the fault's XML.
            string[] calls = { "GetPreference", "<userId>8</userId>", "GetSRMProberStatus", "" };
            for (int i = 0; i < calls.Length; i += 2)
            {
                // The action and the body's wrapper element follow the default WCF naming of
                // contract namespace, interface and operation, as a client proxy would send them.
                Message request = Message.CreateMessage(service.Binding.MessageVersion, "http://tempuri.org/IDBService/" + calls[i],
                    XmlReader.Create(new StringReader(string.Format("<{0} xmlns=\"http://tempuri.org/\">{1}</{0}>", calls[i], calls[i + 1]))));
                // Addresses the message to the DBService endpoint.
                request.Headers.To = service.Address("DBService").Uri;
                channel.Send(request);
                Message reply = channel.Receive();
                Assert.True(reply.IsFault);
                calls[i + 1] = reply.GetReaderAtBodyContents().ReadOuterXml();
            }
            // The fault code is a number, so the fault XML is searched for the enum's numeric
            // value between tags.
            Assert.Contains(">" + (int)ServerErrorCode.Generic_UnknownError + "<", calls[1]);
            // No prober has ever run on this server.
            Assert.Contains(">" + (int)ServerErrorCode.SRMConfiguring_SRMServiceNotReady + "<", calls[3]);
            channel.Close();
            factory.Close();
        }

        [Fact]
        public void SmtpSettingsAreTheAlertSettingsOfTheServer()
        {
            // ObmeLixNative.ini: SMTPSender and SMTPServer (acore's stand-in).
            SmtpCfg smtp = service.DB().GetSmtpCfg();
            Assert.Equal("dashboard@localhost", smtp.Sender);
            Assert.Equal("127.0.0.1", smtp.SmtpServer);
        }

        [Fact]
        public void ResourceProbeSettingsAreSavedAndReadBack()
        {
            DBService db = service.DB();
            // The start time has 40 seconds; reading back 22:15:00 shows the stored time keeps
            // hours and minutes only, while ProbeInterval 7 comes back unchanged.
            db.SetSRMConfiguration(new SRMConfiguration { ProbeStartTime = new DateTime(2024, 2, 29, 22, 15, 40), ProbeInterval = 7 });
            SRMConfiguration read = db.GetSRMConfiguration();
            Assert.Equal(new DateTime(2024, 2, 29, 22, 15, 0), read.ProbeStartTime);
            Assert.Equal(7, read.ProbeInterval);
        }

        [Fact]
        public void MaintenanceIsDueElevenMonthsAfterTheInstallDate()
        {
            // The fixture's install date is 340 days back (11 months of 30 days).
            Assert.True(service.DB().IsMaintenanceTimeDue());
        }

        [Fact]
        public void LicenceInformationAnswersUnlicensed()
        {
            DBService db = service.DB();
            LicenseInformation licence = db.GetLicenseInformation();
            // With no licences, TotalCount is 0 and CheckLicense gives a non-zero result for this
            // host.
            Assert.Equal(0, licence.TotalCount);
            Assert.NotEqual(0, db.CheckLicense("localhost"));
        }

        [Fact]
        public void DatabaseOperationsFaultWithTheOdbcError()
        {
            // The client tells "unable to connect to the database" by this exception type.
            FaultException<ExceptionDetail> fault = Assert.Throws<FaultException<ExceptionDetail>>(() => service.DB().GetNodeTierInfo());
            // No database is reachable, so the operation fails in the ODBC layer and the fault
            // detail carries that exception's full type name.
            Assert.Equal("System.Data.Odbc.OdbcException", fault.Detail.Type);
        }

        [Fact]
        public void StartRecordsTheABFuncPortAndTheStartTime()
        {
            // Blocks until the fixture sees I000013, given here as the start finishing, so that
            // the registry values written during start exist.
            service.WaitFor("I000013", "the start to finish");
            const string admin = @"SOFTWARE\EvbeRex\ALROREN PellaRa Backup\Base\Admin\";
            Assert.Equal("net.tcp", Read(admin + "ABFuncService", "transport"));
            // The port value is compared with the fixture's Port, so both must be of the same type
            // when boxed.
            Assert.Equal(service.Port, Read(admin + "ABFuncService", "port"));
            // The start time is a FILETIME split into two 32-bit values, each read back as an int;
            // the high half is shifted up 32 bits and the low half goes through uint so that a
            // negative int does not sign-extend over the high half. For example, a low half read
            // as -1 becomes 0xFFFFFFFF, not all 64 bits set.
            long start = ((long)(int)Read(admin + "DashboardServer", "StartTimeH") << 32) | (uint)(int)Read(admin + "DashboardServer", "StartTimeL");
            // The time must lie within the last five minutes, which allows for the service having
            // been started by the fixture before this test.
            Assert.InRange(DateTime.FromFileTime(start), DateTime.Now.AddMinutes(-5), DateTime.Now);
        }

        /// <summary>Mono's registry writes a changed key to its file a few seconds later.</summary>
        private static object Read(string key, string name)
        {
            // Polls up to 100 times with 100 ms between tries, about 10 seconds, and returns the
            // first non-null value; a missing key or value counts as not yet written, and null
            // comes back after the last try.
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
            {
                using (RegistryKey k = Registry.LocalMachine.OpenSubKey(key))
                {
                    object value = k == null ? null : k.GetValue(name);
                    if (value != null) return value;
                }
            }
            return null;
        }
    }
}
