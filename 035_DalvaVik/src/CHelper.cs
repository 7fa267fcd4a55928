/*
 * Process-wide singleton that holds the plugin's home folder and builds its Cache, Log and Config
 * subfolder paths. PluginHomePath must be set before the path getters are used; each getter
 * appends its folder name, creates the folder if absent, and falls back to the system temp folder
 * if that fails. CConfigurationData and CLogger both rely on these paths.
 */
using System;
using System.IO;

namespace DalvaVik
{
    sealed class CHelper
    {
        private static volatile CHelper instance = null;
        private static object syncRoot = new Object();

        private string pluginHomePath;

        private CHelper()
        { }

        public static CHelper Instance
        {
            get
            {
                // Double-checked locking: the volatile field lets the unlocked check skip the lock
                // once the instance exists, and the second check inside the lock stops two threads
                // that both saw null from building two instances.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new CHelper();
                    }
                }

                return instance;
            }
        }

        public string PluginHomePath
        {
            get
            {
                return pluginHomePath;
            }

            set
            {
                pluginHomePath = value;
            }
        }

        public string GetCacheFilePath()
        {
            string cacheFilepath = "\\Cache";
            try
            {

                // If PluginHomePath is still null, the concatenation yields "\Cache", a folder at
                // the root of the current drive.
                string fullPath = pluginHomePath + cacheFilepath;
                if (!Directory.Exists(fullPath))
                {
                    Directory.CreateDirectory(fullPath);
                }
                return fullPath;

            }
            catch
            {
                // Any failure, such as access denied or an invalid path, sends the caller to the
                // temp folder instead.
                return Path.GetTempPath();
            }
        }

        public string GetLogFilePath()
        {
            string logFilepath = "\\Log";
            try
            {

                string fullPath = pluginHomePath + logFilepath;
                if (!Directory.Exists(fullPath))
                {
                    Directory.CreateDirectory(fullPath);
                }
                return fullPath;

            }
            catch
            {
                return Path.GetTempPath();
            }
        }

        public string GetConfigFilePath()
        {
            string configFilepath = "\\Config";
            try
            {

                string fullPath = pluginHomePath + configFilepath;
                if (!Directory.Exists(fullPath))
                {
                    Directory.CreateDirectory(fullPath);
                }
                return fullPath;

            }
            catch
            {
                return Path.GetTempPath();
            }
        }

    }
}
