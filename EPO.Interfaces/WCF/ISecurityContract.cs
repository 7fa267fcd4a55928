using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using EPO.Framework;

namespace EPO.Interfaces.WCF
{
    /// <summary>
    /// The EPO server's web service (endpoint "EPOEndPoint" of the web view): sign-in by session,
    /// the status trees, node values, maintenance and events. A node is named by its id as text
    /// (combinedNode).
    /// </summary>
    [ServiceContract]
    public interface ISecurityContract
    {
        /// <summary>
        /// "id" followed by the new session id, or the reason the sign-in failed.
        /// </summary>
        [OperationContract]
        string VerifyUser(string user, string passwordHash);

        [OperationContract]
        void LogOut(string sessionID);

        [OperationContract]
        bool CanGetData(string sessionID);

        [OperationContract]
        WSTreeTransport[] GetTrees(string sessionID);

        [OperationContract]
        string GetLatestValue(string combinedNode);

        /// <summary>
        /// True when the tree has changed since the given revision.
        /// </summary>
        [OperationContract]
        bool ShouldUpdate(int treeID, long revisionNumber);

        /// <summary>
        /// The node (0: the tree's root) with config.Depth levels of its children.
        /// </summary>
        [OperationContract]
        WSStatusTreeTransport UpdateNodes(long currentRevisionNumber, int treeId, int startRootNodeId, WSWVConfig config);

        [OperationContract]
        WSGraphData GetDataFor(DateTime from, DateTime to, string combinedNode, string sessionId);

        [OperationContract]
        bool ToggleNodePropagation(bool propagateValue, string combinedNode, string sessionId);

        [OperationContract]
        bool SetMaintenance(string from, string to, int[] nodes, string summary, string description, string sessionId);

        [OperationContract]
        WSEvent[] GetEvents(DateTime from, DateTime to, string combinedNodeId, string sessionId);
    }

    [DataContract]
    public class WSTreeTransport
    {
        [DataMember]
        public int Id;

        [DataMember]
        public string Name;
    }

    /// <summary>
    /// How much of a tree the web view asks for.
    /// </summary>
    [DataContract]
    public class WSWVConfig
    {
        [DataMember]
        public int BadStatusses;

        [DataMember]
        public int Depth;

        [DataMember]
        public int CombineDepth;
    }

    [DataContract]
    public class WSStatusTreeTransport
    {
        [DataMember]
        public long RevisionNumber;

        [DataMember]
        public WSStatusTreeNodesTransport Node;
    }

    [DataContract]
    public class WSStatusTreeNodesTransport
    {
        [DataMember]
        public int CalulatedLiveNodeId;

        [DataMember]
        public int CalulatedParentNodeId = -1;

        [DataMember]
        public int ParentId = -1;

        [DataMember]
        public int TreeId;

        [DataMember]
        public string Caption;

        [DataMember]
        public string nodePath;

        [DataMember]
        public string NodeSourceProbeType;

        [DataMember]
        public Status Status;

        [DataMember]
        public Status PropagatedStatus;

        [DataMember]
        public bool Propagate = true;

        [DataMember]
        public int Depth;

        [DataMember]
        public bool HasChildren;

        [DataMember]
        public bool IsCombinedNode;

        /// <summary>
        /// The children sent with the node; null when they were not asked for.
        /// </summary>
        [DataMember]
        public WSStatusTreeNodesTransport[] Children;

        [OnDeserializing]
        private void SetDefaults(StreamingContext context)
        {
            CalulatedParentNodeId = ParentId = -1;
            Propagate = true;
        }

        public bool ChildrenInResult()
        {
            return Children != null;
        }
    }

    /// <summary>
    /// A node's measured values over a time span.
    /// </summary>
    [DataContract]
    public class WSGraphData
    {
        [DataMember]
        public string combinedNode;

        [DataMember]
        public DateTime[] times = new DateTime[0];

        [DataMember]
        public double[] values = new double[0];
    }

    [DataContract]
    public class WSEvent
    {
        [DataMember]
        public DateTime When;

        [DataMember]
        public string combinedNode;

        [DataMember]
        public string Text;
    }
}
