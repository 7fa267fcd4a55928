/*
 * Each test writes key=value lines into ObmeLixNative.ini beside the test assembly and then checks
 * that the native wrapper calls answer from those lines. xUnit creates a new instance for every
 * test, so the file's content is read when each instance is built and written back in Dispose.
 * This leaves the file as it was after every test. Settings must be called before the wrapper call
 * it is meant to affect.
 */
using System;
using System.IO;
using Common.Utilities;
using ObmeLix.CommunicationFoundation.PInvoke.ACore;
using ObmeLix.CommunicationFoundation.PInvoke.ASCore;
using ObmeLix.CommunicationFoundation.PInvoke.ASDB;
using ObmeLix.CommunicationFoundation.PInvoke.Auth;
using ObmeLix.CommunicationFoundation.PInvoke.cstool;
using Xunit;

namespace ObmeLixNative.Tests
{
    /// <summary>
    /// The wrappers' native calls under Mono, answered by the stand-ins of stubs/native from the
    /// settings file beside them, which each test writes.
    /// </summary>
    public class NativeTests : IDisposable
    {
        static readonly string SettingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObmeLixNative.ini");
        /// <summary>
        /// Read per instance, that is per test, before any Settings call changes the file.
        /// </summary>
        readonly string original = File.ReadAllText(SettingsFile);

        public void Dispose() { File.WriteAllText(SettingsFile, original); }

        /// <summary>
        /// Replaces the whole file, so keys from an earlier call in the same test are gone
        /// afterwards.
        /// </summary>
        static void Settings(params string[] lines) { File.WriteAllLines(SettingsFile, lines); }

        [Fact]
        public void CstoolAnswersRegistryBaseAndServerType()
        {
            // ServerType=1 counts as standalone or primary; ServerType=2 does not.
            Settings(@"RegBase=SOFTWARE\Test\Base", "ServerType=1");
            Assert.Equal(@"SOFTWARE\Test\Base", cstool.CstGetRegBaseString());
            Assert.True(cstool.asIsLocalStandaloneOrPrimary());

            // This call drops RegBase, so the next CstGetRegBaseString throws
            // ApplicationException.
            Settings("ServerType=2");
            Assert.False(cstool.asIsLocalStandaloneOrPrimary());
            Assert.Throws<ApplicationException>(() => cstool.CstGetRegBaseString());
        }

        [Fact]
        public void AsdbAnswersDatabaseTypeAndSqlAccount()
        {
            // DatabaseType=0 maps to ASDB_Express.
            Settings("DatabaseType=0", "SQLSecurityMode=Windows Only", "SQLDomain=DOM", "SQLUser=dbuser", "SQLPassword=secret");
            Assert.Equal(DatabaseType.ASDB_Express, ASDB.GetDatabaseType(Environment.MachineName));
            Assert.Equal("Windows Only", ASDB.GetSQLSecurityMode());

            CSI_ACCOUNT account = new CSI_ACCOUNT();
            // Returns 0 and fills domain, user and password from SQLDomain, SQLUser and
            // SQLPassword.
            Assert.Equal(0, ASDB.GetUserAndPassword(ref account));
            Assert.Equal(new[] { "DOM", "dbuser", "secret" }, new[] { account.domain, account.user, account.pw });

            account = new CSI_ACCOUNT();
            // CstGetUserAccount with a null first argument returns 1, and the user is still
            // filled.
            Assert.Equal(1, ASDB.CstGetUserAccount(null, ref account));
            Assert.Equal("dbuser", account.user);
        }

        [Fact]
        public void AuthValidatesUsersOfTheSettings()
        {
            // A User.<name> line gives that user's password. An Equiv.<host>\<user> line maps a
            // remote user to a local one, so joe from host1 becomes caroot, while joe from host2
            // has no mapping and gets null.
            Settings("User.caroot=right", @"Equiv.host1\joe=caroot");
            Assert.True(Auth.IsValidate("srv", "caroot", "right"));
            Assert.False(Auth.IsValidate("srv", "caroot", "wrong"));
            Assert.False(Auth.IsValidate("srv", "nobody", "right"));
            Assert.Equal("caroot", Auth.GetEquivUser("srv", "host1", "10.0.0.1", "joe"));
            Assert.Null(Auth.GetEquivUser("srv", "host2", "10.0.0.2", "joe"));
        }

        [Fact]
        public void AcoreLoadedFromItsInstallPathAnswersSmtpSettings()
        {
            // The sender and server come straight from the SMTPSender and SMTPServer keys.
            Settings("SMTPSender=reports@example.org", "SMTPServer=127.0.0.1");
            SMTP_CONFIG_INFO info = new SMTP_CONFIG_INFO();
            Assert.Equal(0, ACore.AlertGetSMTPConfigInfo(Environment.MachineName, ref info));
            Assert.Equal("reports@example.org", info.Sender);
            Assert.Equal("127.0.0.1", info.Server);
        }

        [Fact]
        public void LicenceCallsAnswerUnlicensed()
        {
            // With only a primary server set, the disaster-recovery check is false and the licence
            // check reports NoProduct.
            Settings("PrimaryServer=localhost");
            Assert.False(ASCore.IsDRInstalled());
            Assert.Equal(LicenseUtil.LicenseResult.NoProduct, LicenseUtil.Check(LicenseUtil.ProductType.EnterpriseOption, null));
        }

        [Fact]
        public void SecurityRoundTripsTextThroughCryptintf()
        {
            // Needs no settings. Round-trips text with a non-ASCII character, and the cipher text
            // must not contain the plain word.
            string cipher = Security.Encrypt("pässword 123");
            Assert.DoesNotContain("pässword", cipher);
            Assert.Equal("pässword 123", Security.Decrypt(cipher));
            // A hex string that is not valid cipher text throws exactly System.Exception, the type
            // Assert.Throws requires.
            Assert.Throws<Exception>(() => Security.Decrypt("00FF"));
        }

        [Fact]
        public void VersionLanguageAndProductNamesComeFromTheSettings()
        {
            // The major and minor numbers come from Version and the build from BuildNumber, so the
            // result is 16, 5, 6001. Language=2 gives German.
            Settings("Version=16.5.0", "BuildNumber=6001", "Product.42=Client Agent for Linux", "Language=2");
            var version = VersionUtil.GetServerVersion();
            Assert.Equal(new[] { 16, 5, 6001 }, new[] { version.MajorVersion, version.MinorVersion, version.BuildNumber });
            Assert.Equal("Client Agent for Linux", AgentLicensingUtil.GetComponentNameById(42));
            Assert.Equal(ASLanguage.German, DashboardCulture.AsLanguage);
        }
    }
}
