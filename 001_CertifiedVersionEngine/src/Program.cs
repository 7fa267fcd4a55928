/*
 * Runs the engine as a console-hosted ASP.NET Core service with an HTTPS API on loopback. Main
 * loads configuration and logging and ensures the data folder. RunHost then parses JSON
 * initialization data from the first argument, picks a port, makes a fresh self-signed certificate
 * and builds the host. ConfigureAppServices registers the services and, before the host starts,
 * loads product policies through an interim provider. The static usageDataService field is shared
 * by the fatal-error path and the exit handler so that either one can close it.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using CertifiedVersionEngine.APIClient;
using CertifiedVersionEngine.Client.UsageData;
using CertifiedVersionEngine.Configuration;
using CertifiedVersionEngine.Credentials;
using CertifiedVersionEngine.FileSystem;
using CertifiedVersionEngine.Models;
using CertifiedVersionEngine.Mutex;
using CertifiedVersionEngine.NotificationLimiter;
using CertifiedVersionEngine.PolicyHandler;
using CertifiedVersionEngine.Process;
using CertifiedVersionEngine.Runtime;
using CertifiedVersionEngine.Store;
using CertifiedVersionEngine.VersionEngine;
using CertifiedVersionEngine.WindowsVersion;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Newtonsoft.Json;
using Polly;
using Quest.Reactive;
using Serilog;

namespace CertifiedVersionEngine
{
    internal class Program
    {
        /// <summary>
        /// Set only inside ConfigureAppServices, so it stays null if startup fails earlier; both
        /// readers therefore use null-conditional calls.
        /// </summary>
        private static IUsageDataService usageDataService = null;
        internal static IConfiguration Configuration { get; set; }

        public static async Task Main(string[] args)
        {
            // Registered first so usage data is closed and logs are flushed even when the process
            // ends other than by Main returning.
            AppDomain.CurrentDomain.ProcessExit += CurrentDomain_ProcessExit;

            // Must precede any logging and RunHost, because it assigns Log.Logger and the static
            // Configuration that later steps read.
            Configuration = ConfigHelper.LoadConfig();

            try
            {
                Version version = Assembly.GetEntryAssembly()?.GetName().Version;
                Log.Information("=======");
                Log.Information($"CVEngine Starts. Version: {version}");

                AppDataDirectory.Configure();
                await RunHost(args);
            }
            catch (OperationCanceledException ex)
            {
                // Cancellation is treated as a normal stop and logged by message only, with no
                // stack trace or usage event.
                Log.Information(ex.Message);
            }
            catch (Exception e)
            {
                Log.Fatal(e, "CVEngine terminated unexpectedly"); // All other exceptions will be logged with the full stack trace
                try
                {
                    // A failure while reporting is logged but not rethrown, so the finally block
                    // still flushes the log.
                    usageDataService?.DotNetExceptionEvent(e);
                    usageDataService?.Close();
                }
                catch (Exception ex)
                {
                    Log.Fatal(ex, $"The usage data service terminated unexpectedly.");
                }
            }
            finally
            {
                Log.Information("======\r\n");
                Log.CloseAndFlush();
            }
        }

        private static async Task RunHost(string[] args)
        {
            InitializeData initData;
            try
            {
                // A missing first argument and malformed JSON both surface as an
                // InvalidOperationException that wraps the original error.
                initData = JsonConvert.DeserializeObject<InitializeData>(args[0]);
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("Invalid initialization data", e);
            }

            // An ApiPort of 0, which is also what GetValue yields when the setting is absent,
            // makes the configurator ask the OS for a free port.
            var webServerConfig = new WebServerConfigurator(Configuration.GetValue<int>("ApiPort"), initData.SessionId).Configuration;

            // Awaiting the host keeps Main alive for the service's whole lifetime; RunConsoleAsync
            // completes when the host is told to stop, such as on Ctrl+C.
            await Host.CreateDefaultBuilder(args)
                .ConfigureServices((hostContext, services) =>
                {
                    ConfigureAppServices(services, initData, webServerConfig);
                })
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    webBuilder.UseUrls(); // must be called for any port and host name to be set
                    webBuilder.UseStartup<Startup>();

                    webBuilder.ConfigureKestrel(o =>
                    {
                        // Binds only the localhost addresses, serving HTTPS with the per-session
                        // self-signed certificate.
                        o.ListenLocalhost(webServerConfig.Port, listenOptions =>
                        {
                            listenOptions.UseHttps(webServerConfig.Certificate);
                        });
                    });

                    Log.Information($"Local API on https://localhost:{webServerConfig.Port}, cert thumbprint: {webServerConfig.Certificate.Thumbprint}");
                })
                .UseSerilog()
                .RunConsoleAsync(); // applies the ConsoleLifetime lifetime manager
        }

        /// <summary>
        /// Options and initialization data are registered as singletons, and most clients as
        /// transient, so each resolution gets a new instance. A provider built partway through
        /// resolves services early, and registrations added after that point exist only in the
        /// host's provider.
        /// </summary>
        internal static void ConfigureAppServices(IServiceCollection services, InitializeData initData,
            WebServerConfiguration webServerConfiguration)
        {
            var productPolicyClientOptions = Configuration.GetSection("ProductPolicies").Get<ProductPolicyClientOptions>();

            var apiPolicyOptions = Configuration.GetSection("ApiPolicy").Get<ApiPolicyOptions>();

            services.AddSingleton(productPolicyClientOptions);
            services.AddSingleton(initData);
            services.AddSingleton(webServerConfiguration);
            services.AddSingleton(new RuntimeConfiguration(initData.SessionId));
            services.AddSingleton(new RuleEvaluationSettings(initData.LicenseModel, initData.LicenseType));

            services.AddSingleton<IOsInfo, OsInfo>();
            services.AddSingleton<IRuntimeInfo, RuntimeInfo>();

            services.AddSingleton<IReactiveTelemetry>(ReactiveTelemetry.Get(ReactiveConfig.ProductId));
            services.AddSingleton<IUsageDataService>(x => new ReactiveService(initData.ReactiveProductId, initData.ReactiveSubProductId,
                initData.GetReactiveProductVersion(), x.GetService<IReactiveTelemetry>(), Log.Logger, initData.ReactiveOptIn));

            // A pre-built instance is returned by both the interim provider and the host's
            // provider, so any state written to it during LoadPolicies stays visible to the host's
            // services.
            var policyDataStore = new PolicyDataStore();
            services.AddSingleton<IPolicyDataStore>(policyDataStore);
            services.AddTransient<IProcessClient, ProcessClient>();
            services.AddTransient<IFileSystemClient, FileSystemClient>();
            services.AddTransient<ICredentialsHandler, WindowsCredentialsHandler>();
            services.AddTransient<IProxySettingsManager>(sp => new ProxySettingsManager(initData.ProxyConfig, 
                sp.GetRequiredService<ICredentialsHandler>()));
            services.AddTransient<ApiClientHttpHandler>();
            // The named client takes its timeout and retry policy from ApiPolicy, uses the
            // transient ApiClientHttpHandler as its primary handler, and recycles handlers every
            // two minutes.
            services.AddHttpClient("apiClient", client =>
            {
                client.Timeout = TimeSpan.FromSeconds(apiPolicyOptions.TimeoutSeconds);
            }).ConfigurePrimaryHttpMessageHandler(sp => sp.GetRequiredService<ApiClientHttpHandler>())
            .SetHandlerLifetime(TimeSpan.FromMinutes(2))
            .AddPolicyHandler(ApiPolicy.GetHttpRetryPolicy(apiPolicyOptions));
            
            services.AddTransient<IApiClient, ApiClient>();
            services.AddTransient<IServiceStatusMonitor, ServiceStatusMonitor>();

            services.AddTransient<IVersionEngine, WindowsVersionEngine>();
            services.AddTransient<IWindowsRegistryClient, WindowsRegistryClient>();
            services.AddTransient<IRuleEvaluator, RuleEvaluator>();
            services.AddTransient<IProductPolicyClient, ProductPolicyClient>();

            services.AddDbContext<CveDataStoreContext>();

            services.AddSingleton(new NotificationConfig());
            services.AddTransient<IRuleNotificationRepository, RuleNotificationRepository>();
            services.AddTransient<INotificationLimitHandler, NotificationLimitHandler>();

            var serviceProvider = services.BuildServiceProvider();
            // Because this service is registered by factory, this is the interim provider's
            // instance, and the host's provider creates a separate one.
            usageDataService = serviceProvider.GetService<IUsageDataService>();
            var productPolicyClient = serviceProvider.GetRequiredService<IProductPolicyClient>();
            productPolicyClient.LoadPolicies(initData.InternetAccessRestricted, initData.DefaultPolicyPath, 
                initData.UserFilesPath, initData.ProductId, initData.ProductVersion);

            // Added after the interim provider was built, so these services resolve only from the
            // host's provider, where the hosted Watchdog runs.
            services.AddTransient<IMutexHandler, MutexHandler>();
            services.AddTransient<IShutdown, Shutdown>();

            services.AddHostedService<Watchdog>();
        }
        
        /// <summary>
        /// Repeats the cleanup from Main's fatal path, because this handler can run after Main's
        /// own finally block has already flushed the log.
        /// </summary>
        private static void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
            usageDataService?.Close();
            Log.Information("=======\r\n");
            Log.CloseAndFlush();
        }
    }

    public class Startup
    {
        public void ConfigureServices(IServiceCollection services)
        {
            services.AddMvcCore(option => option.EnableEndpointRouting = false);
        }

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }

            // A scope is needed because AddDbContext registers the context as scoped; disposing
            // the scope releases the context after Migrate applies any pending migrations, before
            // MVC serves requests.
            using (var serviceScope = app.ApplicationServices.GetService<IServiceScopeFactory>().CreateScope())
            {
                var context = serviceScope.ServiceProvider.GetRequiredService<CveDataStoreContext>();
                context.Database.Migrate();
            }

            app.UseMvc();
        }
    }
    
    public class WebServerConfiguration
    {
        public int Port { get; set; }
        public X509Certificate2 Certificate { get; set; }
    }

    public class WebServerConfigurator
    {
        private readonly int _configuredPort;

        public WebServerConfiguration Configuration { get; }

        /// <summary>
        /// The port must be stored first, because the object initializer calls GetTcpPort, which
        /// reads it.
        /// </summary>
        public WebServerConfigurator(int port, string sessionId)
        {
            _configuredPort = port;
            Configuration = new WebServerConfiguration
            {
                Port = GetTcpPort(),
                Certificate = MakeCert(sessionId)
            };
            Configuration.Port = GetTcpPort();
        }

        private int GetTcpPort()
        {
            if (_configuredPort != 0)
            {
                return _configuredPort;
            }

            // If the configured port is 0, we need a random port designated by the OS
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The OS assigns the number when the listener binds port 0; it is read from the
            // endpoint, and the listener then stops so the port is released.
            int chosenPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return chosenPort;
        }

        /// <summary>
        /// Makes a new 2048-bit RSA self-signed certificate for each run, named after the session
        /// id, with non-critical key-usage extensions and alternative names for both loopback
        /// addresses, localhost and the machine name.
        /// </summary>
        private static X509Certificate2 MakeCert(string sessionId)
        {
            var certName = $"Northwind-CVE.{sessionId}";
            var privateKeyPassword = Guid.NewGuid().ToString();
            var sanBuilder = new SubjectAlternativeNameBuilder();
            // Add IP addresses to allow connection with https://127.0.0.1[:port]/, https://[::1][:port]/
            sanBuilder.AddIpAddress(IPAddress.Loopback);
            sanBuilder.AddIpAddress(IPAddress.IPv6Loopback);
            // Add DNS entries and generate the URL with:
            //   https://[+DNS entry]:[port]
            sanBuilder.AddDnsName("localhost");
            sanBuilder.AddDnsName(Environment.MachineName);

            var distinguishedName = new X500DistinguishedName($"CN={certName}");

            using var rsa = RSA.Create(2048);
            var request = new CertificateRequest(distinguishedName, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);

            request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment | X509KeyUsageFlags.DataEncipherment, false));
            request.CertificateExtensions.Add(
                new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
            request.CertificateExtensions.Add(sanBuilder.Build());

            // Valid from one day before now until 365 days ahead, so a certificate created at
            // startup is already inside its validity window.
            var certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(365));
            // FriendlyName can only be set on Windows.
            if (System.OperatingSystem.IsWindows())
                certificate.FriendlyName = certName;

            // Exporting to PFX under a random one-off password and importing it again yields a
            // certificate that carries its private key in the current user's key set, which is the
            // form handed to UseHttps.
            return new X509Certificate2(certificate.Export(X509ContentType.Pfx, privateKeyPassword), privateKeyPassword, 
                X509KeyStorageFlags.UserKeySet);
        }
    }
}
