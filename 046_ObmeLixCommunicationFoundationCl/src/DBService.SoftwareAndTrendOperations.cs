/*
 * Client-side wrappers that forward software, media-assurance, licensing, dedupe and
 * resource-trend queries to the IDBService contract through a WCF ClientBase channel. Before each
 * forward, every method finds the contract's operation description by name and makes sure it
 * carries a DataContractSerializerOperationBehavior whose MaxItemsInObjectGraph is Int32.MaxValue.
 * The methods from GetPreference to IsMaintenanceTimeDue do this inline with a literal operation
 * name. The trend methods from GetApplicationDataTrendEntry onward call InitializeOperation, which
 * takes the name from its caller's stack frame. Arguments and results pass through unchanged, and
 * any channel exception reaches the caller.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using ObmeLix.CommunicationFoundation.Contract;
namespace ObmeLix.CommunicationFoundation.Client
{
	public partial class DBService
    {
        #region Entry Classes For IDBService
			private partial class DBServiceInternal : ClientBase<IDBService>
			{
		#region IDBService Block
			/// <summary>
			/// First use of the per-operation setup that each method in this group repeats before
			/// calling the channel. The userId goes to the service unchanged, and the string comes
			/// back as the reply, with no check on the client side.
			/// </summary>
			public string GetPreference(int userId)
			{
	            // The lookup is by operation name, so this literal must match the contract's
	            // operation name exactly. It is not derived from the method name, so renaming the
	            // method leaves the lookup unchanged.
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetPreference");
		        // Find<T> on the behaviors collection returns the behavior of that type if one is
		        // present and null otherwise. That null is what the next test relies on.
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            // The collection is keyed by type, so adding a second serializer behavior to the
	            // same operation would throw. The null check keeps the add to the first call only.
	            if (behavior == null)
		        {
			        // The new behavior is built for this specific operation description, then
			        // stored on it so the next call's Find returns it.
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				// Assigned on every call, even when the behavior already existed. Repeating it
				// does no harm, and it overwrites any smaller limit set elsewhere on the same
				// behavior. Int32.MaxValue is 2147483647 objects in one serialized graph.
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				// A synchronous call through the typed channel. Faults and communication errors
				// from the service are not caught here.
				return Channel.GetPreference(userId);
			}
			/// <summary>
			/// Sends days, the node filter and the branch parameter array exactly as given. A null
			/// filter or array is passed through, and there is no range check on days.
			/// </summary>
			public ObmeLix.CommunicationFoundation.TransferObject.MediaAssuranceStatusItem[] GetMediaAssuranceStatus(System.Int32 days, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
			{
	            // Same setup as GetPreference, keyed on this operation's own name.
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetMediaAssuranceStatus");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				// The status items array is returned exactly as deserialized from the reply.
				return Channel.GetMediaAssuranceStatus(days, nodeFilter, parameters);
			}
			/// <summary>
			/// Takes a MediaAssuranceStatusType ahead of the same days, filter and parameters
			/// arguments that GetMediaAssuranceStatus uses. Nothing is cached between the two
			/// calls.
			/// </summary>
			public ObmeLix.CommunicationFoundation.TransferObject.MediaAssuranceNode[] GetMediaAssuranceNodeList(ObmeLix.CommunicationFoundation.TransferObject.MediaAssuranceStatusType statusType, System.Int32 days, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetMediaAssuranceNodeList");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				// Argument order on the channel call matches this method's parameter order one for
				// one.
				return Channel.GetMediaAssuranceNodeList(statusType, days, nodeFilter, parameters);
			}
			/// <summary>
			/// Unlike the filter-based queries, this one names a single node by string and a branch
			/// by a 64-bit id, and takes no BranchParameter array.
			/// </summary>
			public ObmeLix.CommunicationFoundation.TransferObject.MediaAssuranceReportSession[] GetMediaAssuranceSessions(ObmeLix.CommunicationFoundation.TransferObject.MediaAssuranceStatusType statusType, System.String nodeName, System.Int32 days, System.Int64 branchId)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetMediaAssuranceSessions");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				return Channel.GetMediaAssuranceSessions(statusType, nodeName, days, branchId);
			}
			/// <summary>
			/// Adds a Pagination argument and an out int. Whatever the service writes to result is
			/// handed back through the out parameter unchanged.
			/// </summary>
			public ObmeLix.CommunicationFoundation.TransferObject.MediaAssuranceReportSession[] GetMediaAssuranceSessionsForNodes(System.Int32 days, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters, ObmeLix.CommunicationFoundation.TransferObject.Pagination pagination, out System.Int32 result)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetMediaAssuranceSessionsForNodes");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				// The out argument is assigned by the channel call from the reply, so result is
				// only valid when this returns without throwing.
				return Channel.GetMediaAssuranceSessionsForNodes(days, nodeFilter, parameters, pagination, out result);
			}
			/// <summary>
			/// The notBacukupDays parameter keeps the contract's spelling. It is passed by
			/// position, so only the order matters for the call.
			/// </summary>
			public ObmeLix.CommunicationFoundation.TransferObject.SoftwareReportStatistics GetSoftwareInstallationStatistics(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, System.Int32 notBacukupDays, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetSoftwareInstallationStatistics");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				// Returns a single SoftwareReportStatistics object rather than an array.
				return Channel.GetSoftwareInstallationStatistics(nodeFilter, notBacukupDays, parameters);
			}
			/// <summary>
			/// Selects nodes by a SoftwareCategory and a SoftwareStatisticType, plus the same days,
			/// filter and branch parameters as GetSoftwareInstallationStatistics.
			/// </summary>
			public ObmeLix.CommunicationFoundation.TransferObject.BranchNodeInfo[] GetSoftwareInstallationNodes(ObmeLix.CommunicationFoundation.TransferObject.SoftwareCategory appType, ObmeLix.CommunicationFoundation.TransferObject.SoftwareStatisticType getType, System.Int32 notBacukupDays, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetSoftwareInstallationNodes");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				// Parameter order here differs from the method signature's grouping only in that
				// it follows the contract exactly: appType, getType, days, filter, parameters.
				return Channel.GetSoftwareInstallationNodes(appType, getType, notBacukupDays, nodeFilter, parameters);
			}
			/// <summary>
			/// Takes one BranchNodeInfo, the element type that GetSoftwareInstallationNodes and
			/// GetAllSoftwareNodes return. Here appType is a plain int rather than the
			/// SoftwareCategory enum, and it is forwarded as that int.
			/// </summary>
			public ObmeLix.CommunicationFoundation.TransferObject.NodeAppInfo[] GetNodeApplications(ObmeLix.CommunicationFoundation.TransferObject.BranchNodeInfo branchNode, System.Int32 appType, System.Boolean getHistory, ObmeLix.CommunicationFoundation.TransferObject.SoftwareStatisticType appStatus, System.Int32 notBacukupDays, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetNodeApplications");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				// getHistory and appStatus are forwarded without interpretation. Filtering on them
				// happens at the service.
				return Channel.GetNodeApplications(branchNode, appType, getHistory, appStatus, notBacukupDays, parameters);
			}
			/// <summary>
			/// Has no category or status argument, only the node filter and branch parameters.
			/// </summary>
			public ObmeLix.CommunicationFoundation.TransferObject.BranchNodeInfo[] GetAllSoftwareNodes(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetAllSoftwareNodes");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				return Channel.GetAllSoftwareNodes(nodeFilter, parameters);
			}
			/// <summary>
			/// The backup flag and notBackupDays go to the service unchanged. The client applies no
			/// rule linking the two.
			/// </summary>
			public ObmeLix.CommunicationFoundation.TransferObject.BranchNodeInfo[] GetHyperVNodes(System.Boolean backup, System.Int32 notBackupDays, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetHyperVNodes");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				return Channel.GetHyperVNodes(backup, notBackupDays, nodeFilter, parameters);
			}
			/// <summary>
			/// Same argument shape as GetAllSoftwareNodes, with a different contract operation
			/// name.
			/// </summary>
			public ObmeLix.CommunicationFoundation.TransferObject.BranchNodeInfo[] GetESXServerNodes(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetESXServerNodes");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				return Channel.GetESXServerNodes(nodeFilter, parameters);
			}
			/// <summary>
			/// Identifies the host by branch id and server name string. An empty or null name is
			/// sent as is.
			/// </summary>
			public ObmeLix.CommunicationFoundation.TransferObject.VMR_VirtualMachineStatus[] QueryVirtualMachineStatus(System.Int64 branchId, System.String vmHostingServer)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("QueryVirtualMachineStatus");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				// Returns VMR_VirtualMachineStatus records exactly as deserialized.
				return Channel.QueryVirtualMachineStatus(branchId, vmHostingServer);
			}
			/// <summary>
			/// Returns NodeAppInfo records, the same element type as GetNodeApplications, but
			/// selected by days and filter instead of a single node.
			/// </summary>
			public ObmeLix.CommunicationFoundation.TransferObject.NodeAppInfo[] GetAllApplications(System.Int32 notBackupDays, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetAllApplications");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				return Channel.GetAllApplications(notBackupDays, nodeFilter, parameters);
			}
			/// <summary>
			/// Takes only the branch parameter array, with no filter or time range.
			/// </summary>
			public ObmeLix.CommunicationFoundation.TransferObject.UnchangedFileDuration[] GetUnchangedFileDuration(ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetUnchangedFileDuration");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				return Channel.GetUnchangedFileDuration(parameters);
			}
			/// <summary>
			/// Returns an ExcludePattern array. Its contents are decided entirely by the service.
			/// </summary>
			public ObmeLix.CommunicationFoundation.TransferObject.ExcludePattern[] GetMergeCatExclusions(ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetMergeCatExclusions");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				return Channel.GetMergeCatExclusions(parameters);
			}
			/// <summary>
			/// topNodes, the top filter and the duration filter mode are forwarded as given. The
			/// client does not check that topNodes is positive.
			/// </summary>
			public ObmeLix.CommunicationFoundation.TransferObject.NodeUnchangedFileStatisticData[] GetNodesLargestUnchangedFileStatistics(System.Int32 topNodes, ObmeLix.CommunicationFoundation.TransferObject.NodeUnchangedFileTopFilter topFilter, ObmeLix.CommunicationFoundation.TransferObject.DurationFilterMode durationFilter, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetNodesLargestUnchangedFileStatistics");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				// The result array length is whatever the service returns. It is not trimmed to
				// topNodes here.
				return Channel.GetNodesLargestUnchangedFileStatistics(topNodes, topFilter, durationFilter, nodeFilter, parameters);
			}
			/// <summary>
			/// From here on, methods are declared internal. Inside this private nested class that
			/// changes nothing for callers outside DBService.
			/// </summary>
			internal System.Int32 GetWeeklyRetentionDays()
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetWeeklyRetentionDays");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				// A parameterless operation, so only the operation lookup and the serializer limit
				// differ from a plain channel call.
				return Channel.GetWeeklyRetentionDays();
			}
			/// <summary>
			/// Returns a double as sent by the service, with no unit conversion on the client.
			/// </summary>
			internal System.Double GetBackupSizeInGBLastWeek(ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetBackupSizeInGBLastWeek");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				return Channel.GetBackupSizeInGBLastWeek(parameters);
			}
			/// <summary>
			/// The int returned is the service's reply, forwarded without mapping to any
			/// client-side value.
			/// </summary>
			internal System.Int32 CheckLicense(System.String primaryServer)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("CheckLicense");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				return Channel.CheckLicense(primaryServer);
			}
			/// <summary>
			/// The operation name string keeps the contract's spelling. Correcting it here alone
			/// would make Find miss the operation.
			/// </summary>
			internal System.UInt16[] GetAllMediaDesityCodes()
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetAllMediaDesityCodes");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				// Returns a UInt16 array as deserialized.
				return Channel.GetAllMediaDesityCodes();
			}
			/// <summary>
			/// Targets one agent node by name and one branch by id, and also carries a NodeFilter.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.DedupeNodeDetail[] QueryNodeDetailForDedupeStatus(System.String agentNodeName, System.Int32 days, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, System.Int64 branchId)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("QueryNodeDetailForDedupeStatus");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				// Returns DedupeNodeDetail records for the named node exactly as sent.
				return Channel.QueryNodeDetailForDedupeStatus(agentNodeName, days, nodeFilter, branchId);
			}
			/// <summary>
			/// The isBenefitFromDedupe flag is forwarded unchanged, alongside the usual days,
			/// filter and parameters.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.DedupeStatusNode[] QueryNodeNamesForDedupeStatus(System.Int32 days, System.Boolean isBenefitFromDedupe, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("QueryNodeNamesForDedupeStatus");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				return Channel.QueryNodeNamesForDedupeStatus(days, isBenefitFromDedupe, nodeFilter, parameters);
			}
			/// <summary>
			/// The method and operation name keep the contract's spelling, and both must stay in
			/// step with it.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.AgentLicensingData[] GetAgentLicesingData(ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetAgentLicesingData");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				return Channel.GetAgentLicesingData(parameters);
			}
			/// <summary>
			/// Takes a primary server name string and returns the service's int reply.
			/// </summary>
			internal System.Int32 GetCountOfNodesNeedUpgrated(System.String primaryServerName)
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("GetCountOfNodesNeedUpgrated");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				return Channel.GetCountOfNodesNeedUpgrated(primaryServerName);
			}
			/// <summary>
			/// Returns the service's boolean with no client-side default if the call fails. A
			/// failure surfaces as an exception instead.
			/// </summary>
			internal System.Boolean IsMaintenanceTimeDue()
			{
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find("IsMaintenanceTimeDue");
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
				return Channel.IsMaintenanceTimeDue();
			}
			/// <summary>
			/// Does the same setup as the inline blocks above, but takes the operation name from
			/// whichever method called it. Each caller must invoke it directly and before using
			/// Channel, so the lookup sees that caller's name.
			/// </summary>
			private void InitializeOperation()
			{
	            // Frame 1 is the immediate caller, because frame 0 is this method. When
	            // GetVolumeTrendEntry calls this, the frame's method is GetVolumeTrendEntry.
	            System.Diagnostics.StackFrame frame = new System.Diagnostics.StackFrame(1);
	            // MethodBase.Name is the bare method name with no type or namespace, for example
	            // "GetDiskTrendData". It therefore has to equal the contract operation name.
	            string currentMethod = frame.GetMethod().Name;
	            // The lookup now depends on the caller's name. Renaming a trend method without
	            // renaming its contract operation breaks this lookup, whereas the inline methods
	            // above would keep working.
	            OperationDescription currentContractOperationDescription = Endpoint.Contract.Operations.Find(currentMethod);
		        DataContractSerializerOperationBehavior behavior = currentContractOperationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
	            if (behavior == null)
		        {
			        behavior = new DataContractSerializerOperationBehavior(currentContractOperationDescription);
				    currentContractOperationDescription.Behaviors.Add(behavior);
		        }
				// Nothing is returned. The caller goes on to use Channel, and its operation now
				// carries the behavior with the raised limit.
				behavior.MaxItemsInObjectGraph = Int32.MaxValue;
			}
			/// <summary>
			/// The first step of the application trend set. It returns a single entry object, while
			/// the calls that follow take explicit from and to times.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.ApplicationDataEntry GetApplicationDataTrendEntry(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
			{
				// Must be the first statement and called from this method itself, so the stack
				// frame names GetApplicationDataTrendEntry.
				InitializeOperation();
				return Channel.GetApplicationDataTrendEntry(nodeFilter, parameters);
			}
			/// <summary>
			/// The from and to DateTime values are sent as given. Their order and Kind are not
			/// checked on the client.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.ApplicationData[] GetApplicationData(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters, System.DateTime from, System.DateTime to)
			{
				InitializeOperation();
				return Channel.GetApplicationData(nodeFilter, parameters, from, to);
			}
			/// <summary>
			/// Takes a point in time and an ApplicationType array, and returns ApplicationDetails
			/// records.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.ApplicationDetails[] GetApplicationDetails(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters, System.DateTime time, ObmeLix.CommunicationFoundation.TransferObject.ApplicationType[] appTypes)
			{
				InitializeOperation();
				return Channel.GetApplicationDetails(nodeFilter, parameters, time, appTypes);
			}
			/// <summary>
			/// Accepts one ApplicationDetails, the element type GetApplicationDetails returns, plus
			/// a time range for that one entry.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.ApplicationData[] GetNodeApplicationData(ObmeLix.CommunicationFoundation.TransferObject.ApplicationDetails detail, System.DateTime from, System.DateTime to)
			{
				InitializeOperation();
				return Channel.GetNodeApplicationData(detail, from, to);
			}
			/// <summary>
			/// Starts the volume trend set with a single VolumeTrendEntry for the filter and branch
			/// parameters.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.VolumeTrendEntry GetVolumeTrendEntry(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
			{
				InitializeOperation();
				return Channel.GetVolumeTrendEntry(nodeFilter, parameters);
			}
			/// <summary>
			/// The excluded VolumeDataKey array is forwarded as is. A null or empty array reaches
			/// the service unchanged.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.VolumeTrendData[] GetVolumeTrendData(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters, System.DateTime from, System.DateTime to, ObmeLix.CommunicationFoundation.TransferObject.VolumeDataKey[] excluded)
			{
				InitializeOperation();
				return Channel.GetVolumeTrendData(nodeFilter, parameters, from, to, excluded);
			}
			/// <summary>
			/// Addressed by branch id, node name and a single time, without a NodeFilter.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.VolumeTrendDetails[] GetVolumeTrendDetails(System.Int64 branchId, System.String nodeName, System.DateTime time)
			{
				InitializeOperation();
				return Channel.GetVolumeTrendDetails(branchId, nodeName, time);
			}
			/// <summary>
			/// Begins a three-step CPU chain whose types line up: this returns TrendLineData,
			/// GetCPUUtilizationDetail returns CPUUtilization_Details records, and
			/// GetNodeCPUTrendData takes one of those records.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.TrendLineData GetCPUUtilizationData(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters, ObmeLix.CommunicationFoundation.TransferObject.DateType type)
			{
				InitializeOperation();
				return Channel.GetCPUUtilizationData(nodeFilter, parameters, type);
			}
			/// <summary>
			/// The time and DateType are forwarded as given to select the detail rows.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.CPUUtilization_Details[] GetCPUUtilizationDetail(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters, System.DateTime time, ObmeLix.CommunicationFoundation.TransferObject.DateType type)
			{
				InitializeOperation();
				return Channel.GetCPUUtilizationDetail(nodeFilter, parameters, time, type);
			}
			/// <summary>
			/// The detail argument is one CPUUtilization_Details as returned above, sent back with
			/// a DateType and a time range.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.TrendLineData GetNodeCPUTrendData(ObmeLix.CommunicationFoundation.TransferObject.CPUUtilization_Details detail, ObmeLix.CommunicationFoundation.TransferObject.DateType type, System.DateTime from, System.DateTime to)
			{
				InitializeOperation();
				return Channel.GetNodeCPUTrendData(detail, type, from, to);
			}
			/// <summary>
			/// Same shape as GetCPUUtilizationData, but for disk. The DiskTrendDetail records from
			/// GetDiskTrendDetails feed GetNodeDiskTrendData.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.TrendLineData GetDiskTrendData(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters, ObmeLix.CommunicationFoundation.TransferObject.DateType type)
			{
				InitializeOperation();
				return Channel.GetDiskTrendData(nodeFilter, parameters, type);
			}
			/// <summary>
			/// Each InitializeOperation call repeats the stack-frame lookup, so every trend call
			/// pays for a StackFrame.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.DiskTrendDetail[] GetDiskTrendDetails(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters, System.DateTime time, ObmeLix.CommunicationFoundation.TransferObject.DateType type)
			{
				InitializeOperation();
				return Channel.GetDiskTrendDetails(nodeFilter, parameters, time, type);
			}
			/// <summary>
			/// Takes one DiskTrendDetail together with a DateType and a from-to range, and returns
			/// TrendLineData.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.TrendLineData GetNodeDiskTrendData(ObmeLix.CommunicationFoundation.TransferObject.DiskTrendDetail detail, ObmeLix.CommunicationFoundation.TransferObject.DateType type, System.DateTime from, System.DateTime to)
			{
				InitializeOperation();
				return Channel.GetNodeDiskTrendData(detail, type, from, to);
			}
			/// <summary>
			/// Memory trend, the same pattern as CPU and disk: aggregate line data for the filter
			/// and branch parameters.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.TrendLineData GetMemoryTrendData(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters, ObmeLix.CommunicationFoundation.TransferObject.DateType type)
			{
				InitializeOperation();
				return Channel.GetMemoryTrendData(nodeFilter, parameters, type);
			}
			/// <summary>
			/// Returns MemoryTrendDetail records, the type GetNodeMemoryTrendData accepts.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.MemoryTrendDetail[] GetMemoryTrendDetails(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters, System.DateTime time, ObmeLix.CommunicationFoundation.TransferObject.DateType type)
			{
				InitializeOperation();
				return Channel.GetMemoryTrendDetails(nodeFilter, parameters, time, type);
			}
			/// <summary>
			/// The time range and DateType are forwarded unchanged together with the chosen detail.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.TrendLineData GetNodeMemoryTrendData(ObmeLix.CommunicationFoundation.TransferObject.MemoryTrendDetail detail, ObmeLix.CommunicationFoundation.TransferObject.DateType type, System.DateTime from, System.DateTime to)
			{
				InitializeOperation();
				return Channel.GetNodeMemoryTrendData(detail, type, from, to);
			}
			/// <summary>
			/// NIC trend line data. Unlike the CPU, disk and memory sets, no per-node NIC trend
			/// method appears in this class.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.TrendLineData GetNicTrendData(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters, ObmeLix.CommunicationFoundation.TransferObject.DateType type)
			{
				InitializeOperation();
				return Channel.GetNicTrendData(nodeFilter, parameters, type);
			}
			/// <summary>
			/// Returns NicTrendDetail records for the given time and DateType, as the last of the
			/// InitializeOperation-based calls.
			/// </summary>
			internal ObmeLix.CommunicationFoundation.TransferObject.NicTrendDetail[] GetNicTrendDetails(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters, System.DateTime time, ObmeLix.CommunicationFoundation.TransferObject.DateType type)
			{
				InitializeOperation();
				return Channel.GetNicTrendDetails(nodeFilter, parameters, time, type);
			}
		#endregion
			}
		#endregion
    }
}
