/*
 * Registering the first handler starts a FileSystemWatcher on the AppDomain's configuration file.
 * Each watcher event whose file write time differs from the last one seen produces a new
 * SettingsVersion with the next number, and every handler registered at that moment receives it.
 * The handlers list doubles as the lock for all of the shared static state.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace EPO.Framework.Settings
{
    /// <summary>
    /// Receives the new settings when they change.
    /// </summary>
    public interface IHandleSettingsChange
    {
        void SettingsUpdate(SettingsVersion newSettings);
    }

    /// <summary>
    /// One version of the program's settings: the configuration file as it stood at that time.
    /// </summary>
    [Serializable]
    public class SettingsVersion
    {
        private readonly int version;
        private readonly string fileName;
        private readonly DateTime changed;

        public SettingsVersion(int version, string fileName, DateTime changed)
        {
            this.version = version;
            this.fileName = fileName;
            this.changed = changed;
        }

        public int Version
        {
            get { return version; }
        }

        public string FileName
        {
            get { return fileName; }
        }

        public DateTime Changed
        {
            get { return changed; }
        }
    }

    /// <summary>
    /// Watches the program's configuration file and tells the registered handlers when it changes.
    /// </summary>
    public static class SettingsManager
    {
        /// <summary>
        /// Locking this list also guards watcher, version and lastWrite, because ConfigChanged runs
        /// on the watcher's thread.
        /// </summary>
        private static readonly List<IHandleSettingsChange> handlers = new List<IHandleSettingsChange>();
        private static FileSystemWatcher watcher;
        private static int version;
        private static DateTime lastWrite;

        public static void AddSettingsChangeHandler(IHandleSettingsChange handler)
        {
            lock (handlers)
            {
                handlers.Add(handler);
                // When the configuration file is missing, StartWatching leaves watcher null, so
                // each later registration tries again.
                if (watcher == null)
                {
                    StartWatching(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
                }
            }
        }

        private static void StartWatching(string configFile)
        {
            if (string.IsNullOrEmpty(configFile) || !File.Exists(configFile))
            {
                return;
            }
            // This write time is the baseline, so an event that does not change the write time
            // after watching started produces no version.
            lastWrite = File.GetLastWriteTimeUtc(configFile);
            watcher = new FileSystemWatcher(Path.GetDirectoryName(Path.GetFullPath(configFile)), Path.GetFileName(configFile));
            // FileName together with the Created handler makes a file newly created under this
            // name count, as well as one written in place.
            watcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.Size | NotifyFilters.FileName;
            watcher.Changed += ConfigChanged;
            watcher.Created += ConfigChanged;
            watcher.EnableRaisingEvents = true;
        }

        private static void ConfigChanged(object sender, FileSystemEventArgs e)
        {
            IHandleSettingsChange[] current;
            SettingsVersion settings;
            lock (handlers)
            {
                // One save raises several events; only a new write time is a new version.
                DateTime written = File.GetLastWriteTimeUtc(e.FullPath);
                // The test is equality, not later-than, so a write time that moves backwards also
                // counts as a new version.
                if (written == lastWrite)
                {
                    return;
                }
                lastWrite = written;
                // The version starts at 0, so the first change becomes version 1; the comparison
                // uses UTC, but handlers get local time.
                settings = new SettingsVersion(++version, e.FullPath, written.ToLocalTime());
                // Handlers run on a copy and outside the lock, so a handler can register another
                // without deadlock; a handler added now waits for the next change.
                current = handlers.ToArray();
            }
            EPOApp.LogI("Settings changed ({0})", e.FullPath);
            foreach (IHandleSettingsChange handler in current)
            {
                handler.SettingsUpdate(settings);
            }
        }
    }
}
