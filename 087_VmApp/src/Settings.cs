/*
 * Holds the application's settings in static state, backed by a settings object that is created
 * and reloaded on first access through CheckLoadSettings. The server list and each server's
 * username and password are kept as an XML string inside that object, with passwords optionally
 * protected by DPAPI for the current Windows user. The run-at-login choice lives in the current
 * user's Run registry key rather than the settings object. LoadSettings parses the XML and the
 * registry into the static fields and builds SortComparisonFunction. SaveSettings writes these
 * fields back, then calls LoadSettings so memory reflects what was stored. Shared state is guarded
 * by _lock, which the same thread can take again when these calls nest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Microsoft.Win32;

namespace VmApp
{
    internal static class Settings
    {
        /// <summary>
        /// The per-user Run key; a value here makes Windows start the listed command at logon.
        /// </summary>
        private const string REG_RUN_KEY = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string REG_VAL_NAME = "ValteMex VM Console";

        /// <summary>
        /// Guards the server collections, _settings creation and _runOnLogin. C# lock is reentrant,
        /// so SaveSettings calling LoadSettings inside the lock is allowed.
        /// </summary>
        private static object _lock = new object();
        /// <summary>
        /// Stays null until CheckLoadSettings first runs; every accessor that reads it calls
        /// CheckLoadSettings first.
        /// </summary>
        private static VmApp.Properties.AppSettings _settings = null;
        private static bool _runOnLogin = false;
        private static IEnumerable<string> _servers = Enumerable.Empty<string>();
        /// <summary>
        /// Empty dictionaries built through ToDictionary so lookups work before anything loads.
        /// </summary>
        private static IDictionary<string, string> _usernames = Enumerable.Empty<string>().ToDictionary(x => x);
        private static IDictionary<string, string> _passwords = Enumerable.Empty<string>().ToDictionary(x => x);
        private static TimeSpan _pollingInterval = TimeSpan.FromSeconds(30);
        private static int _maxThreads = 8;
        /// <summary>
        /// Set when the stored server XML could not be parsed or decrypted. While set, SaveSettings
        /// leaves the stored XML untouched.
        /// </summary>
        private static bool _serverConfigLoadFailed = false;

        public static IEnumerable<string> Servers
        {
            get
            {
                CheckLoadSettings();
                lock (_lock)
                {
                    // Returns the current collection reference; a later load replaces the field
                    // rather than changing this collection.
                    return _servers ?? Enumerable.Empty<string>();
                }
            }
        }

        public static TimeSpan PollingInterval
        {
            get
            {
                CheckLoadSettings();
                return _pollingInterval;
            }
            set
            {
                _pollingInterval = value;
            }
        }

        public static int MaxThreads
        {
            get
            {
                CheckLoadSettings();
                return _maxThreads;
            }
            set
            {
                // Clamped to 1 through 32; for example, 0 becomes 1 and 40 becomes 32.
                if (value < 1)
                    _maxThreads = 1;
                else if (value > 32)
                    _maxThreads = 32;
                else
                    _maxThreads = value;
            }
        }

        /// <summary>
        /// Reads the dictionaries as they stand without calling CheckLoadSettings. An unknown
        /// server gives string.Empty.
        /// </summary>
        public static string GetUsernameForServer(string serverName)
        {
            lock (_lock)
            {
                string userName;
                return _usernames.TryGetValue(serverName, out userName) ? userName : string.Empty;
            }
        }

        public static string GetPasswordForServer(string serverName)
        {
            lock (_lock)
            {
                string pwd;
                return _passwords.TryGetValue(serverName, out pwd) ? pwd : string.Empty;
            }
        }

        public static bool EncryptPasswords 
        {
            get
            {
                CheckLoadSettings();
                return _settings.EncryptPasswords;
            }
            set
            {
                lock(_lock)
                {
                    CheckLoadSettings();
                    _settings.EncryptPasswords = value;
                }
            }
        }

        public static bool ShowWizard
        {
            get
            {
                CheckLoadSettings();
                return _settings.ShowWizard;
            }
            set
            {
                lock (_lock)
                {
                    CheckLoadSettings();
                    _settings.ShowWizard = value;
                }
            }
        }

        public static bool RunOnLogin
        {
            get
            {
                CheckLoadSettings();
                return _runOnLogin;
            }
            set
            {
                lock (_lock)
                {
                    CheckLoadSettings();
                    _runOnLogin = value;
                }
            }
        }

        public static bool MinimizeToTray
        {
            get
            {
                CheckLoadSettings();
                return _settings.MinimizeToTray;
            }
            set
            {
                lock (_lock)
                {
                    CheckLoadSettings();
                    _settings.MinimizeToTray = value;
                }
            }
        }

        public static bool StartMinimized
        {
            get
            {
                CheckLoadSettings();
                return _settings.StartMinimized;
            }
            set
            {
                lock (_lock)
                {
                    CheckLoadSettings();
                    _settings.StartMinimized = value;
                }
            }
        }

        public static int Opacity
        {
            get
            {
                CheckLoadSettings();
                return _settings.Opacity;
            }
            set
            {
                CheckLoadSettings();
                // Clamped to 50 through 100; for example, 120 stores 100 and 10 stores 50.
                var val = Math.Min(value, 100);
                val = Math.Max(50, val);
                _settings.Opacity = val;
            }
        }

        public static bool RestoreWindowLoc
        {
            get
            {
                CheckLoadSettings();
                return _settings.RestoreWindowLoc;
            }
        }

        public static bool SoftwareGraphicsOverride
        {
            get
            {
                CheckLoadSettings();
                return _settings.SoftwareGraphicsOverride;
            }
        }

        public static int WindowX
        {
            get
            {
                CheckLoadSettings();
                return _settings.WindowX;
            }
            set
            {
                CheckLoadSettings();
                // Storing a position also turns on RestoreWindowLoc, which has no setter of its
                // own.
                _settings.WindowX = value;
                _settings.RestoreWindowLoc = true;
            }
        }

        public static int WindowY
        {
            get
            {
                CheckLoadSettings();
                return _settings.WindowY;
            }
            set
            {
                CheckLoadSettings();
                _settings.WindowY = value;
                _settings.RestoreWindowLoc = true;
            }
        }

        public static bool PromptBeforeRestart
        {
            get
            {
                CheckLoadSettings();
                return _settings.PromptRestart;
            }
            set
            {
                CheckLoadSettings();
                _settings.PromptRestart = value;
            }
        }

        public static bool SnapshotBeforeRestart
        {
            get
            {
                CheckLoadSettings();
                return _settings.AlwaysSnapshotOnRestart;
            }
            set
            {
                CheckLoadSettings();
                _settings.AlwaysSnapshotOnRestart = value;
            }
        }

        /// <summary>
        /// Keeps the caller's collections as given and clears the load-failure flag, so the stored
        /// XML is overwritten with this list.
        /// </summary>
        public static void SaveSettings(IEnumerable<string> servers, IDictionary<string,string> usernames, IDictionary<string,string> passwords)
        {
            lock (_lock)
            {
                _servers = servers;
                _usernames = usernames;
                _passwords = passwords;
                _serverConfigLoadFailed = false;
                SaveSettings();
            }
        }

        public static void SaveSettings()
        {
            Func<string, string> encryptFunc;
            // The setting chooses between a DPAPI round trip and storing passwords as plain text.
            if (_settings.EncryptPasswords)
                encryptFunc = EncryptData;
            else
                encryptFunc = (x => x);
            // The Select is lazy and runs when doc.Add enumerates it. Its indexers require every
            // server in _servers to have an entry in both dictionaries.
            var serverNodes = _servers.Select(svrName =>
                new XElement(@"Server",
                    new XAttribute(@"name", svrName),
                    new XAttribute(@"username", _usernames[svrName]),
                    new XAttribute(@"password", encryptFunc(_passwords[svrName]))
                ));
            var doc = new XElement("Settings");
            doc.Add(serverNodes);

            // set the registry for run on login
            using (var runKey = Registry.CurrentUser.OpenSubKey(REG_RUN_KEY, true))
            {
                // The stored command is the assembly path in quotes. DeleteValue is only called
                // when the value exists, because it throws for a missing name.
                if (_runOnLogin)
                    runKey.SetValue(REG_VAL_NAME, @"""" + typeof(Settings).Assembly.Location + @"""");
                else if (runKey.GetValueNames().Contains(REG_VAL_NAME))
                    runKey.DeleteValue(REG_VAL_NAME);
            }


            // A stored host list that could not be read is kept until a new list is supplied.
            if (!_serverConfigLoadFailed)
                _settings.ServerConfigXml = doc.ToString(SaveOptions.None);
            // After saving, LoadSettings re-reads both the XML and the registry. This trims and
            // filters the in-memory lists and refreshes _runOnLogin from what was actually
            // written.
            _settings.Save();
            LoadSettings();
        }

        public static void CheckLoadSettings()
        {
            lock (_lock)
            {
                // Lazy first load: the settings object is created and reloaded once, then parsed.
                if (_settings == null)
                {
                    _settings = new VmApp.Properties.AppSettings();
                    _settings.Reload();
                    LoadSettings();
                }
            }
        }

        /// <summary>
        /// Maps a server name to a sort key that follows the stored order of the servers.
        /// </summary>
        public static Func<string, string> SortComparisonFunction { get; private set; }

        private static void LoadSettings()
        {
            lock (_lock)
            {
                try
                {
                    // Any exception here, including an unparsable XML string or a password that is
                    // not valid Base64 when encryption is on, lands in the catch for the whole
                    // list.
                    var doc = XDocument.Parse(_settings.ServerConfigXml);
                    Func<string, string> decryptFunc;
                    // Must match the mode used when saving; switching EncryptPasswords changes how
                    // existing stored passwords are read.
                    if (_settings.EncryptPasswords)
                        decryptFunc = DecryptData;
                    else
                        decryptFunc = (x => x);
                    var serverNodes =
                        doc.Root
                        .Elements(@"Server")
                        .Where(x => x.Attribute(@"name") != null)
                        .GroupBy(x => x.Attribute(@"name"))
                        .Select(x => x.First());

                    var sortedServers = new List<string>();
                    var usernames = new Dictionary<string, string>();
                    var passwords = new Dictionary<string, string>();
                    foreach (var svrNode in serverNodes)
                    {
                        // get the attributes.. skip if any required element is missing
                        var name = string.Empty;
                        // A missing username attribute leaves an empty string, which skips the
                        // server. A missing password leaves string.Empty, which still passes the
                        // null check.
                        var username = string.Empty;
                        var password = string.Empty;
                        if (svrNode.HasAttributes)
                        {
                            foreach (var attr in svrNode.Attributes())
                            {
                                if (attr.Name == @"name")
                                    name = attr.Value.Trim();
                                else if (attr.Name == @"username")
                                    username = attr.Value.Trim();
                                else if (attr.Name == @"password")
                                    password = decryptFunc(attr.Value.Trim());
                            }
                        }

                        // Add them if required information is there
                        if (!string.IsNullOrEmpty(name)
                            && !string.IsNullOrEmpty(username)
                            && password != null
                            && !usernames.ContainsKey(name)
                            && !passwords.ContainsKey(name))
                        {
                            // When a name repeats, the dictionary checks keep only its first
                            // occurrence, in document order.
                            sortedServers.Add(name);
                            usernames[name] = username;
                            passwords[name] = password;
                        }

                    }
                    _servers = sortedServers;
                    _passwords = passwords;
                    _usernames = usernames;
                    _serverConfigLoadFailed = false;
                }
                catch (Exception)
                {
                    // The dictionaries are reset, but _servers keeps whatever it held before.
                    _serverConfigLoadFailed = true;
                    _usernames = Enumerable.Empty<string>().ToDictionary(x => x);
                    _passwords = Enumerable.Empty<string>().ToDictionary(x => x);
                }

                // check general settings
                using (var runKey = Registry.CurrentUser.OpenSubKey(REG_RUN_KEY, true))
                {
                    var runPath = @"""" + typeof(Settings).Assembly.Location + @"""";
                    // Run-on-login counts as on only when the registry value equals the quoted
                    // path of this assembly, ignoring case. An entry pointing elsewhere reads as
                    // off.
                    _runOnLogin = runPath.Equals(runKey.GetValue(REG_VAL_NAME, string.Empty).ToString(), StringComparison.InvariantCultureIgnoreCase);
                }

                // Records each server's position; for example, servers ["b", "a", "c"] map to 0, 1
                // and 2.
                var sortDict = new Dictionary<string, int>();
                var ct = 0;
                foreach (var svr in _servers)
                {
                    sortDict[svr] = ct;
                    ct++;
                }
                SortComparisonFunction = (x =>
                {
                    if (!sortDict.ContainsKey(x))
                        return x;
                    // Known names become zero-padded positions, so "c" above becomes "00002".
                    // Unknown names are returned unchanged.
                    return sortDict[x].ToString().PadLeft(5, '0');
                });
            }
        }

        /// <summary>
        /// DPAPI with CurrentUser scope, so only the same Windows user can unprotect the result.
        /// Base64 makes the bytes safe to store in an XML attribute.
        /// </summary>
        private static string EncryptData(string data)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(data);
            byte[] encBytes = System.Security.Cryptography.ProtectedData.Protect(bytes, null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(encBytes);
        }

        private static string DecryptData(string data)
        {
            // Reverses EncryptData; invalid Base64 or bytes protected for another user make this
            // throw.
            byte[] encryptedBytes = Convert.FromBase64String(data);
            var bytes = System.Security.Cryptography.ProtectedData.Unprotect(encryptedBytes, null, DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(bytes);
        }
    }
}
