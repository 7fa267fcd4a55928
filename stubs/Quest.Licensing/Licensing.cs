// Stand-in for the vendor licence-key library (Quest.Licensing) the installer (028) checks and
// stores keys with. It refuses every key: each key is read as Invalid (Empty when blank), none is
// ever stored, and no stored key is found.
using System;
using System.Collections.Generic;

namespace Quest.Licensing
{
    /// <summary>Stored keys could not be read.</summary>
    public class LicenseException : Exception
    {
        public LicenseException(string message) : base(message) { }
    }

    public enum LicenseStatus
    {
        Empty,
        Invalid,
        Expired,
        Valid
    }

    public class License
    {
        public enum StorageLocation
        {
            Any,
            RegistryAllUsers,
            RegistryCurrentUser
        }
    }

    public class QuestKeyData
    {
        internal QuestKeyData(string productName, string productVersion, string licenseKey, int productId, LicenseStatus status)
        {
            ProductName = productName;
            ProductVersion = productVersion;
            LicenseKey = licenseKey;
            ProductId = productId;
            Status = status;
            KeyType = "";
        }

        public string ProductName { get; private set; }
        public string ProductVersion { get; private set; }
        public string LicenseKey { get; private set; }
        public int ProductId { get; private set; }
        public LicenseStatus Status { get; private set; }
        public string KeyType { get; private set; }
        public bool Trial { get; private set; }

        /// <summary>A refused key carries no options: every option reads 0 and false comes back.</summary>
        public bool GetOptionValue(int option, out int value)
        {
            value = 0;
            return false;
        }
    }

    public class QuestKeyFactory : IDisposable
    {
        public QuestKeyData CreateQuestKeyData(string productName, string productVersion, string key, string siteMessage, int productId)
        {
            return new QuestKeyData(productName, productVersion, key, productId,
                string.IsNullOrEmpty(key) ? LicenseStatus.Empty : LicenseStatus.Invalid);
        }

        public void SaveLicense(QuestKeyData keyData, License.StorageLocation location)
        {
            throw new InvalidOperationException("The licence key was refused.");
        }

        public List<QuestKeyData> RetrieveLicenses(int productId, License.StorageLocation location)
        {
            return new List<QuestKeyData>();
        }

        public void Dispose()
        {
        }
    }
}
