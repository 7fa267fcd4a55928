/*
 * Reads the environment name from DBT_CVE_ENVIRONMENT, with "Production" as the default when it is
 * unset. Development is detected by a case-sensitive substring match, so "Development-Local" also
 * counts.
 */
using System;

namespace CertifiedVersionEngine.Configuration
{
    public static class HostEnvironment
    {
        public const string DEV_ENVIRONMENT_TEXT = "Development";
        public const string DEFAULT_ENVIRONMENT_TEXT = "Production";

        public static bool IsDevelopmentEnvironment()
        {
            return GetEnvironmentName().Contains(DEV_ENVIRONMENT_TEXT);
        }

        public static string GetEnvironmentName()
        {
            return Environment.GetEnvironmentVariable("DBT_CVE_ENVIRONMENT") ?? DEFAULT_ENVIRONMENT_TEXT;
        }
    }
}
