// Stand-in for RPAM, the backup engine's COM library that finds recovery points at storage
// locations and mounts them (not in the code base). A storage location is a local folder. An image
// file (.v2i, .iv2i, .d2i, .id2i) in it is a text file of "Key=Value" header lines: MachineName,
// BackupDate (ISO 8601, UTC), Mountpoint (the volume's path on the backed-up machine, e.g. C:\)
// and Password (absent or empty: not encrypted). Mounting an image gives the folder beside it that
// is named after the image without its extension: that folder, with a trailing backslash, stands
// for the mounted volume.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace RPAM
{
    [Flags]
    public enum eADDLOCATIONTYPE
    {
        eADDLOCATION_DONT_CACHE_RP = 1,
        eADDLOCATION_SMALL_LOCATION = 2,
        eADDLOCATION_CDS_OBJECT = 4
    }

    public enum eIMAGE_ENCRYPTION
    {
        eIMAGE_ENCRYPTION_NONE,
        eIMAGE_ENCRYPTION_AES
    }

    public interface IV2iExposedHeaders
    {
        string MachineName { get; }
        eIMAGE_ENCRYPTION Encryption { get; }
    }

    public interface IV2iProtectedHeaders
    {
        string Mountpoint { get; }
        DateTime BackupDate { get; }
    }

    public interface IV2iImageInfo
    {
        string FilePath { get; }
        string ImageName { get; }
        IV2iExposedHeaders ExposedHeaders { get; }
        IV2iProtectedHeaders ProtectedHeaders { get; }
    }

    public interface RPAMConfiguration
    {
        object StorageLocations { get; set; }
        void AddLocationEx(string location, eADDLOCATIONTYPE locationType);
        void AddPassword(string password);
        object GetImageInfo(string computer, string fileName, string location, string managedBy1, string managedBy2,
            string managedBy3, string managedBy4, DateTime from, DateTime to);
    }

    public class RPAMConfigurationClass : RPAMConfiguration
    {
        private static readonly string[] ImageExtensions = { ".v2i", ".iv2i", ".d2i", ".id2i" };
        // Passwords are known to every mount in the process once added.
        internal static readonly List<string> Passwords = new List<string>();
        private readonly List<KeyValuePair<string, eADDLOCATIONTYPE>> locations = new List<KeyValuePair<string, eADDLOCATIONTYPE>>();

        public object StorageLocations
        {
            get
            {
                string[] result = new string[locations.Count];
                for (int i = 0; i < result.Length; i++) result[i] = locations[i].Key;
                return result;
            }
            set
            {
                locations.Clear();
                foreach (string location in (value as string[]) ?? new string[0])
                    locations.Add(new KeyValuePair<string, eADDLOCATIONTYPE>(location, 0));
            }
        }

        public void AddLocationEx(string location, eADDLOCATIONTYPE locationType)
        {
            locations.RemoveAll(l => l.Key == location);
            locations.Add(new KeyValuePair<string, eADDLOCATIONTYPE>(location, locationType));
        }

        public void AddPassword(string password)
        {
            lock (Passwords)
            {
                if (!Passwords.Contains(password)) Passwords.Add(password);
            }
        }

        public object GetImageInfo(string computer, string fileName, string location, string managedBy1, string managedBy2,
            string managedBy3, string managedBy4, DateTime from, DateTime to)
        {
            if (computer == null || fileName == null) throw new ArgumentNullException(computer == null ? "computer" : "fileName");
            Regex namePattern = fileName.Length == 0 ? null
                : new Regex("^" + Regex.Escape(fileName).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);
            List<object> images = new List<object>();
            foreach (KeyValuePair<string, eADDLOCATIONTYPE> l in locations)
            {
                if (!Directory.Exists(l.Key)) continue;
                SearchOption depth = (l.Value & eADDLOCATIONTYPE.eADDLOCATION_SMALL_LOCATION) != 0
                    ? SearchOption.TopDirectoryOnly : SearchOption.AllDirectories;
                foreach (string file in Directory.GetFiles(l.Key, "*", depth))
                {
                    if (Array.IndexOf(ImageExtensions, Path.GetExtension(file).ToLowerInvariant()) < 0) continue;
                    if (namePattern != null && !namePattern.IsMatch(Path.GetFileName(file))) continue;
                    ImageInfo info = ImageInfo.Read(file);
                    if (computer.Length > 0 && !string.Equals(computer, info.MachineName, StringComparison.OrdinalIgnoreCase)) continue;
                    if (info.BackupDate < from || info.BackupDate > to) continue;
                    images.Add(info);
                }
            }
            return images.ToArray();
        }
    }

    internal sealed class ImageInfo : IV2iImageInfo, IV2iExposedHeaders, IV2iProtectedHeaders
    {
        public string FilePath { get; private set; }
        public string ImageName { get { return Path.GetFileName(FilePath); } }
        public IV2iExposedHeaders ExposedHeaders { get { return this; } }
        public IV2iProtectedHeaders ProtectedHeaders { get { return this; } }
        public string MachineName { get; private set; }
        public eIMAGE_ENCRYPTION Encryption { get { return string.IsNullOrEmpty(Password) ? eIMAGE_ENCRYPTION.eIMAGE_ENCRYPTION_NONE : eIMAGE_ENCRYPTION.eIMAGE_ENCRYPTION_AES; } }
        public string Mountpoint { get; private set; }
        public DateTime BackupDate { get; private set; }
        internal string Password { get; private set; }

        internal static ImageInfo Read(string file)
        {
            ImageInfo info = new ImageInfo { FilePath = file, MachineName = string.Empty, Mountpoint = string.Empty, Password = string.Empty };
            info.BackupDate = File.GetLastWriteTimeUtc(file);
            foreach (string line in File.ReadAllLines(file))
            {
                int eq = line.IndexOf('=');
                if (eq < 0) continue;
                string value = line.Substring(eq + 1).Trim();
                switch (line.Substring(0, eq).Trim().ToLowerInvariant())
                {
                    case "machinename": info.MachineName = value; break;
                    case "mountpoint": info.Mountpoint = value; break;
                    case "password": info.Password = value; break;
                    case "backupdate":
                        info.BackupDate = DateTime.Parse(value, CultureInfo.InvariantCulture,
                            DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
                        break;
                }
            }
            return info;
        }
    }

    public interface IMount
    {
        string Mountpoint { get; }
        string SymbolicLink { get; }
        void Dismount();
    }

    public class MountContainer
    {
        private static readonly List<IMount> mounted = new List<IMount>();

        public object MountedImages
        {
            get { lock (mounted) return mounted.ToArray(); }
        }

        /// <summary>
        /// Mounts the image with the given password or any password added to a configuration. The
        /// drive letter is not used: the image's folder is the mount point.
        /// </summary>
        public IMount Mount(string imageFile, string password, string driveLetter)
        {
            ImageInfo info = ImageInfo.Read(imageFile);
            if (info.Password.Length > 0 && info.Password != password)
            {
                lock (RPAMConfigurationClass.Passwords)
                {
                    if (!RPAMConfigurationClass.Passwords.Contains(info.Password))
                        throw new UnauthorizedAccessException("The password of " + imageFile + " is not known.");
                }
            }
            string volume = Path.Combine(Path.GetDirectoryName(imageFile), Path.GetFileNameWithoutExtension(imageFile));
            if (!Directory.Exists(volume)) throw new IOException("The image " + imageFile + " holds no volume.");
            // A volume's mount point ends with a backslash, as "E:\" does.
            Mount mount = new Mount(volume + "\\");
            lock (mounted) mounted.Add(mount);
            return mount;
        }

        internal static void Remove(IMount mount)
        {
            lock (mounted) mounted.Remove(mount);
        }
    }

    internal sealed class Mount : IMount
    {
        internal Mount(string path)
        {
            Mountpoint = path;
        }

        public string Mountpoint { get; private set; }
        public string SymbolicLink { get { return Mountpoint; } }

        public void Dismount()
        {
            MountContainer.Remove(this);
        }
    }
}
