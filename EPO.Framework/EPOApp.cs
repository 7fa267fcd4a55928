using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using EPO.Framework.Log;
using EPO.Framework.Plugins;

namespace EPO.Framework
{
    /// <summary>
    /// Process-wide services of an EPO program: where it runs from, logging and the plugins
    /// registered in this process.
    /// </summary>
    public static class EPOApp
    {
        private static readonly List<PluginEntry> plugins = new List<PluginEntry>();

        /// <summary>
        /// Full path of the program that was started (the host exe); when the host was started by
        /// another runner (mono-service) the framework assembly stands in for it.
        /// </summary>
        public static string ApplicationExec
        {
            get
            {
                Assembly entry = Assembly.GetEntryAssembly() ?? typeof(EPOApp).Assembly;
                return entry.Location;
            }
        }

        /// <summary>
        /// Folder of the program, where its configuration and data files live.
        /// </summary>
        public static string ApplicationRootPath
        {
            get { return Path.GetDirectoryName(ApplicationExec); }
        }

        public static string ProcessName
        {
            get
            {
                using (Process p = Process.GetCurrentProcess())
                {
                    return p.ProcessName;
                }
            }
        }

        public static OperatingSystem.OSServices OSServices
        {
            get { return OperatingSystem.OSServices.Instance; }
        }

        /// <summary>
        /// A file name with its environment variables expanded; a relative one is taken from the
        /// program's folder (<see cref="ApplicationRootPath"/>).
        /// </summary>
        public static string ExpandFileName(string fileName)
        {
            return Path.Combine(ApplicationRootPath, Environment.ExpandEnvironmentVariables(fileName));
        }

        /// <summary>
        /// Joins two paths; the backslashes the code writes become the platform's separator.
        /// </summary>
        public static string CombinePaths(string path1, string path2)
        {
            return Path.Combine(path1.Replace('\\', Path.DirectorySeparatorChar), path2.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// The name by which this machine is known to the other EPO devices.
        /// </summary>
        public static string DeviceName
        {
            get { return Environment.MachineName; }
        }

        private const string CentralSettingsKey = @"SOFTWARE\EPO\CentralSettings";

        /// <summary>
        /// Stores a setting shared by every EPO program on this machine (such as the network key).
        /// </summary>
        public static void StoreCentralSettings(string name, string value)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(CentralSettingsKey))
            {
                key.SetValue(name, value);
            }
        }

        /// <summary>
        /// A setting stored by <see cref="StoreCentralSettings"/>, or null.
        /// </summary>
        public static string ReadCentralSettings(string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(CentralSettingsKey, false))
            {
                return key == null ? null : key.GetValue(name) as string;
            }
        }

        public static void LogD(string format, params object[] args)
        {
            Logger.Write(LogLevel.Debug, null, format, args);
        }

        public static void LogI(string format, params object[] args)
        {
            Logger.Write(LogLevel.Info, null, format, args);
        }

        public static void LogW(string format, params object[] args)
        {
            Logger.Write(LogLevel.Warning, null, format, args);
        }

        public static void LogE(string format, params object[] args)
        {
            Logger.Write(LogLevel.Error, null, format, args);
        }

        /// <summary>
        /// Registers a plugin that lives in this process.
        /// </summary>
        public static PluginEntry RegisterPlugin(object plugin)
        {
            return RegisterPlugin(PluginLocations.Local, plugin);
        }

        /// <summary>
        /// Registers a plugin; the entry returned unregisters it again.
        /// </summary>
        public static PluginEntry RegisterPlugin(PluginLocations location, object plugin)
        {
            PluginEntry entry = new PluginEntry(location, plugin);
            lock (plugins)
            {
                plugins.Add(entry);
            }
            return entry;
        }

        public static void UnregisterPlugin(PluginEntry entry)
        {
            lock (plugins)
            {
                plugins.Remove(entry);
            }
        }

        /// <summary>
        /// The first registered plugin that is of the given type (a class or an interface it
        /// implements), or null.
        /// </summary>
        public static object FindPlugin(Type type)
        {
            lock (plugins)
            {
                foreach (PluginEntry entry in plugins)
                {
                    if (type.IsInstanceOfType(entry.Plugin))
                    {
                        return entry.Plugin;
                    }
                }
            }
            return null;
        }
    }
}
