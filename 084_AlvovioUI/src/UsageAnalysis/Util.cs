using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Alvovio.UI.UsageAnalysis
{
    /// <summary>Helpers of the usage analysis: where its files go, and how users are hashed.</summary>
    public static class Util
    {
        public static string AppID
        {
            get { return Application.ProductName; }
        }

        /// <summary>The folder of the usage files, ending with a separator.</summary>
        public static string DataFolder
        {
            get
            {
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Alvovio"), "UsageAnalysis")
                    + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>The address of the first network adapter that has one, or "".</summary>
        public static string MacAddress
        {
            get
            {
                foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                {
                    string address = adapter.GetPhysicalAddress().ToString();
                    if (address.Length > 0 && adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    {
                        return address;
                    }
                }
                return "";
            }
        }

        /// <summary>A SHA-1 of the text, as hex digits: the same text always gives the same id.</summary>
        public static string GetPrintableOneWayHash(string text)
        {
            using (SHA1 sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text));
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }

        public static void SerializeToXml(object value, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            XmlSerializer serializer = new XmlSerializer(value.GetType());
            using (StreamWriter writer = new StreamWriter(path, false, Encoding.UTF8))
            {
                serializer.Serialize(writer, value);
            }
        }
    }
}
