/*
 * Wraps a WCF IDBService contract on the client side. The nested ClientBase proxy runs the report
 * and status queries. Every proxy method except GetDashboardVersion first finds or adds the
 * operation's DataContractSerializerOperationBehavior and raises its MaxItemsInObjectGraph to
 * Int32.MaxValue, and only then touches Channel. Each outer DBService member builds a new
 * DBServiceInternal from the shared _binding and _remoteAddress fields, forwards its arguments,
 * and hands the proxy to CloseOrAbort in a finally block whether the call returned or threw. The
 * topology and event-log members also pass any exception, with the proxy, to IsUserWantToContinue
 * and then rethrow it. They also swallow anything thrown while the channel is being released.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Client
{
    public partial class DBService
    {
        #region Class - DBServiceInternal

        private partial class DBServiceInternal : ClientBase<IDBService>
        {
            /// <summary>
            /// Passes the binding and address straight to ClientBase. No channel is opened here;
            /// that happens lazily on the first use of Channel, so building a proxy sends nothing
            /// over the network.
            /// </summary>
            public DBServiceInternal(Binding binding, EndpointAddress remoteAddress)
                : base(binding, remoteAddress)
            {
            }

            /// <summary>
            /// Raises the serializer's object-graph limit for this one operation, then makes the
            /// remote call. Every method below repeats the same find-or-add-then-raise sequence,
            /// each keyed on its own operation name.
            /// </summary>
            public VersionInfo GetServerVersion()
            {
                // The lookup is by contract operation name, so the string must match the name in
                // the contract description exactly. With no match, Find returns null and the next
                // line throws NullReferenceException.
                System.ServiceModel.Description.OperationDescription contractOperation = Endpoint.Contract.Operations.Find("GetServerVersion");
                // Find<T> returns null when no behavior of that type is attached to the operation,
                // which is the case the branch below covers.
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior = contractOperation.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                // A new behavior is created only when none exists. Reusing an existing one keeps
                // its other settings. It also avoids adding a second behavior of the same type,
                // which the type-keyed Behaviors collection rejects with an exception.
                if (dataContractBehavior == null)
                {
                    // The constructor ties the new behavior to this operation description, so it
                    // serializes with the message shapes of this operation.
                    dataContractBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(contractOperation);
                    contractOperation.Behaviors.Add(dataContractBehavior);
                }
                // DataContractSerializer counts every object in a message against this limit. For
                // example, a report of 20,000 rows, each holding three nested objects, is 80,000
                // items. That is above the 65,536 default, so deserialization would fail without
                // this. Int32.MaxValue removes the practical cap.
                dataContractBehavior.MaxItemsInObjectGraph = System.Int32.MaxValue;

                // Channel is touched only after the description is adjusted. The client runtime
                // reads these serializer settings when the channel factory opens on the first
                // Channel access, so a limit set after that would not reach this proxy.
                return Channel.GetServerVersion();
            }

            /// <summary>
            /// Goes straight to the channel without touching the operation's serializer behavior,
            /// so this reply is held to whatever MaxItemsInObjectGraph the operation already has.
            /// </summary>
            public DashboardVersion GetDashboardVersion()
            {
                return Channel.GetDashboardVersion();
            }

            /// <summary>
            /// days, backupType, nodeFilter and parameters go to the service unchanged. Nothing is
            /// checked or transformed on this side; the client only widens the deserialization
            /// limit for the returned report.
            /// </summary>
            public BackupStatusReport QueryBackupStatusReport(int days, BackupType backupType, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription contractOperation = Endpoint.Contract.Operations.Find("QueryBackupStatusReport");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior = contractOperation.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractBehavior == null)
                {
                    dataContractBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(contractOperation);
                    contractOperation.Behaviors.Add(dataContractBehavior);
                }
                dataContractBehavior.MaxItemsInObjectGraph = System.Int32.MaxValue;

                return Channel.QueryBackupStatusReport(days, backupType, nodeFilter, parameters);
            }

            /// <summary>
            /// status and dayIndex are forwarded exactly as given. No range check is made here, so
            /// an out-of-range dayIndex reaches the service as is.
            /// </summary>
            public BackupStatusNodeInfo[] QueryNodeListForBackupStatusOfNodesDetail(int days, BackupType backupType, JSStatusExtention status,
                int dayIndex, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription contractOperation = Endpoint.Contract.Operations.Find("QueryNodeListForBackupStatusOfNodesDetail");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior = contractOperation.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractBehavior == null)
                {
                    dataContractBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(contractOperation);
                    contractOperation.Behaviors.Add(dataContractBehavior);
                }
                dataContractBehavior.MaxItemsInObjectGraph = System.Int32.MaxValue;

                return Channel.QueryNodeListForBackupStatusOfNodesDetail(days, backupType, status, dayIndex, nodeFilter, parameters);
            }

            /// <summary>
            /// A paged log query. pagination goes out with the request, and total comes back as an
            /// out parameter filled from the reply next to the returned array.
            /// </summary>
            public BackupStatusOfNodesLogRecord[] QueryBackupStatusOfNodesLogRecord(int days, BackupType backupType, string agentHost,
                int dayIndex, LogType types, Pagination pagination, out int total, bool isForLastJobOnly, long branchId)
            {
                System.ServiceModel.Description.OperationDescription contractOperation = Endpoint.Contract.Operations.Find("QueryBackupStatusOfNodesLogRecord");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior = contractOperation.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractBehavior == null)
                {
                    dataContractBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(contractOperation);
                    contractOperation.Behaviors.Add(dataContractBehavior);
                }
                dataContractBehavior.MaxItemsInObjectGraph = System.Int32.MaxValue;

                // out total is handed to the channel call, so the value the caller sees is the one
                // the reply carries. If the call throws, the caller gets no usable total.
                return Channel.QueryBackupStatusOfNodesLogRecord(days, backupType, agentHost, dayIndex, types, pagination, out total, isForLastJobOnly, branchId);
            }

            /// <summary>
            /// One reply yields two collections: the detail array as the return value and nodes
            /// through the out parameter. Both are deserialized under the raised limit.
            /// </summary>
            public BackupStatusDetail[] QueryBackupStatusDetail(int days, BackupType backupType, out NodeBackedupStatus[] nodes, NodeFilter nodeFilter,
                BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription contractOperation = Endpoint.Contract.Operations.Find("QueryBackupStatusDetail");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior = contractOperation.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractBehavior == null)
                {
                    dataContractBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(contractOperation);
                    contractOperation.Behaviors.Add(dataContractBehavior);
                }
                dataContractBehavior.MaxItemsInObjectGraph = System.Int32.MaxValue;

                return Channel.QueryBackupStatusDetail(days, backupType, out nodes, nodeFilter, parameters);
            }

            /// <summary>
            /// Takes only a node filter. Unlike its neighbours, it sends no day count and no branch
            /// parameters.
            /// </summary>
            public LastFullBackupReport QueryLastFullBackupReport(NodeFilter nodeFilter)
            {
                System.ServiceModel.Description.OperationDescription contractOperation = Endpoint.Contract.Operations.Find("QueryLastFullBackupReport");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior = contractOperation.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractBehavior == null)
                {
                    dataContractBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(contractOperation);
                    contractOperation.Behaviors.Add(dataContractBehavior);
                }
                dataContractBehavior.MaxItemsInObjectGraph = System.Int32.MaxValue;

                return Channel.QueryLastFullBackupReport(nodeFilter);
            }

            /// <summary>
            /// top and days are sent unchecked, so zero or negative values reach the service as
            /// they are.
            /// </summary>
            public NodeFailsReport[] QueryTopBackupFailedNodes(int top, int days, NodeFilter nodeFilter,
                BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription contractOperation = Endpoint.Contract.Operations.Find("QueryTopBackupFailedNodes");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior = contractOperation.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractBehavior == null)
                {
                    dataContractBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(contractOperation);
                    contractOperation.Behaviors.Add(dataContractBehavior);
                }
                dataContractBehavior.MaxItemsInObjectGraph = System.Int32.MaxValue;

                return Channel.QueryTopBackupFailedNodes(top, days, nodeFilter, parameters);
            }

            /// <summary>
            /// isFastest is forwarded as is, together with the top and days counts. Its meaning is
            /// left entirely to the service.
            /// </summary>
            public NodePerformanceReport[] QueryTopPerformanceNodes(int top, int days, bool isFastest,
                 NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription contractOperation = Endpoint.Contract.Operations.Find("QueryTopPerformanceNodes");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior = contractOperation.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractBehavior == null)
                {
                    dataContractBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(contractOperation);
                    contractOperation.Behaviors.Add(dataContractBehavior);
                }
                dataContractBehavior.MaxItemsInObjectGraph = System.Int32.MaxValue;

                return Channel.QueryTopPerformanceNodes(top, days, isFastest, nodeFilter, parameters);
            }

            /// <summary>
            /// method selects a BackupMethod value and passes through unchanged, as do the filter
            /// and the branch parameters.
            /// </summary>
            public WorkloadReport[] QueryWorkloadReport(int days, BackupMethod method,
                NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription contractOperation = Endpoint.Contract.Operations.Find("QueryWorkloadReport");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior = contractOperation.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractBehavior == null)
                {
                    dataContractBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(contractOperation);
                    contractOperation.Behaviors.Add(dataContractBehavior);
                }
                dataContractBehavior.MaxItemsInObjectGraph = System.Int32.MaxValue;

                return Channel.QueryWorkloadReport(days, method, nodeFilter, parameters);
            }

            /// <summary>
            /// domainName is forwarded without a null check. The reply is a plain string array,
            /// which still counts against the object-graph limit raised below.
            /// </summary>
            public string[] GetCurrentDomainServers(string domainName, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription contractOperation = Endpoint.Contract.Operations.Find("GetCurrentDomainServers");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior = contractOperation.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractBehavior == null)
                {
                    dataContractBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(contractOperation);
                    contractOperation.Behaviors.Add(dataContractBehavior);
                }
                dataContractBehavior.MaxItemsInObjectGraph = System.Int32.MaxValue;

                return Channel.GetCurrentDomainServers(domainName, parameters);
            }

            /// <summary>
            /// jobNamePattern is sent as raw text. No pattern is matched on the client, so any
            /// syntax it uses is defined by the service.
            /// </summary>
            public BackupJobStatusReport[] GetBackupJobStatusReport(int days, string serverName, BackupType backupType, string jobNamePattern,
                NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription contractOperation = Endpoint.Contract.Operations.Find("GetBackupJobStatusReport");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior = contractOperation.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractBehavior == null)
                {
                    dataContractBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(contractOperation);
                    contractOperation.Behaviors.Add(dataContractBehavior);
                }
                dataContractBehavior.MaxItemsInObjectGraph = System.Int32.MaxValue;

                return Channel.GetBackupJobStatusReport(days, serverName, backupType, jobNamePattern, nodeFilter, parameters);
            }

            /// <summary>
            /// Takes a JSStatus, where QueryNodeListForBackupStatusOfNodesDetail takes a
            /// JSStatusExtention. The two are separate types, and neither can be passed where the
            /// other is expected.
            /// </summary>
            public BackupJobStatusJobInfo[] GetBackupJobStatusReportJobInfoList(int days, string serverName, BackupType backupType,
                JSStatus status, int dayIndex, string jobNamePattern, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription contractOperation = Endpoint.Contract.Operations.Find("GetBackupJobStatusReportJobInfoList");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior = contractOperation.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractBehavior == null)
                {
                    dataContractBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(contractOperation);
                    contractOperation.Behaviors.Add(dataContractBehavior);
                }
                dataContractBehavior.MaxItemsInObjectGraph = System.Int32.MaxValue;

                // The call spans two lines but forwards all eight arguments in their declared
                // order. Reordering them would change what the service receives.
                return Channel.GetBackupJobStatusReportJobInfoList(days, serverName, backupType, status, dayIndex, jobNamePattern,
                    nodeFilter, parameters);
            }

            /// <summary>
            /// Identifies the job by commonJobId and the branch by branchId. Like the node log
            /// query, it returns one page of records and reports the total count through out total.
            /// </summary>
            public BackupJobStatusLogRecord[] GetBackupJobStatusReportLogRecord(int days, int commonJobId, int dayIndex, LogType types,
                Pagination pagination, out int total, long branchId)
            {
                System.ServiceModel.Description.OperationDescription contractOperation = Endpoint.Contract.Operations.Find("GetBackupJobStatusReportLogRecord");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior = contractOperation.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractBehavior == null)
                {
                    dataContractBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(contractOperation);
                    contractOperation.Behaviors.Add(dataContractBehavior);
                }
                dataContractBehavior.MaxItemsInObjectGraph = System.Int32.MaxValue;

                return Channel.GetBackupJobStatusReportLogRecord(days, commonJobId, dayIndex, types, pagination, out total, branchId);
            }

            /// <summary>
            /// Takes the same filtering arguments as GetBackupJobStatusReport, minus status and
            /// dayIndex, but calls a distinct operation with its own serializer behavior.
            /// </summary>
            public BackupJobStatusReportDayByDay[] GetBackupJobStatusReportDayByDay(int days, string serverName, BackupType backupType,
                string jobNamePattern, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription contractOperation = Endpoint.Contract.Operations.Find("GetBackupJobStatusReportDayByDay");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior = contractOperation.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractBehavior == null)
                {
                    dataContractBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(contractOperation);
                    contractOperation.Behaviors.Add(dataContractBehavior);
                }
                dataContractBehavior.MaxItemsInObjectGraph = System.Int32.MaxValue;

                return Channel.GetBackupJobStatusReportDayByDay(days, serverName, backupType, jobNamePattern, nodeFilter, parameters);
            }

            /// <summary>
            /// Queries the workload detail report.
            /// </summary>
            /// <param name="days">
            /// The days.
            /// </param>
            /// <param name="method">
            /// The method.
            /// </param>
            /// <param name="nodeFilter">
            /// The node filter.
            /// </param>
            /// <param name="parameters">
            /// The parameters.
            /// </param>
            /// <returns>
            /// The statistics.
            /// </returns>
            public WorkloadDetailReport[] QueryWorkloadDetailReport(int days, BackupMethod method, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                // Serializer behaviors belong to each operation, so raising the limit for
                // QueryWorkloadReport does not cover this operation; it has to be raised again
                // here.
                System.ServiceModel.Description.OperationDescription contractOperation = Endpoint.Contract.Operations.Find("QueryWorkloadDetailReport");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior = contractOperation.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractBehavior == null)
                {
                    dataContractBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(contractOperation);
                    contractOperation.Behaviors.Add(dataContractBehavior);
                }
                dataContractBehavior.MaxItemsInObjectGraph = System.Int32.MaxValue;

                return Channel.QueryWorkloadDetailReport(days, method, nodeFilter, parameters);
            }

            /// <summary>
            /// Returns a single statistics object rather than an array. The limit is still raised,
            /// because every object nested inside that result counts toward MaxItemsInObjectGraph.
            /// </summary>
            public RTORPONodeStatistics GetRTORPONodes(string backupHostName, BackupMethod backupMethod, int days, NodeFilter nodeFilter, BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription contractOperation = Endpoint.Contract.Operations.Find("GetRTORPONodes");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior = contractOperation.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractBehavior == null)
                {
                    dataContractBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(contractOperation);
                    contractOperation.Behaviors.Add(dataContractBehavior);
                }
                dataContractBehavior.MaxItemsInObjectGraph = System.Int32.MaxValue;

                return Channel.GetRTORPONodes(backupHostName, backupMethod, days, nodeFilter, parameters);
            }
        }

        #endregion

        /// <summary>
        /// Uses a new proxy for a single call and releases it afterwards. Each outer member follows
        /// this create-call-release shape, so no proxy instance is reused across calls.
        /// </summary>
        public ServiceStatus GetCentralServiceStatus()
        {
            // Starts as null so the finally block can tell whether construction succeeded. If the
            // constructor throws, there is no proxy to release.
            DBServiceInternal dbService = null;
            try
            {
                // _binding and _remoteAddress are fields of the outer class, read on every call.
                // Each proxy therefore uses whatever values they hold at that moment.
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                // The status is taken from the reply before the finally block runs, so releasing
                // the channel afterwards cannot change the value returned.
                return dbService.GetCentralServiceStatus();

            }
            finally
            {
                //release the channel
                if (null != dbService)
                {
                    // A faulted channel, or one whose Close fails, is aborted instead, so any
                    // exception raised by the call is not replaced.
                    CloseOrAbort(dbService);
                }
            }

        }

        /// <summary>
        /// A void operation, so success means only that the call returned without a fault. The
        /// proxy is released exactly as in GetCentralServiceStatus.
        /// </summary>
        public void StartCentralService()
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                // Any fault from the service propagates to the caller after the finally block has
                // released the proxy.
                dbService.StartCentralService();
            }
            finally
            {
                //release the channel
                if (null != dbService)
                {
                    CloseOrAbort(dbService);
                }
            }
        }

        /// <summary>
        /// Mirrors StartCentralService in shape, with its own operation. Both members release their
        /// proxy whether or not the call succeeds.
        /// </summary>
        public void StopCentralService()
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                dbService.StopCentralService();
            }
            finally
            {
                //release the channel
                if (null != dbService)
                {
                    CloseOrAbort(dbService);
                }
            }
        }


        #region Branch Management

        /// <summary>
        /// Sends the whole ID array in one request and returns the array the service replies with.
        /// The IDs are not checked here for null or duplicates.
        /// </summary>
        public long[] DeleteBranchs(long[] branchIDs)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.DeleteBranchs(branchIDs);
            }
            finally
            {
                //release the channel
                if (null != dbService)
                {
                    CloseOrAbort(dbService);
                }
            }
        }

        /// <summary>
        /// Same shape as DeleteBranchs: one request carries every ID, and the reply array is
        /// returned unchanged.
        /// </summary>
        public long[] SuspendBranchs(long[] branchIDs)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.SuspendBranchs(branchIDs);
            }
            finally
            {
                //release the channel
                if (null != dbService)
                {
                    CloseOrAbort(dbService);
                }
            }
        }

        /// <summary>
        /// Follows the DeleteBranchs and SuspendBranchs pattern for a third operation on the same
        /// kind of ID array.
        /// </summary>
        public long[] ResumeBranchs(long[] branchIDs)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.ResumeBranchs(branchIDs);
            }
            finally
            {
                //release the channel
                if (null != dbService)
                {
                    CloseOrAbort(dbService);
                }
            }
        }

        /// <summary>
        /// isNeedGroupInfo is passed through unchanged to the service, together with the branch ID.
        /// </summary>
        public BranchSite GetBranchSiteInfo(long branchId, bool isNeedGroupInfo)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetBranchSiteInfo(branchId, isNeedGroupInfo);

            }
            finally
            {
                //release the channel
                if (null != dbService)
                {
                    CloseOrAbort(dbService);
                }
            }
        }

        #endregion

        #region Branch Group Management

        /// <summary>
        /// flag is a GetBranchFlag value forwarded as is alongside the group ID.
        /// </summary>
        public BranchGroup GetBranchGroupInfo(long branchGroupId, GetBranchFlag flag)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetBranchGroupInfo(branchGroupId, flag);
            }
            finally
            {
                //release the channel
                if (null != dbService)
                {
                    CloseOrAbort(dbService);
                }
            }
        }

        /// <summary>
        /// Returns the long the service assigns in its reply. Nothing on this side reads or changes
        /// newGroup before it is sent.
        /// </summary>
        public long AddBranchGroup(BranchGroup newGroup)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.AddBranchGroup(newGroup);
            }
            finally
            {
                //release the channel
                if (null != dbService)
                {
                    CloseOrAbort(dbService);
                }
            }
        }

        /// <summary>
        /// The ID and the group object are sent as separate arguments. No check is made here that
        /// they refer to the same group.
        /// </summary>
        public void UpdateBranchGroup(long groupID, BranchGroup group)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                dbService.UpdateBranchGroup(groupID, group);
            }
            finally
            {
                //release the channel
                if (null != dbService)
                {
                    CloseOrAbort(dbService);
                }
            }
        }

        /// <summary>
        /// Deletes several groups in one request and returns the service's long array unchanged.
        /// </summary>
        public long[] DeleteBranchGroups(long[] groupIDs)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.DeleteBranchGroups(groupIDs);
            }
            finally
            {
                //release the channel
                if (null != dbService)
                {
                    CloseOrAbort(dbService);
                }
            }
        }

        /// <summary>
        /// Sends the branch IDs and the single group ID together in one request.
        /// </summary>
        public long[] RemoveBranchsFromGroup(long[] branchIDs, long groupID)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.RemoveBranchsFromGroup(branchIDs, groupID);
            }
            finally
            {
                //release the channel
                if (null != dbService)
                {
                    CloseOrAbort(dbService);
                }
            }
        }

        /// <summary>
        /// The old and new group IDs travel in one request, so the move is a single service call
        /// rather than a remove followed by an add from the client.
        /// </summary>
        public long[] MoveBranchsToNewGroup(long[] branchIDs, long oldGroupID, long newGroupID)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.MoveBranchsToNewGroup(branchIDs, oldGroupID, newGroupID);
            }
            finally
            {
                //release the channel
                if (null != dbService)
                {
                    CloseOrAbort(dbService);
                }
            }
        }

        /// <summary>
        /// The counterpart to RemoveBranchsFromGroup, with the same argument order: branch IDs
        /// first, then the group ID.
        /// </summary>
        public long[] AddBranchsIntoGroup(long[] branchIDs, long groupID)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.AddBranchsIntoGroup(branchIDs, groupID);
            }
            finally
            {
                //release the channel
                if (null != dbService)
                {
                    CloseOrAbort(dbService);
                }
            }
        }

        #endregion

        #region Log Management

        /// <summary>
        /// filter is forwarded unchanged, and the LogSearchResult from the reply is returned as is.
        /// </summary>
        public LogSearchResult GetCentralServiceLogs(LogFilter filter)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetCentralServiceLogs(filter);
            }
            finally
            {
                //release the channel
                if (null != dbService)
                {
                    CloseOrAbort(dbService);
                }
            }
        }

        /// <summary>
        /// Takes no arguments and returns nothing, so the caller learns of a failure only through a
        /// thrown exception.
        /// </summary>
        public void ClearCentralServiceLogs()
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                dbService.ClearCentralServiceLogs();
            }
            finally
            {
                //release the channel
                if (null != dbService)
                {
                    CloseOrAbort(dbService);
                }
            }
        }

        #endregion

        #region Import GDB Information

        /// <summary>
        /// Sends the whole GDBInfo object in one request, with no local checks.
        /// </summary>
        public void ImportGDBInfo(GDBInfo gDBInfo)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                dbService.ImportGDBInfo(gDBInfo);
            }
            finally
            {
                //release the channel
                if (null != dbService)
                {
                    CloseOrAbort(dbService);
                }
            }
        }

        #endregion

        #region License Management

        /// <summary>
        /// Reads license data from the service through a single-use proxy like every other outer
        /// member.
        /// </summary>
        public LicenseInformation GetLicenseInformation()
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetLicenseInformation();
            }
            finally
            {
                //release the channel
                if (null != dbService)
                {
                    CloseOrAbort(dbService);
                }
            }
        }

        /// <summary>
        /// The branch names are sent as given. Nothing is returned, so a failure shows up only as a
        /// thrown exception.
        /// </summary>
        public void RemoveLicense(string[] branchNames)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                dbService.RemoveLicense(branchNames);
            }
            finally
            {
                //release the channel
                if (null != dbService)
                {
                    CloseOrAbort(dbService);
                }
            }
        }

        #endregion

        #region Topology Management

        /// <summary>
        /// Topology members add a catch block. The exception and the proxy go to
        /// IsUserWantToContinue, and then the same exception is rethrown to the caller.
        /// </summary>
        public string GetDomainName(string primaryServer, BranchParameter[] branchParameter)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetDomainName(primaryServer, branchParameter);
            }
            catch (Exception ex)
            {
                // If the constructor itself threw, dbService is still null here, so
                // IsUserWantToContinue can receive a null proxy.
                IsUserWantToContinue(ex, dbService);
                // A bare throw rethrows the same exception object and keeps its original stack
                // trace; throw ex would reset the trace to this line.
                throw;
            }
            finally
            {
                // As in the members above, closing cannot replace the call's exception; here
                // anything still thrown while closing is also swallowed. The caller
                // therefore sees only the exception from the call itself, or the returned result.
                try
                {
                    //release the channel
                    if (null != dbService)
                    {
                        CloseOrAbort(dbService);
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Same catch, rethrow and guarded-release structure as GetDomainName, for the backup
        /// server list.
        /// </summary>
        public Topo_BackupServer[] GetBackupServers(string primaryServer, BranchParameter[] branchParameter)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetBackupServers(primaryServer, branchParameter);
            }
            catch (Exception ex)
            {
                IsUserWantToContinue(ex, dbService);
                throw;
            }
            finally
            {
                // Wrapping the release in its own try/catch means a failure while closing cannot
                // hide the call's own exception.
                try
                {
                    //release the channel
                    if (null != dbService)
                    {
                        CloseOrAbort(dbService);
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// nodeFilter is forwarded along with primaryServer and the branch parameters; nothing is
        /// filtered on the client.
        /// </summary>
        public Topo_NodeInfo[] GetAllNodesInfo(string primaryServer, NodeFilter nodeFilter, BranchParameter[] branchParameter)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetAllNodesInfo(primaryServer, nodeFilter, branchParameter);
            }
            catch (Exception ex)
            {
                IsUserWantToContinue(ex, dbService);
                throw;
            }
            finally
            {
                try
                {
                    //release the channel
                    if (null != dbService)
                    {
                        CloseOrAbort(dbService);
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Shares the argument list of GetAllNodesInfo but calls the virtual machine operation.
        /// </summary>
        public Topo_VMInfo[] GetAllVMInfo(string primaryServer, NodeFilter nodeFilter, BranchParameter[] branchParameter)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetAllVMInfo(primaryServer, nodeFilter, branchParameter);
            }
            catch (Exception ex)
            {
                IsUserWantToContinue(ex, dbService);
                throw;
            }
            finally
            {
                try
                {
                    //release the channel
                    if (null != dbService)
                    {
                        CloseOrAbort(dbService);
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Takes only the primary server and branch parameters, with no node filter.
        /// </summary>
        public Topo_DeviceInfo[] GetAllDeviceInfo(string primaryServer, BranchParameter[] branchParameter)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetAllDeviceInfo(primaryServer, branchParameter);
            }
            catch (Exception ex)
            {
                IsUserWantToContinue(ex, dbService);
                throw;
            }
            finally
            {
                try
                {
                    //release the channel
                    if (null != dbService)
                    {
                        CloseOrAbort(dbService);
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Same structure again; the connection records come back as an array, unchanged.
        /// </summary>
        public Topo_DeviceConnectionInfo[] GetAllDeviceConnectionInfo(string primaryServer, BranchParameter[] branchParameter)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetAllDeviceConnectionInfo(primaryServer, branchParameter);
            }
            catch (Exception ex)
            {
                IsUserWantToContinue(ex, dbService);
                throw;
            }
            finally
            {
                try
                {
                    //release the channel
                    if (null != dbService)
                    {
                        CloseOrAbort(dbService);
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// includeSharedDevices is passed through unchanged next to the server name.
        /// </summary>
        public Topo_Device[] GetDevices(string serverName, bool includeSharedDevices, BranchParameter[] branchParameter)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetDevices(serverName, includeSharedDevices, branchParameter);
            }
            catch (Exception ex)
            {
                IsUserWantToContinue(ex, dbService);
                throw;
            }
            finally
            {
                try
                {
                    //release the channel
                    if (null != dbService)
                    {
                        CloseOrAbort(dbService);
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// deviceID is sent as given, and the reply is still an array of Topo_Device.
        /// </summary>
        public Topo_Device[] GetDevicesByID(string deviceID, BranchParameter[] branchParameter)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetDevicesByID(deviceID, branchParameter);
            }
            catch (Exception ex)
            {
                IsUserWantToContinue(ex, dbService);
                throw;
            }
            finally
            {
                try
                {
                    //release the channel
                    if (null != dbService)
                    {
                        CloseOrAbort(dbService);
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// The only topology member whose sole argument is the branch parameter array.
        /// </summary>
        public Topo_SAN[] GetSANs(BranchParameter[] branchParameter)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetSANs(branchParameter);
            }
            catch (Exception ex)
            {
                IsUserWantToContinue(ex, dbService);
                throw;
            }
            finally
            {
                try
                {
                    //release the channel
                    if (null != dbService)
                    {
                        CloseOrAbort(dbService);
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// serialno is forwarded unchanged to pick the parent device on the service side.
        /// </summary>
        public Topo_Device[] GetChildDevices(string serialno, BranchParameter[] branchParameter)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetChildDevices(serialno, branchParameter);
            }
            catch (Exception ex)
            {
                IsUserWantToContinue(ex, dbService);
                throw;
            }
            finally
            {
                try
                {
                    //release the channel
                    if (null != dbService)
                    {
                        CloseOrAbort(dbService);
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Gets the backup capacity info.
        /// </summary>
        public BackupCapacityInfo[] GetBackupCapacityInfo(int lastDays, BackupType backupType, NodeFilter nodeFilter, BranchParameter[] branchParameter)
        {
            // Same null-start pattern as the other topology members, so the catch and finally
            // blocks both work when construction fails.
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                // lastDays, backupType, nodeFilter and branchParameter go to the service in this
                // order, unchanged.
                return dbService.GetBackupCapacityInfo(lastDays, backupType, nodeFilter, branchParameter);
            }
            catch (Exception ex)
            {
                // Like the other topology calls, the helper sees the exception first, and the
                // original exception is then rethrown.
                IsUserWantToContinue(ex, dbService);
                throw;
            }
            finally
            {
                try
                {
                    //release the channel
                    if (null != dbService)
                    {
                        CloseOrAbort(dbService);
                    }
                }
                catch
                { }
            }
        }

        #endregion

        #region Event Log

        /// <summary>
        /// Writes one event log entry for the given branch through a single-use proxy. Failures are
        /// handled with the same catch, rethrow and guarded-release structure as the topology
        /// members.
        /// </summary>
        public void AddEventLogIntoDB(long branchID, LogSeverity severity, string message)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                // severity and message are sent exactly as given, with no length or null check
                // here.
                dbService.AddEventLogIntoDB(branchID, severity, message);
            }
            catch (Exception ex)
            {
                IsUserWantToContinue(ex, dbService);
                throw;
            }
            finally
            {
                // Errors raised while releasing the channel are swallowed here too, so a caller
                // that logs an event sees only the logging call's own exception.
                try
                {
                    //release the channel
                    if (null != dbService)
                    {
                        CloseOrAbort(dbService);
                    }
                }
                catch
                { }
            }
        }

        #endregion
    }

}
