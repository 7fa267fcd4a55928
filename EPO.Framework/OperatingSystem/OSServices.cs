using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace EPO.Framework.OperatingSystem
{
    /// <summary>
    /// A process as listed by <see cref="OSServices.GetAllProcesses"/>.
    /// </summary>
    public class ProcessInfo
    {
        private readonly int id;
        private readonly string processName;

        public ProcessInfo(int id, string processName)
        {
            this.id = id;
            this.processName = processName;
        }

        public int Id
        {
            get { return id; }
        }

        public string ProcessName
        {
            get { return processName; }
        }
    }

    /// <summary>
    /// Operating system services used by the framework.
    /// </summary>
    public class OSServices
    {
        private static readonly OSServices instance = new OSServices();

        public static OSServices Instance
        {
            get { return instance; }
        }

        public static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        public int CurrentProcessId
        {
            get
            {
                using (Process p = Process.GetCurrentProcess())
                {
                    return p.Id;
                }
            }
        }

        public ProcessInfo[] GetAllProcesses()
        {
            List<ProcessInfo> result = new List<ProcessInfo>();
            foreach (Process p in Process.GetProcesses())
            {
                using (p)
                {
                    string name = null;
                    try
                    {
                        name = p.ProcessName;
                    }
                    catch (InvalidOperationException)
                    {
                        // the process has exited meanwhile
                    }
                    result.Add(new ProcessInfo(p.Id, name));
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// The local path of a "file:" URL (as an assembly's CodeBase gives it), or null when the
        /// text is no file URL.
        /// </summary>
        public string UnWrapFileUrl(string url)
        {
            Uri uri;
            if (url != null && url.StartsWith("file:", StringComparison.OrdinalIgnoreCase)
                && Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.IsFile)
            {
                return uri.LocalPath;
            }
            return null;
        }
    }
}
