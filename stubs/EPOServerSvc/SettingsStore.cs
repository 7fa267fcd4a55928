// Stand-in for the EPO server's store of the devices' settings files (not in the code base): keeps
// every version written to each file in memory.
using System.Collections.Generic;
using EPO.Framework;
using EPO.Interfaces.SettingsManager;

namespace EPOServerSvc
{
    public class SettingsStore : EPOMBRObject, ISettingsManager
    {
        private readonly Dictionary<SettingFileName, SettingFile> files = new Dictionary<SettingFileName, SettingFile>();

        public ISettingFile GetSettingFile(SettingFileName name)
        {
            lock (files)
            {
                SettingFile file;
                if (!files.TryGetValue(name, out file))
                {
                    files[name] = file = new SettingFile();
                }
                return file;
            }
        }

        private class SettingFile : EPOMBRObject, ISettingFile
        {
            private readonly List<SettingFileVersion> versions = new List<SettingFileVersion>();

            public SettingFileVersion Current
            {
                get { lock (versions) return versions.Count == 0 ? null : versions[versions.Count - 1]; }
            }

            public void Write(SettingFileVersion basedOn, string content)
            {
                lock (versions)
                {
                    versions.Add(new SettingFileVersion(versions.Count + 1, content));
                }
            }
        }
    }
}
