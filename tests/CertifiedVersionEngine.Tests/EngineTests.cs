/*
 * Tests the engine by building its dependency container with the same registrations the program
 * uses. Wire fills Program.Configuration with in-memory settings, migrates the SQLite store and
 * adds one fixed policy. Call then creates a ComplianceController in a new scope, and tests read
 * the compliance answers it returns. Other tests serve the policy source from a local HttpListener
 * or feed ProductPolicyClient a fake file system. The last test starts the engine as a separate
 * dotnet process and ties its lifetime to a named mutex held by a thread in the test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading;
using CertifiedVersionEngine.Configuration;
using CertifiedVersionEngine.Controllers;
using CertifiedVersionEngine.DataModel.HttpApi;
using CertifiedVersionEngine.Models;
using CertifiedVersionEngine.PolicyHandler;
using CertifiedVersionEngine.Runtime;
using CertifiedVersionEngine.Store;
using CertifiedVersionEngine.WindowsVersion;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Quest.Reactive;
using Xunit;
using Action = CertifiedVersionEngine.DataModel.Enums.Action;
using ResultType = CertifiedVersionEngine.Models.ComplianceResult.ResultType;

namespace CertifiedVersionEngine.Tests
{
    /// <summary>
    /// Every test builds its own provider. Init's random ProductVersion and ReactiveSubProductId
    /// keep the stored rows and telemetry events of different tests apart.
    /// </summary>
    public class EngineTests
    {
        /// <summary>
        /// Every procedure in PolicyJson carries this id. Tests compare it with answer.Uuid and
        /// pass it to RemindMeLater.
        /// </summary>
        private const string RuleUuid = "6f1c2b1e-0d3a-4c59-9d0b-2f4f6e5a7b10";

        // One OS and one database workflow; the failing rules carry a PolicyFailAction procedure.
        private static readonly string PolicyJson = @"{ 'NotificationMuteTimeInSeconds': 3600,
  'OperatingSystemPolicy': [ { 'WorkflowName': 'Default', 'Rules': [
    { 'RuleName': 'Supported', 'Expression': 'input1.MajorVersionNumber >= 10' },
    { 'RuleName': 'Unsupported', 'Expression': 'input1.MajorVersionNumber < 10', 'Actions': { 'OnSuccess': { 'Name': 'PolicyFailAction', 'Context': { 'Procedures': [
      { 'Uuid': '" + RuleUuid + @"', 'Action': 'MandatoryUpdate', 'Message': 'Windows too old.', 'Notification': { } } ] } } } } ] } ],
  'DatabaseServerPolicy': [ { 'WorkflowName': 'Default', 'Rules': [
    { 'RuleName': 'Supported', 'Expression': 'input1.Version.Major >= 19' },
    { 'RuleName': 'Unsupported', 'Expression': 'input1.Version.Major < 19', 'Actions': { 'OnSuccess': { 'Name': 'PolicyFailAction', 'Context': { 'Procedures': [
      { 'Uuid': '" + RuleUuid + @"', 'LicenseType': 'Trial', 'Action': 'MandatoryUpdate', 'Notification': { } },
      { 'Uuid': '" + RuleUuid + @"', 'Action': 'Upgrade', 'Message': 'Upgrade the database.', 'Notification': { 'AllowRemindMeLater': true } } ] } } } } ] } ] }";

        /// <summary>
        /// Internet access is restricted by default, and DefaultPolicyPath names a temporary path
        /// that the tests never create. Each call gets a new user-files folder.
        /// </summary>
        private static InitializeData Init(bool internetAccessRestricted = true) => new InitializeData
        {
            ProductId = "DBT",
            ProductVersion = Guid.NewGuid().ToString(), // keeps each test's SQLite rows apart
            LicenseType = DataModel.Enums.LicenseType.Commercial,
            InternetAccessRestricted = internetAccessRestricted,
            DefaultPolicyPath = Path.Combine(Path.GetTempPath(), "no_default_policy.cab"),
            ReactiveOptIn = true,
            ReactiveProductId = Guid.NewGuid(),
            ReactiveSubProductId = Guid.NewGuid(),
            SessionId = Guid.NewGuid().ToString("N"),
            UserFilesPath = Directory.CreateTempSubdirectory().FullName,
        };

        /// <summary>The program's registrations and migration, with the policy source and extra services given.</summary>
        private static ServiceProvider Wire(InitializeData initData, string apiBase = "http://127.0.0.1:9", Action<IServiceCollection> more = null)
        {
            // With this Query, product "DBT" and version v, the policy URL path is
            // /policies/DBT/v. With RetryCount 1, the loading test sees two requests: the first
            // try and one retry.
            Program.Configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["ProductPolicies:ApiBase"] = apiBase,
                ["ProductPolicies:Query"] = "policies/{0}/{1}",
                ["ApiPolicy:RetryCount"] = "1",
                ["ApiPolicy:TimeoutSeconds"] = "5",
            }).Build();
            AppDataDirectory.Configure();
            var services = new ServiceCollection().AddLogging();
            // The test's extra registrations are added after the program's. Microsoft DI resolves
            // a single service from the last registration, so TestRegistry and WindowsOsInfo take
            // precedence.
            Program.ConfigureAppServices(services, initData, new WebServerConfiguration());
            more?.Invoke(services);
            var provider = services.BuildServiceProvider();
            // Migrate creates the schema before anything reads the store.
            provider.GetRequiredService<CveDataStoreContext>().Database.Migrate();
            // Added after the provider is built, so it is the one policy the loading test expects
            // to find in the store.
            provider.GetRequiredService<IPolicyDataStore>().AddPolicy(JsonConvert.DeserializeObject<Policy>(PolicyJson));
            return provider;
        }

        private static T Call<T>(IServiceProvider provider, Func<ComplianceController, T> action)
        {
            // A new scope per call gives the controller fresh scoped services, and they are
            // disposed when the call returns.
            using var scope = provider.CreateScope();
            // ActivatorUtilities resolves the constructor's arguments from the scope, so the
            // controller itself needs no registration.
            return action(ActivatorUtilities.CreateInstance<ComplianceController>(scope.ServiceProvider));
        }

        [Theory]
        [InlineData("19.3.0", ResultType.Compliant, Action.None, null)]
        [InlineData("12.2.0.1", ResultType.NonCompliant, Action.Upgrade, "Upgrade the database.")]
        public void DbCompliance_RunsTheDatabasePolicyThroughTheRulesEngine(string version, ResultType result, Action action, string message)
        {
            using var provider = Wire(Init());
            var answer = Call(provider, c => c.CheckDbCompliance("oracle", version));
            Assert.Equal((result, action), (answer.Result, answer.Action));
            // Message, Uuid and PolicyType are only checked on the non-compliant row.
            if (message != null) Assert.Equal((message, Guid.Parse(RuleUuid), PolicyType.DatabaseServer), (answer.Message, answer.Uuid, answer.PolicyType.Value));
        }

        /// <summary>
        /// 10 meets the OS rule's &gt;= 10 and is compliant; 6 falls under it and takes the
        /// MandatoryUpdate procedure.
        /// </summary>
        [Theory]
        [InlineData(10, ResultType.Compliant, Action.None)]
        [InlineData(6, ResultType.NonCompliant, Action.MandatoryUpdate)]
        public void OsCompliance_ReadsWindowsVersionFromTheRegistry(int major, ResultType result, Action action)
        {
            // The OS info reports Windows on X64, and TestRegistry supplies the major version the
            // OS rule reads.
            using var provider = Wire(Init(), more: s => s
                .AddSingleton<IOsInfo>(new WindowsOsInfo())
                .AddSingleton<IWindowsRegistryClient>(new TestRegistry(major)));
            var answer = Call(provider, c => c.CheckOsCompliance());
            Assert.Equal((result, action), (answer.Result, answer.Action));
        }

        [Fact]
        public void RemindMeLater_MutesTheNextCheck()
        {
            var initData = Init();
            using var provider = Wire(initData);
            // The first check returns Upgrade, whose notification sets AllowRemindMeLater.
            Assert.Equal(Action.Upgrade, Call(provider, c => c.CheckDbCompliance("oracle", "12.2")).Action);
            Assert.IsType<NoContentResult>(Call(provider, c => c.RemindMeLater(RuleUuid, (int)PolicyType.DatabaseServer)));
            var next = Call(provider, c => c.CheckDbCompliance("oracle", "12.2"));
            // Within NotificationMuteTimeInSeconds (3600) after RemindMeLater, the result stays
            // NonCompliant but the action drops to None.
            Assert.Equal((ResultType.NonCompliant, Action.None), (next.Result, next.Action));
            // A null uuid is also answered with NoContent.
            Assert.IsType<NoContentResult>(Call(provider, c => c.RemindMeLater(null, (int)PolicyType.DatabaseServer)));
        }

        [Fact]
        public void UsageData_FeaturesReachTheTelemetryClient()
        {
            var initData = Init();
            using var provider = Wire(initData);
            Call(provider, c => c.CheckDbCompliance("oracle", "19.3"));
            // Filtering on this run's random sub-product id leaves out events recorded by other
            // tests.
            var events = ReactiveTelemetry.Get(ReactiveConfig.ProductId).Events.Where(e => e.SubProductId == initData.ReactiveSubProductId).ToList();
            Assert.Contains(events, e => e.Kind == "AppStart");
            // Assert.Single demands exactly one FeatureEnter for the check; its Token is then used
            // to find the matching FeatureExit.
            var enter = Assert.Single(events, e => e.Kind == "FeatureEnter" && e.Name == "DidCheckDatabaseServerCompliance");
            Assert.Equal("Certify", enter.Category);
            Assert.Contains(events, e => e.Kind == "FeatureExit" && e.Token == enter.Token);
        }

        [Fact]
        public void PolicyLoading_RetriesTheSourceAndRefusesAnUnsignedPolicy()
        {
            var initData = Init(internetAccessRestricted: false);
            // The assignment inside the call points DefaultPolicyPath at default.cab in the user
            // folder, then writes the plain, unsigned policy JSON there.
            File.WriteAllText(initData.DefaultPolicyPath = Path.Combine(initData.UserFilesPath, "default.cab"), PolicyJson);
            var port = FreePort();
            // HttpListener prefixes must end with a slash.
            using var listener = new HttpListener { Prefixes = { $"http://127.0.0.1:{port}/" } };
            listener.Start();
            var paths = new List<string>();
            var server = new Thread(() =>
            {
                // The thread serves exactly two requests and then ends, which is what the Join
                // below waits for.
                for (var i = 0; i < 2; i++)
                {
                    var context = listener.GetContext();
                    paths.Add(context.Request.Url.AbsolutePath);
                    // The first answer is a transient failure, which the retry policy repeats.
                    context.Response.StatusCode = i == 0 ? 503 : 200;
                    // Disposing the writer closes the output stream, which completes the response.
                    using (var writer = new StreamWriter(context.Response.OutputStream)) writer.Write(i == 0 ? "" : PolicyJson);
                }
            });
            server.Start();

            // The policy source now points at the local listener instead of the default base
            // address.
            using var provider = Wire(initData, $"http://127.0.0.1:{port}");

            // Join returns true only if the thread served both requests within 10 seconds.
            Assert.True(server.Join(TimeSpan.FromSeconds(10)));
            // Two identical paths: the first request, which got the 503, and the one retry.
            Assert.Equal(new[] { $"/policies/DBT/{initData.ProductVersion}", $"/policies/DBT/{initData.ProductVersion}" }, paths);
            // The downloaded body is still written to latest_policy.cab in the app-data folder,
            // even though it is refused afterwards.
            Assert.Equal(PolicyJson, File.ReadAllText(Path.Combine(AppDataDirectory.Path, "latest_policy.cab")));
            // Neither the download nor the pre-installed file is signed, so no policy is loaded or cached
            // (only the one Wire adds afterwards).
            Assert.Single(provider.GetRequiredService<IPolicyDataStore>().GetPolicies());
            // Nothing is written to the user-files folder either.
            Assert.False(File.Exists(Path.Combine(initData.UserFilesPath, "latest_policy.cab")));
        }

        [Fact]
        public void PolicyLoading_SkipsASignedPolicyWhoseJsonDoesNotParse()
        {
            using var provider = Wire(Init());
            // A store of its own counts only what LoadPolicies adds, not Wire's policy. SignedCab
            // reports any file as present and verified, and returns the damaged JSON.
            var store = new PolicyDataStore();
            // A comma missing after the first value: a reader error, not a serialization one.
            new ProductPolicyClient(null, new SignedCab(PolicyJson.Replace("3600,", "3600")), store,
                provider.GetRequiredService<Client.UsageData.IUsageDataService>(), new ProductPolicyClientOptions())
                .LoadPolicies(true, "default_policy.cab", Path.GetTempPath(), "DBT", "1.0");
            // The empty store, with no exception escaping LoadPolicies, shows that the unparsable
            // policy is skipped.
            Assert.Empty(store.GetPolicies());
        }

        [Fact]
        public async System.Threading.Tasks.Task Start_AnswersOnItsPortAndEndsWhenTheCallerMutexIsGone()
        {
            var initData = Init();
            // The engine writes cve-{SessionId}.config into the user-files folder; the test polls
            // for it and reads the port and certificate thumbprint from it.
            var configFile = Path.Combine(initData.UserFilesPath, $"cve-{initData.SessionId}.config");
            using var release = new ManualResetEventSlim();
            var caller = new Thread(() =>
            {
                // Created already owned and named after the SessionId. A mutex has to be released
                // by the thread that owns it, so this thread holds it until release is set.
                using var mutex = new System.Threading.Mutex(true, initData.SessionId);
                release.Wait();
                mutex.ReleaseMutex();
            });
            caller.Start();

            // The engine runs as its own dotnet process and receives the serialized InitializeData
            // as its single argument.
            var start = new ProcessStartInfo("dotnet") { ArgumentList = { Path.Combine(AppContext.BaseDirectory, "CertifiedVersionEngine.dll"), JsonConvert.SerializeObject(initData) } };
            using var engine = System.Diagnostics.Process.Start(start);
            try
            {
                // Waits up to 30 seconds; if the file never appears, ReadAllText below throws.
                for (var i = 0; i < 300 && !File.Exists(configFile); i++) Thread.Sleep(100);
                var config = JObject.Parse(File.ReadAllText(configFile));
                // Only a server certificate whose thumbprint matches the one in the config file is
                // accepted.
                using var handler = new HttpClientHandler { ServerCertificateCustomValidationCallback = (_, cert, _, _) => cert.Thumbprint == (string)config["certificateThumbprint"] };
                using var client = new HttpClient(handler);
                // The watchdog writes the file before Kestrel has bound the port.
                HttpResponseMessage ping = null;
                // Up to 50 tries, 200 ms apart; an HttpRequestException means the port is not
                // bound yet.
                for (var i = 0; i < 50 && ping == null; i++)
                {
                    try { ping = await client.GetAsync($"https://127.0.0.1:{config["webServerPort"]}/ping"); }
                    catch (HttpRequestException) { Thread.Sleep(200); }
                }
                Assert.Equal(HttpStatusCode.NoContent, ping.StatusCode);

                // Lets the caller thread release the mutex and end. Per the test's name, the
                // engine is expected to stop once the mutex is gone.
                release.Set();
                Assert.True(engine.WaitForExit(20000));
                Assert.Equal(0, engine.ExitCode);
                // Exit code 0 and a deleted config file show that the engine shut down on its own
                // path.
                Assert.False(File.Exists(configFile));
            }
            finally
            {
                // Set again here so the caller thread ends even when an assertion failed; setting
                // an event that is already set does no harm.
                release.Set();
                if (!engine.HasExited) engine.Kill();
            }
        }

        private static int FreePort()
        {
            // Port 0 makes the OS pick a free port, which is read and then freed for the caller.
            var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Reports every file as present and correctly signed and returns the given JSON as the cab
        /// content; the writing operations do nothing.
        /// </summary>
        private class SignedCab : FileSystem.IFileSystemClient
        {
            private readonly string _json;
            public SignedCab(string json) => _json = json;
            public bool FileExists(string filePath) => true;
            public FileSystem.SignatureVerificationResult ValidateFileSignature(string filePath) =>
                new FileSystem.SignatureVerificationResult { SignatureVerificationStatus = FileSystem.SignatureVerificationStatus.Verified };
            public string LoadFromCabFile(string filePath) => _json;
            public void MoveFile(string sourceFilePath, string targetFilePath) { }
            public void SaveConfigFile(string runtimeConfigFilePath, string engineMutexId, int webServerPort, string certificateThumbprint) { }
            public void DeleteFile(string filePath) { }
        }

        private class WindowsOsInfo : IOsInfo
        {
            /// <summary>
            /// Fixed answers: X64 architecture, and the platform counts as Windows only.
            /// </summary>
            public System.Runtime.InteropServices.Architecture OsArchitecture() => System.Runtime.InteropServices.Architecture.X64;
            public bool IsOsPlatform(OSPlatform osPlatform) => osPlatform == OSPlatform.Windows;
        }

        private class TestRegistry : IWindowsRegistryClient
        {
            private readonly int _major;
            public TestRegistry(int major) => _major = major;

            /// <summary>
            /// Only the CurrentVersion key under LocalMachine answers, with
            /// CurrentMajorVersionNumber as a DWord. Any other key returns an empty dictionary.
            /// </summary>
            public Dictionary<string, WindowsRegistryValue> GetValuesFromSingleKey(RegistryHive hive, string subKey, string[] valueNames) =>
                hive == RegistryHive.LocalMachine && subKey == @"SOFTWARE\Microsoft\Windows NT\CurrentVersion"
                    ? new Dictionary<string, WindowsRegistryValue> { ["CurrentMajorVersionNumber"] = new WindowsRegistryValue { Name = "CurrentMajorVersionNumber", Type = RegistryValueKind.DWord, DWordValue = _major } }
                    : new Dictionary<string, WindowsRegistryValue>();
        }
    }
}
