/*
 * Builds the machine-wide data folder path under the common application data folder and the local
 * database file path inside it. Configure logs the data and executable folders, then creates the
 * data folder unless its Logs subfolder already exists.
 */
using System;
using System.IO;
using Serilog;

namespace CertifiedVersionEngine
{
    public static class AppDataDirectory
    {
        public static string Path => System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "Northwind Labs",
            "DBT",
            "CVE");

        public static void Configure()
        {
            Log.Information($"Data directory: {Path}, Executable Directory: {AppDomain.CurrentDomain.BaseDirectory}");

            var logsDir = System.IO.Path.Combine(Path, "Logs");

            if (Directory.Exists(logsDir))
            {
                return;
            }

            // If the "Logs" folder doesn't exist, then any necessary dirs don't exist, so create Path now
            Directory.CreateDirectory(Path);
        }

        public static string DatabasePath { get; } = System.IO.Path.Combine(Path, "CVEngStore.db");
    }
}
