/*
 * Forwards report and node queries from the dashboard client to the database service, setting up
 * the serializer for each operation before the call goes out. Every method takes the same three
 * steps. It looks up its operation in the endpoint's contract description by name, finds or adds
 * that operation's DataContractSerializerOperationBehavior and sets MaxItemsInObjectGraph to
 * int.MaxValue. It then calls the operation of the same name on Channel and returns the reply
 * unchanged. The nested client is private to DBService, so only DBService code reaches these
 * methods. The one piece of shared state is the contract description, and a serializer setting
 * written there only counts if it is in place before the channel factory opens.
 */
using System.ServiceModel;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.ServiceModel.Description;

namespace ObmeLix.CommunicationFoundation.Client
{
    /// <summary>
    /// This class is a client for dashboard only.
    /// An object of this class accesses the database service
    /// </summary>
    public partial class DBService 
    {
        private partial class DBServiceInternal : ClientBase<IDBService>
        {
            #region IDBService Members

            /// <summary>
            /// Passes all six arguments through in declared order. Nothing here checks them, so
            /// null strings, filters or arrays reach the service as given, and the reply array is
            /// returned exactly as deserialized.
            /// </summary>
            public RTORPONodeDetail[] GetRTORPONodesDetail(string backupHostName, BackupMethod backupMethod, int days, MediaType mtype, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                // Looks up this operation in the endpoint's contract description by name. The
                // string has to equal the operation's name in that description. Find returns null
                // when nothing matches, and the next line would then throw a
                // NullReferenceException on operationDescription.Behaviors.
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("GetRTORPONodesDetail");
                // The description's Behaviors collection is keyed by type, so Find<T> returns the
                // single DataContractSerializerOperationBehavior attached to this operation, or
                // null if there is none. For data-contract operations WCF normally attaches one
                // when it builds the description.
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                // Checking before adding matters: the keyed collection holds one instance per
                // type, and adding a second DataContractSerializerOperationBehavior throws
                // ArgumentException. On a repeat call the existing behavior is found and reused,
                // so nothing accumulates.
                if (dataContractSerializerOperationBehavior == null)
                {
                    // Creates a behavior tied to this operation's description, used only when none
                    // was found above.
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    // The behavior goes onto the description, not the channel, because the client
                    // runtime is built from the description when the channel factory opens.
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                // Lifts the cap on how many objects the serializer may read or write in one
                // message for this operation. Each array element and each nested object counts, so
                // a reply of 20,000 items with four object-valued members each already reaches
                // about 100,000 objects. Past the cap, deserialization throws instead of returning
                // data. The same value is written on every call, so repeating it changes nothing.
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                // Reading Channel creates the proxy and, on first use, opens the channel factory,
                // which fixes the serializer settings taken from the description. That is why the
                // limit is set on the lines above and not after this one. The call is synchronous,
                // and service faults or communication failures surface as exceptions thrown from
                // here.
                return Channel.GetRTORPONodesDetail(backupHostName, backupMethod, days, mtype, nodeFilter, parameters);
            }

            /// <summary>
            /// Declared internal rather than public, but the enclosing class is private, so in both
            /// cases only DBService code can call it. Four arguments go to the service unchanged.
            /// </summary>
            internal RPONode[] QueryRPONodesDaily(string bkpServerName, int days, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("QueryRPONodesDaily");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                // No caching happens here, so every call is a fresh round trip to the service, and
                // the RPONode array comes back as the service sent it.
                return Channel.QueryRPONodesDaily(bkpServerName, days, nodeFilter, parameters);
            }

            /// <summary>
            /// The day count, media type and backup method come in a different order than in
            /// GetRTORPONodesDetail: days comes first here, while that method puts the backup
            /// method before days. Since days and dayIndex are both int, swapping them compiles
            /// without complaint, so callers have to keep positional order.
            /// </summary>
            internal RPONodeDetail[] QueryRPONodesDetail(string bkpServerName, int days, MediaType mType, BackupMethod bkpMethod, int dayIndex, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("QueryRPONodesDetail");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                // dayIndex is forwarded as given. No check against days or against negative values
                // happens on this side.
                return Channel.QueryRPONodesDetail(bkpServerName, days, mType, bkpMethod, dayIndex, nodeFilter, parameters);
            }

            /// <summary>
            /// Query recovery point
            /// </summary>
            /// <param name="recPointsNum">Recovery point number</param>
            /// <param name="days">The days range</param>
            /// <param name="order">Indicate whether the data is to be sorted</param>
            /// <param name="nodeFilter">Node filter to specify particular node</param>
            /// <param name="parameters">All expanded parameters for a specified node</param>
            /// <returns>The RecoveryPointNode object array</returns>
            internal RecoveryPointNode[] QueryRecoveryPoints(int recPointsNum, int days, Relation order, NodeFilter nodeFilter,
                                                     BranchParameter[] parameters)
            {
                // recPointsNum and days are both int and sit next to each other, so a swapped pair
                // is not caught by the compiler. The Relation value is sent as is, and no sorting
                // is done here.
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("QueryRecoveryPoints");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                // The reply array is handed back directly, and no ordering is applied on this side
                // whatever Relation was passed.
                return Channel.QueryRecoveryPoints(recPointsNum, days, order, nodeFilter, parameters);
            }

            /// <summary>
            /// Query recovery point detail
            /// </summary>
            /// <param name="nodeName">The name of a specified node</param>
            /// <param name="days">The days range</param>
            /// <param name="branchId">The backup id of session(RPS store id)</param>
            /// <returns>The RecoveryPointDetail object array</returns>
            internal RecoveryPointDetail[] QueryRecoveryPointDetails(string nodeName, int days, long branchId)
            {
                // Unlike most methods here, this operation takes no NodeFilter or BranchParameter
                // array. The request is narrowed only by nodeName, the day range and the long
                // branchId, all forwarded unchanged.
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("QueryRecoveryPointDetails");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.QueryRecoveryPointDetails(nodeName, days, branchId);
            }

            /// <summary>
            /// Query node who has at least one day backup failed
            /// </summary>
            /// <param name="dayCount">The days range</param>
            /// <param name="nodeFilter">Node filter to specify particular node</param>
            /// <param name="parameters">All expanded parameters for a specified node</param>
            /// <returns>The NodeWhoseLastBackupFailed object array</returns>
            public NodeWhoseLastBackupFailed[] QueryNodesWhoseLastBackupFailed(int dayCount, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                // dayCount is sent as the first argument, with no check for zero or negative
                // values.
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("QueryNodesWhoseLastBackupFailed");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.QueryNodesWhoseLastBackupFailed(dayCount, nodeFilter, parameters);
            }

            /// <summary>
            /// Get all nodes with branch information
            /// </summary>
            /// <param name="nodeFilter">Node filter to specify particular node</param>
            /// <returns>Node information array</returns>
            public NodeInfo[] GetAllNodes(NodeFilter nodeFilter)
            {
                // Only the filter is sent. The serializer writes a null array as null, so a null
                // reply from the service arrives here as null rather than empty, and callers that
                // index into the result should test for both.
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("GetAllNodes");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.GetAllNodes(nodeFilter);
            }

            /// <summary>
            /// Query node operation system information
            /// </summary>
            /// <param name="osName">Name of opreation system</param>
            /// <param name="servicePackVersion">SP version</param>
            /// <param name="nodeFilter">Node filter to specify particular node</param>
            /// <param name="parameters">All expanded parameters for a specified node</param>
            /// <returns>The OSR_NodeOSInfo object array</returns>
            public OSR_NodeOSInfo[] OSR_QueryNodeOSInfo(string osName, string servicePackVersion, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                // osName and servicePackVersion are adjacent strings, so swapping them compiles
                // and sends a different query. Both go out unchanged, including null or empty
                // values.
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("OSR_QueryNodeOSInfo");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.OSR_QueryNodeOSInfo(osName, servicePackVersion, nodeFilter, parameters);
            }

            /// <summary>
            /// This method and the two after it share the signature (days, nodeFilter, parameters)
            /// and differ only in operation name and reply type. When one is copied to make
            /// another, the name string passed to Find and the Channel method must be changed
            /// together.
            /// </summary>
            public DR_NodeDRStatus[] DR_GetNodeStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("DR_GetNodeStatus");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.DR_GetNodeStatus(days, nodeFilter, parameters);
            }
            /// <summary>
            /// A wrong name string in Find still compiles because it is only resolved at run time.
            /// If it names an existing operation, the limit is raised on that operation instead of
            /// this one.
            /// </summary>
            public DR_NodesWithoutDRStatus[] DR_GetNodesWithoutDRStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("DR_GetNodesWithoutDRStatus");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.DR_GetNodesWithoutDRStatus(days, nodeFilter, parameters);
            }
            /// <summary>
            /// Raising the limit on one operation leaves all the others untouched. That is why each
            /// method repeats the setup for its own operation rather than relying on one done
            /// elsewhere.
            /// </summary>
            public DR_NodesWithDRStatus[] DR_GetNodesWithDRStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("DR_GetNodesWithDRStatus");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.DR_GetNodesWithDRStatus(days, nodeFilter, parameters);
            }
            /// <summary>
            /// Starts three tape calls with the same (days, nodeFilter, parameters) shape. The int
            /// is the only scalar sent and is passed as is, with no check for zero or negative
            /// values.
            /// </summary>
            public ENCR_TapeEncryptionStatus[] ENCR_GetTapesByEncryptionStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("ENCR_GetTapesByEncryptionStatus");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.ENCR_GetTapesByEncryptionStatus(days, nodeFilter, parameters);
            }
            /// <summary>
            /// Sends the same three arguments to a separate contract operation. Which report comes
            /// back is chosen by which method is called, not by any flag.
            /// </summary>
            public ENCR_TapeWithEncryptedSessionsStatus[] ENCR_GetTapeStatusWithEncryptedSessions(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("ENCR_GetTapeStatusWithEncryptedSessions");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.ENCR_GetTapeStatusWithEncryptedSessions(days, nodeFilter, parameters);
            }
            /// <summary>
            /// Third of the tape calls. Only the operation name and the element type of the reply
            /// differ from the two above.
            /// </summary>
            public ENCR_TapeWithoutEncryptedSessionsStatus[] ENCR_GetTapeStatusWithoutEncryptedSessions(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("ENCR_GetTapeStatusWithoutEncryptedSessions");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.ENCR_GetTapeStatusWithoutEncryptedSessions(days, nodeFilter, parameters);
            }

            /// <summary>
            /// memSize is forwarded without any range check, and this side gives it no unit or
            /// meaning of its own.
            /// </summary>
            public MemR_MemoryReportData[] MemR_QueryMemory(int memSize, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("MemR_QueryMemory");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.MemR_QueryMemory(memSize, nodeFilter, parameters);
            }

            /// <summary>
            /// Same parameter shape as the tape calls above, but aimed at a different contract
            /// operation with its own element type.
            /// </summary>
            public NER_NodeEncryptionStatus[] NER_GetNodeEncryptionStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("NER_GetNodeEncryptionStatus");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.NER_GetNodeEncryptionStatus(days, nodeFilter, parameters);
            }
            /// <summary>
            /// Forwards the three arguments unchanged. The graph limit set above applies only to
            /// this operation's messages.
            /// </summary>
            public NER_NodeWithEncryptedSessionsStatus[] NER_GetNodeStatusWithEncryptedSessions(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("NER_GetNodeStatusWithEncryptedSessions");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.NER_GetNodeStatusWithEncryptedSessions(days, nodeFilter, parameters);
            }
            /// <summary>
            /// Last of the three calls in this group. Like its neighbours, it returns the
            /// deserialized array as is.
            /// </summary>
            public NER_NodeWithoutEncryptedSessionsStatus[] NER_GetNodeStatusWithoutEncryptedSessions(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("NER_GetNodeStatusWithoutEncryptedSessions");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.NER_GetNodeStatusWithoutEncryptedSessions(days, nodeFilter, parameters);
            }
            /// <summary>
            /// Takes no numeric argument, so only the filter and the branch parameters are sent
            /// along with this request.
            /// </summary>
            public SnapShortR_SnapShortData[] SnapShortR_QuerySnapShortData(NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("SnapShortR_QuerySnapShortData");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.SnapShortR_QuerySnapShortData(nodeFilter, parameters);
            }
            /// <summary>
            /// The two percentages go out as given. Nothing here checks that the first is at most
            /// the second or that both lie within 0 to 100, so a pair such as (80, 20) reaches the
            /// service unchanged.
            /// </summary>
            public VolumeR_VolumeReportData[] VolumeR_QueryVolumes(int freeSpacePercentFrom, int freeSpacePercentTo, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("VolumeR_QueryVolumes");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.VolumeR_QueryVolumes(freeSpacePercentFrom, freeSpacePercentTo, nodeFilter, parameters);
            }
            /// <summary>
            /// Sends just the filter and the branch parameters, with no scalar arguments.
            /// </summary>
            public DiskR_DiskReportData[] DiskR_QueryDisks(NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("DiskR_QueryDisks");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.DiskR_QueryDisks(nodeFilter, parameters);
            }

            /// <summary>
            /// Unlike the other CPU summary calls, this one sends only the NodeFilter and no
            /// BranchParameter array, so branch parameters a caller holds cannot narrow this
            /// summary through this method.
            /// </summary>
            public CPUReport_SummaryByOS[] CPUReport_GetSummaryByOS(NodeFilter nodeFilter)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("CPUReport_GetSummaryByOS");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.CPUReport_GetSummaryByOS(nodeFilter);
            }
            /// <summary>
            /// Each CPUReport_GetSummaryBy method has a CPUReport_GetDetailsBy method below it that
            /// also takes one or two selecting values: osName and servicePack, numberOfCPUs,
            /// manufacturer, or dataWidth.
            /// </summary>
            public CPUReport_SummaryByNumOfCPUs[] CPUReport_GetSummaryByNumOfCPUs(NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("CPUReport_GetSummaryByNumOfCPUs");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.CPUReport_GetSummaryByNumOfCPUs(nodeFilter, parameters);
            }
            /// <summary>
            /// Sends the filter and the branch parameters, with no selecting value, to the
            /// manufacturer summary operation.
            /// </summary>
            public CPUReport_SummaryByManufacturer[] CPUReport_GetSummaryByManufacturer(NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("CPUReport_GetSummaryByManufacturer");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.CPUReport_GetSummaryByManufacturer(nodeFilter, parameters);
            }
            /// <summary>
            /// Same shape as the two summaries above. Only the operation name and reply type
            /// change.
            /// </summary>
            public CPUReport_SummaryByArchitecture[] CPUReport_GetSummaryByArchitecture(NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("CPUReport_GetSummaryByArchitecture");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.CPUReport_GetSummaryByArchitecture(nodeFilter, parameters);
            }
            /// <summary>
            /// Returns CPUReport_Details[], the same element type as the four narrower detail calls
            /// below, so code that handles one of their results can handle all of them.
            /// </summary>
            public CPUReport_Details[] CPUReport_GetDetails(NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("CPUReport_GetDetails");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.CPUReport_GetDetails(nodeFilter, parameters);
            }
            /// <summary>
            /// Like its summary counterpart, it sends no BranchParameter array. osName and
            /// servicePack are adjacent strings whose order callers must keep.
            /// </summary>
            public CPUReport_Details[] CPUReport_GetDetailsByOS(string osName, string servicePack, NodeFilter nodeFilter)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("CPUReport_GetDetailsByOS");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.CPUReport_GetDetailsByOS(osName, servicePack, nodeFilter);
            }
            /// <summary>
            /// numberOfCPUs is forwarded as is, so zero or negative counts reach the service
            /// unchanged.
            /// </summary>
            public CPUReport_Details[] CPUReport_GetDetailsByNumOfCPUs(int numberOfCPUs, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("CPUReport_GetDetailsByNumOfCPUs");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.CPUReport_GetDetailsByNumOfCPUs(numberOfCPUs, nodeFilter, parameters);
            }
            /// <summary>
            /// manufacturer is sent unchanged, including null or empty values. No trimming or case
            /// change happens here.
            /// </summary>
            public CPUReport_Details[] CPUReport_GetDetailsByManufacturer(string manufacturer, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("CPUReport_GetDetailsByManufacturer");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.CPUReport_GetDetailsByManufacturer(manufacturer, nodeFilter, parameters);
            }
            /// <summary>
            /// dataWidth is passed as an int with no check against any set of allowed widths.
            /// </summary>
            public CPUReport_Details[] CPUReport_GetDetailsByArchitecture(int dataWidth, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("CPUReport_GetDetailsByArchitecture");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.CPUReport_GetDetailsByArchitecture(dataWidth, nodeFilter, parameters);
            }
            /// <summary>
            /// Takes no arguments and returns the service's bool as is. The same serializer setup
            /// runs first, even though a single bool reply holds only one value.
            /// </summary>
            public bool DR_IsDROptionInstalled()
            {
                System.ServiceModel.Description.OperationDescription operationDescription = this.Endpoint.Contract.Operations.Find("DR_IsDROptionInstalled");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractSerializerOperationBehavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractSerializerOperationBehavior == null)
                {
                    dataContractSerializerOperationBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(dataContractSerializerOperationBehavior);
                }
                dataContractSerializerOperationBehavior.MaxItemsInObjectGraph = int.MaxValue;
                return Channel.DR_IsDROptionInstalled();
            }
            #endregion
        }
    }
}
