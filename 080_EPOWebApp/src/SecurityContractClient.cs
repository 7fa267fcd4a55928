/*
 * Wraps a single WCF channel to the service contract so that page methods can use it inside a
 * using block. The constructor builds a ChannelFactory from the endpoint configuration named
 * "EPOEndPoint" and creates one channel from it. Each method forwards its arguments unchanged to
 * the contract operation of the same name, except SetPropagate and GetEventsResponseWS, which call
 * ToggleNodePropagation and GetEvents. Dispose closes the factory, and the instance cannot be used
 * after that.
 */
using EPO.Interfaces.WCF;
using System;
using System.Linq;
using System.ServiceModel;
using System.Web;

namespace EPOWebApp
{
    public class SecurityContractClient : IDisposable
    {
        // Setup communication layer
        private ChannelFactory<ISecurityContract> factory;
        private ISecurityContract clientChannel = null;

        /// <summary>
        /// ChannelFactory throws when the named endpoint configuration cannot be found, so callers
        /// that create this client outside a try receive that exception.
        /// </summary>
        public SecurityContractClient()
        {
            factory = new ChannelFactory<ISecurityContract>("EPOEndPoint");
            clientChannel = factory.CreateChannel();
        }

        /// <summary>
        /// Exposes the raw channel for operations this class does not wrap; it is null after
        /// Dispose.
        /// </summary>
        public ISecurityContract ClientChannel
        {
            get { return clientChannel; }
        }

        public bool CanGetData(string sessionID)
        {
            return clientChannel.CanGetData(sessionID);
        }

        public WSTreeTransport[] GetTrees(string sessionID)
        {
            return clientChannel.GetTrees(sessionID);
        }

        public string VerifyUser(string user, string passwordHash)
        {
            return clientChannel.VerifyUser(user, passwordHash);
        }

        public void LogOut(string sessionID)
        {
            clientChannel.LogOut(sessionID);
        }

        public string GetLatestValue(string combinedNode)
        {
            return clientChannel.GetLatestValue(combinedNode);
        }

        public bool ShouldUpdate(int treeID, long revisionNumber)
        {
            return clientChannel.ShouldUpdate(treeID, revisionNumber);
        }

        public WSStatusTreeTransport UpdateNodes(long currentRevisionNumber, int treeId, int startRootNodeId, WSWVConfig config)
        {
            return clientChannel.UpdateNodes(currentRevisionNumber, treeId, startRootNodeId, config);
        }

        public WSGraphData GetDataFor(DateTime from, DateTime to, string combinedNode, string sessionId)
        {
            return clientChannel.GetDataFor(from, to, combinedNode, sessionId);
        }

        public bool SetPropagate(bool propagateValue, string combinedNode, string sessionId)
        {
            return clientChannel.ToggleNodePropagation(propagateValue, combinedNode, sessionId);
        }

        #region IDisposable Members

        /// <summary>
        /// The channel reference is cleared before the factory is closed, so any later call through
        /// this instance throws NullReferenceException. Errors from closing are swallowed, so
        /// leaving the page methods' using blocks never throws.
        /// </summary>
        public void Dispose()
        {
            try
            {
                clientChannel = null;
                if (factory != null)
                {
                    factory.Close();
                }
            }
            catch
            {
                /* Do nothing, any errors that may have occured are irrelevant at this point. Just want to ensure we don't throw any errors for garbage collection. */
            }
        }
        #endregion

        internal bool SetMaintenance(string from, string to, int[] nodes, string summary, string description, string sessionId)
        {
            return clientChannel.SetMaintenance(from, to, nodes, summary, description, sessionId);
        }

        internal WSEvent[] GetEventsResponseWS(DateTime from, DateTime to, string combinedNodeId, string sessionId)
        {
            return clientChannel.GetEvents(from, to, combinedNodeId, sessionId);
        }
    }
}
