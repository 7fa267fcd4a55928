/*
 * Builds an authenticated web proxy from configuration and stored credentials, or returns null
 * when either cannot be used. GetProxy first runs ValidateConfig, which requires exactly one form
 * of configuration and the http scheme. It then looks up credentials keyed by the Url, or by the
 * Host when no Url is set, and attaches them as a NetworkCredential. Validation and lookup
 * failures are logged at debug level and produce null rather than an exception.
 */
using CertifiedVersionEngine.Credentials;
using CertifiedVersionEngine.Models;
using Serilog;
using System;
using System.Net;

namespace CertifiedVersionEngine.APIClient
{
    public class ProxySettingsManager : IProxySettingsManager
    {
        private readonly ProxyConfig _proxyConfig;
        private readonly ICredentialsHandler _credentialsHandler;
        public ProxySettingsManager(ProxyConfig proxyConfig, ICredentialsHandler credentialsHandler)
        {
            _proxyConfig = proxyConfig;
            _credentialsHandler = credentialsHandler;
        }

        public IWebProxy GetProxy()
        {
            if (!ValidateConfig())
            {
                return null;
            }

            // The lookup key is the raw Url string or the bare Host, never host plus port; with
            // only Host "proxy" and Port 8080 set, the key is "proxy".
            var proxyUrl = string.IsNullOrEmpty(_proxyConfig.Url) ? _proxyConfig.Host : _proxyConfig.Url;
            var credentials = _credentialsHandler.GetCredentials(proxyUrl);

            // Missing credentials disable the proxy entirely; it is not used unauthenticated.
            if (credentials == null)
            {
                Log.Debug($"Unable to get credentials '{_proxyConfig.Url}' for proxy authentication");
                return null;
            }

            WebProxy webProxy = null;
            if (!string.IsNullOrEmpty(_proxyConfig.Url))
            {
                webProxy = new WebProxy(_proxyConfig.Url);
            }
            else
            {
                // ValidateConfig has already checked the port range, so this builder does not
                // reach the out-of-range port case.
                UriBuilder proxyUriBuilder = new UriBuilder(_proxyConfig.Protocol, _proxyConfig.Host, _proxyConfig.Port);
                webProxy = new WebProxy(proxyUriBuilder.Uri);
            }

            Log.Debug($"Using credentials '{credentials.TargetName}' for proxy authentication.");
            // The stored credential blob is used as the password.
            webProxy.Credentials = new NetworkCredential(credentials.UserName, credentials.CredentialBlob);
            return webProxy;
        }

        /// <summary>
        /// Accepts either a Url alone, or Protocol, Host and a nonzero Port together, and in both
        /// cases the scheme must be http.
        /// </summary>
        private bool ValidateConfig()
        {
            Log.Debug("Validating proxy configuration.");
            if (_proxyConfig == null)
            {
                Log.Debug("Proxy configuration is null.");
                return false;
            }

            if (!string.IsNullOrEmpty(_proxyConfig.Url))
            {
                // Mixing the two forms is rejected, so a valid Url plus Port 8080 still fails.
                if (!string.IsNullOrEmpty(_proxyConfig.Host) ||
                    !string.IsNullOrEmpty(_proxyConfig.Protocol) ||
                    _proxyConfig.Port != 0)
                {
                    LogProxyConfig();
                    Log.Debug("Invalid proxy configuration. Either 'Url', or combination of 'Protocol', 'Host' and 'Port' need to be specified.");
                    return false;
                }

                if (!TryBuildUri(_proxyConfig.Url))
                {
                    return false;
                }
            }
            else
            {
                // Port 0 counts as unset, so Protocol "http" with a Host and Port 0 fails here.
                if(string.IsNullOrEmpty(_proxyConfig.Host) ||
                    string.IsNullOrEmpty(_proxyConfig.Protocol) ||
                    _proxyConfig.Port == 0)
                {
                    LogProxyConfig();
                    Log.Debug("Invalid proxy configuration. Either 'Url', or combination of 'Protocol', 'Host' and 'Port' need to be specified.");
                    return false;
                }

                if (!TryBuildUri(_proxyConfig.Protocol, _proxyConfig.Host, _proxyConfig.Port))
                {
                    return false;
                }
            }

            Log.Debug("Proxy configuration is valid.");
            return true;
        }

        private void LogProxyConfig()
        {
            Log.Debug("Loaded proxy configuration");
            Log.Debug($"Url: '{_proxyConfig.Url}'");
            Log.Debug("Protocol: '{0}', Host: '{1}', Port: {2}", _proxyConfig.Protocol, _proxyConfig.Host, _proxyConfig.Port);
        }

        private bool TryBuildUri(string uri)
        {
            try
            {
                var uriCandidate = new Uri(uri);
                if (uriCandidate.Scheme != "http")
                {
                    Log.Debug("Only the 'http' scheme is allowed for proxies.");
                    return false;
                }
            }
            catch (FormatException ex)
            {
                LogProxyConfig();
                Log.Debug(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The UriBuilder is built only to check that the port lies in -1..65535 and is then
        /// discarded; for example, Port 70000 throws ArgumentOutOfRangeException.
        /// </summary>
        private bool TryBuildUri(string scheme, string host, int port)
        {
            try
            {
                var proxyUriBuilder = new UriBuilder(scheme, host, port);
            }
            catch (ArgumentOutOfRangeException)
            {
                LogProxyConfig();
                Log.Debug($"Invalid port number: {_proxyConfig.Port}");
                return false;
            }
            // This is an ordinal, case-sensitive comparison on the raw Protocol, so "HTTP" fails
            // here even though the Url form accepts it.
            if (_proxyConfig.Protocol != "http")
            {
                Log.Debug("Only the 'http' scheme is allowed for proxies.");
                return false;
            }
            return true;
        }
    }
}
