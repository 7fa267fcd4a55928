/*
 * Holds the settings supplied at start-up: product identity and version, license model and type,
 * whether internet access is restricted, and the default policy path. It also holds the reactive
 * product opt-in and identifiers, the session id, the user files path and proxy settings.
 */
using CertifiedVersionEngine.DataModel.Enums;
using System;

namespace CertifiedVersionEngine.Models
{
    public class InitializeData
    {
        public string ProductId { get; set; }
        public string ProductVersion { get; set; }
        public LicenseModel LicenseModel { get; set; }
        public LicenseType LicenseType { get; set; }
        public bool InternetAccessRestricted { get; set; }
        public string DefaultPolicyPath { get; set; }
        public bool ReactiveOptIn { get; set; }
        public Guid ReactiveProductId { get; set; }
        public Guid ReactiveSubProductId { get; set; }
        public string ReactiveProductVersion { get; set; }
        public string SessionId { get; set; }
        public string UserFilesPath { get; set; }
        public ProxyConfig ProxyConfig { get; set; }

        public Version GetReactiveProductVersion() => new();
    }
}
