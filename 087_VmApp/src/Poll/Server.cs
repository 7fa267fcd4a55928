using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Web.Services.Protocols;

namespace VmApp.Poll
{
    /// <summary>
    /// Holds one host's credentials, product details from SetAboutInfo, and datacenters keyed by
    /// ID.
    /// </summary>
    public class Server
    {
        public string ServerName { get { return _server; } }
        public string Username { get { return _username; } }
        public string Password { get { return _password; } }
        public string ApiType { get { return _apiType; } }
        public string ApiVersion { get { return _apiVersion; } }
        public string Name { get { return _name; } }
        public string OsType { get { return _osType; } }
        public string Version { get { return _version; } }
        public string ProductLineId { get { return _productLineId; } }

        public enum Status
        {
            NotStarted,         
            InProcess,         
            Finished            
        }

        public string Reason
        {
            get { return _reason; }
            set { _reason = value; }
        }

        public Server.Status PollingState
        {
            set { _state = value; }
            get { return _state; }
        }

        public bool IsEsx { get { return _isEsx; } }

        /// <summary>
        /// Each get returns a new copy, so adding to it never changes this server; AddDataCenter is
        /// the only way in.
        /// </summary>
        public List<vmDataCenter> Datacenters
        {
            get
            {
                // we make this protected, so that we control whether anyone adds (not just anyone)
                return new List<vmDataCenter>(_datacenters.Values);
            }
        }

        private Status _state;
        private bool _isEsx = false;
        private string _server = string.Empty;
        private string _username = string.Empty;
        private string _password = string.Empty;
        private string _reason = string.Empty;
        private Dictionary<string, vmDataCenter> _datacenters = new Dictionary<string, vmDataCenter>();
        // aboutinfo items
        private string _apiType = string.Empty;
        private string _apiVersion = string.Empty;
        private string _name = string.Empty;
        private string _osType = string.Empty;
        private string _version = string.Empty;
        private string _productLineId = string.Empty;
        
        public Server(string server)
        {
            _server = server;
            // Missing credentials leave an empty string instead of failing construction. Only
            // KeyNotFoundException is caught.
            try
            {
                _username = Settings.GetUsernameForServer(_server);
            }
            catch (KeyNotFoundException)
            {
                _username = string.Empty; // not found, so set to 'empty'
            }
            try
            {
                _password = Settings.GetPasswordForServer(_server);
            }
            catch (KeyNotFoundException)
            {
                _password = string.Empty; // not found, so set to 'empty'
            }
        }

        /// <summary>
        /// Store aboutInfo in the server object
        /// </summary>
        /// <param name="aboutInfo">AboutInfo to assign to the server</param> 
        public void SetAboutInfo(Vim25Api.AboutInfo aboutInfo)
        {
            // A null argument keeps the previously stored details, IsEsx included.
            if (aboutInfo == null)
            {
                return;
            }
            _apiType = aboutInfo.apiType;
            _apiVersion = aboutInfo.apiVersion;
            _name = aboutInfo.name;
            _osType = aboutInfo.osType;
            _version = aboutInfo.version;
            _productLineId = aboutInfo.productLineId;
            // check if server is ESX
            if (_productLineId.ToLowerInvariant().Contains("esx"))
            {
                _isEsx = true;
            }
            else
            {
                _isEsx = false;
            }
        }

        /// <summary>
        /// Returns true or false , describing whether new dataCenter was added successfuly
        /// </summary>
        /// <param name="dc">TreeView tree item representing Datacenter</param>
        public bool AddDataCenter(vmDataCenter dc)
        {
            if (dc == null)
                {
                return false;
            }

            // we want to modify the list, not add a duplicate entry, but we always want to have the latest we got
            this._datacenters[dc.ID] = dc;
            // This returns true both when a datacenter is added and when a datacenter with the
            // same ID replaces the stored one. It returns false only for null.
            return true;
        }

        /// <summary>
        /// Equality uses only server name, username and password, compared ordinally. Product
        /// details, datacenters, state and reason are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            Server serv = obj as Server;
            if (serv == null)
            {
                return false;
            }
            else if (this._server != serv._server)
            {
                return false;
            }
            else if (this._username != serv._username)
            {
                return false;
            }
            else if (this._password != serv._password)
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

    }
}
