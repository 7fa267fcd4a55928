/*
 * Single shared instance, built once by a static initializer, that hands out one ProductComponents
 * and one Security through Current. Every page that reaches them through Current therefore works
 * on the same two instances.
 */
using Microsoft.Win32;
using System.DirectoryServices;
using System.Management;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    public class ConfigurationDiscovery
    {
        private readonly ProductComponents product;
        private readonly Security security;
        private static readonly ConfigurationDiscovery current = new ConfigurationDiscovery();

        public ProductComponents Product
        {
            get { return this.product; }
        }

        public Security Security
        {
            get { return this.security; }
        }

        public static ConfigurationDiscovery Current
        {
            get { return current; }
        }

        private ConfigurationDiscovery()
        {
            this.product = new ProductComponents();
            this.security = new Security();
        }
    }
}
