using System;
using EPO.Framework.Objects;

namespace EPO.Interfaces.SettingsManager
{
    /// <summary>
    /// Names one settings file of one service on one device.
    /// </summary>
    [Serializable]
    public class SettingFileName
    {
        public readonly string Device;
        public readonly string Service;
        public readonly string File;

        public SettingFileName(string device, string service, string file)
        {
            Device = device;
            Service = service;
            File = file;
        }

        public override bool Equals(object obj)
        {
            SettingFileName other = obj as SettingFileName;
            return other != null && other.Device == Device && other.Service == Service && other.File == File;
        }

        public override int GetHashCode()
        {
            return (Device + "/" + Service + "/" + File).GetHashCode();
        }

        public override string ToString()
        {
            return Device + "/" + Service + "/" + File;
        }
    }

    /// <summary>
    /// One version of a settings file: its text, whose root names the settings type.
    /// </summary>
    [Serializable]
    public class SettingFileVersion
    {
        public readonly int Version;
        public readonly string Content;

        public SettingFileVersion(int version, string content)
        {
            Version = version;
            Content = content;
        }

        public object GetSettings()
        {
            return XmlBuilder.BuildFromXmlString(typeof(object), Content);
        }
    }

    /// <summary>
    /// A settings file kept by the server for a device; writing makes a new current version.
    /// </summary>
    public interface ISettingFile
    {
        /// <summary>
        /// The latest version; null while nothing was written.
        /// </summary>
        SettingFileVersion Current { get; }

        void Write(SettingFileVersion basedOn, string content);
    }

    /// <summary>
    /// The server's store of the devices' settings files (a plugin).
    /// </summary>
    public interface ISettingsManager
    {
        ISettingFile GetSettingFile(SettingFileName name);
    }
}
