/*
 * Loads appsettings.json with an optional environment-specific file layered over it, then rebuilds
 * the global Serilog logger from those settings, so logging should start only after this returns.
 */
using Microsoft.Extensions.Configuration;
using Serilog;

namespace CertifiedVersionEngine
{
    public static class ConfigHelper
    {
        public static IConfiguration LoadConfig()
        {
            var configBuilder = new ConfigurationBuilder()
                    .AddJsonFile("appsettings.json")
                    .AddJsonFile($"appsettings.{Configuration.HostEnvironment.GetEnvironmentName()}.json", true);

            IConfigurationRoot config = configBuilder.Build();

            Log.Logger = new LoggerConfiguration()
                .ReadFrom.Configuration(config)
                .CreateLogger();
            return config;
        }
    }
}
