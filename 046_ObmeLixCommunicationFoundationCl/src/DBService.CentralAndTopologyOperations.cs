/*
 * Forwards each central-management, branch, license and topology request to the IDBService service
 * through the WCF channel of a ClientBase-derived proxy, handing any reply back as it arrives.
 * Four forwarders call InitializeOperation before reading base.Channel. All others first find
 * their operation's DataContractSerializerOperationBehavior by name in the endpoint's contract
 * description, add one when none is present, and raise its MaxItemsInObjectGraph to
 * Int32.MaxValue. Those edits change this proxy instance's endpoint description, so a limit raised
 * for one operation stays raised for every later call on the same instance. No method catches
 * anything, so faults and communication errors from the channel reach the caller directly.
 */
using ObmeLix.CommunicationFoundation.Contract;
using System;
using System.ServiceModel;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.ServiceModel.Description;
using System.Security;
using System.Security.Permissions;
using System.ServiceModel.Security;

namespace ObmeLix.CommunicationFoundation.Client
{
    public partial class DBService
    {
        private partial class DBServiceInternal : ClientBase<IDBService>
        {
            /// <summary>
            /// The trend detail, the DateType value and the from/to range are forwarded as given.
            /// Nothing here checks that from comes before to, or that either DateTime has a
            /// particular Kind.
            /// </summary>
            internal TrendLineData GetNodeNicTrendData(NicTrendDetail detail, DateType type, DateTime from, DateTime to)
            {
                // Preparation is delegated to InitializeOperation instead of being written inline.
                // It runs before base.Channel is read, which keeps the same prepare-then-call
                // order the inline methods follow.
                InitializeOperation();
                return base.Channel.GetNodeNicTrendData(detail, type, from, to);
            }

            /// <summary>
            /// The BranchParameter array is passed through untouched. A null or empty array is sent
            /// as it stands, because nothing here filters or validates it.
            /// </summary>
            internal string[] GetNodeGroups(BranchParameter[] parameters)
            {
                InitializeOperation();
                return base.Channel.GetNodeGroups(parameters);
            }

            /// <summary>
            /// First of the inline-setup methods. Its four steps are repeated almost word for word
            /// by every later method except the three that call InitializeOperation.
            /// </summary>
            internal BranchSite[] GetBranchSites()
            {
                // The operation is located by its contract name, so the string must match the
                // operation's Name in IDBService exactly. Find returns null when nothing matches,
                // and the chained .Behaviors access would then throw NullReferenceException before
                // anything is sent.
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetBranchSites").Behaviors.Find<DataContractSerializerOperationBehavior>();

                // Behaviors is a KeyedByTypeCollection, which rejects a second item of the same
                // type. A new behavior is therefore added only when Find<T> returns none; adding
                // one unconditionally would throw ArgumentException on descriptions that already
                // carry one.
                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetBranchSites"));
                    base.Endpoint.Contract.Operations.Find("GetBranchSites").Behaviors.Add(_behavior);
                }
                // MaxItemsInObjectGraph caps how many objects the serializer reads or writes in
                // one message, and the .NET Framework default is 65,536. For example, a reply of
                // 20,000 sites that each count as four objects needs 80,000, which fails under the
                // default. Int32.MaxValue (2,147,483,647) lifts that cap for this operation, and
                // reassigning the same value on each call changes nothing after the first.
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                // The description edits come before base.Channel is read because ClientBase builds
                // its channel from the endpoint description. The array is returned exactly as the
                // serializer produced it.
                return base.Channel.GetBranchSites();
            }

            /// <summary>
            /// Same lookup, add and raise steps as GetBranchSites, keyed by "GetBranchGroups". Each
            /// operation keeps its own behavior instance, so raising the limit here leaves every
            /// other operation's limit where it was.
            /// </summary>
            internal BranchGroup[] GetBranchGroups()
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetBranchGroups").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetBranchGroups"));
                    base.Endpoint.Contract.Operations.Find("GetBranchGroups").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetBranchGroups();
            }

            /// <summary>
            /// Takes no arguments. The site list comes back under the raised limit, so a long list
            /// does not fail deserialization at the 65,536 default.
            /// </summary>
            internal BranchSite[] GetUngroupedBranchSites()
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetUngroupedBranchSites").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetUngroupedBranchSites"));
                    base.Endpoint.Contract.Operations.Find("GetUngroupedBranchSites").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetUngroupedBranchSites();
            }

            /// <summary>
            /// isNeedGroupInfo is forwarded unchanged and has no effect on the client-side setup,
            /// which is identical for true and false.
            /// </summary>
            public BranchSite[] GetBranchSitesEx(Boolean isNeedGroupInfo)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetBranchSitesEx").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetBranchSitesEx"));
                    base.Endpoint.Contract.Operations.Find("GetBranchSitesEx").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetBranchSitesEx(isNeedGroupInfo);
            }

            /// <summary>
            /// The GetBranchFlag value is sent as is. The client prepares "GetBranchGroupsEx" the
            /// same way whichever flag is passed.
            /// </summary>
            public BranchGroup[] GetBranchGroupsEx(GetBranchFlag flag)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetBranchGroupsEx").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetBranchGroupsEx"));
                    base.Endpoint.Contract.Operations.Find("GetBranchGroupsEx").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetBranchGroupsEx(flag);
            }

            /// <summary>
            /// The raised limit applies when writing as well as reading, so it also lets a large
            /// configuration graph be serialized into the request. Nothing is returned; a failed
            /// save surfaces only as an exception thrown from the channel call.
            /// </summary>
            public void SaveCentralConfiguration(CentralConfiguration config)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("SaveCentralConfiguration").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("SaveCentralConfiguration"));
                    base.Endpoint.Contract.Operations.Find("SaveCentralConfiguration").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                base.Channel.SaveCentralConfiguration(config);
            }

            /// <summary>
            /// Reads the configuration back under the same raised limit used by
            /// SaveCentralConfiguration. A graph large enough to be saved can therefore also be
            /// deserialized on the way back.
            /// </summary>
            public CentralConfiguration GetCentralConfiguration()
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetCentralConfiguration").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetCentralConfiguration"));
                    base.Endpoint.Contract.Operations.Find("GetCentralConfiguration").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetCentralConfiguration();
            }

            /// <summary>
            /// Neither branchID nor setting is checked before sending. A zero or negative ID and a
            /// null setting both go to the service as given, and the whole setting object is
            /// serialized in the request.
            /// </summary>
            public void SaveBranchSetting(Int64 branchID, BranchSetting setting)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("SaveBranchSetting").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("SaveBranchSetting"));
                    base.Endpoint.Contract.Operations.Find("SaveBranchSetting").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                base.Channel.SaveBranchSetting(branchID, setting);
            }

            /// <summary>
            /// Single-object reply for one branchID. The lookup key "GetBranchSetting" differs from
            /// "GetAllBranchSetting" below, so each keeps its own behavior and limit.
            /// </summary>
            public BranchSetting GetBranchSetting(Int64 branchID)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetBranchSetting").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetBranchSetting"));
                    base.Endpoint.Contract.Operations.Find("GetBranchSetting").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetBranchSetting(branchID);
            }

            /// <summary>
            /// Returns all entries in one reply array. With the raised limit, the entry count is
            /// bounded by the service and transport settings rather than by the 65,536-object
            /// serializer default.
            /// </summary>
            public BranchSettingEntry[] GetAllBranchSetting()
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetAllBranchSetting").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetAllBranchSetting"));
                    base.Endpoint.Contract.Operations.Find("GetAllBranchSetting").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetAllBranchSetting();
            }

            /// <summary>
            /// The status object is deserialized under the same raised limit, even though the
            /// client does nothing else with it before returning it.
            /// </summary>
            public ServiceStatus GetCentralServiceStatus()
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetCentralServiceStatus").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetCentralServiceStatus"));
                    base.Endpoint.Contract.Operations.Find("GetCentralServiceStatus").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetCentralServiceStatus();
            }

            /// <summary>
            /// Sends no data and returns nothing, yet gets the same serializer setup as the
            /// data-heavy operations; the setup step has no other effect here.
            /// </summary>
            public void StartCentralService()
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("StartCentralService").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("StartCentralService"));
                    base.Endpoint.Contract.Operations.Find("StartCentralService").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                base.Channel.StartCentralService();
            }

            /// <summary>
            /// Mirrors StartCentralService. Nothing on the client tracks whether the service was
            /// started, so calling Stop first is passed to the service unchanged.
            /// </summary>
            public void StopCentralService()
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("StopCentralService").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("StopCentralService"));
                    base.Endpoint.Contract.Operations.Find("StopCentralService").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                base.Channel.StopCentralService();
            }

            /// <summary>
            /// The ID array is written under the raised limit, so a long list is not rejected while
            /// serializing the request. Duplicates, an empty array or null go out as given, and the
            /// returned Int64 array is handed back without being interpreted here.
            /// </summary>
            public Int64[] DeleteBranchs(Int64[] branchIDs)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("DeleteBranchs").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("DeleteBranchs"));
                    base.Endpoint.Contract.Operations.Find("DeleteBranchs").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.DeleteBranchs(branchIDs);
            }

            /// <summary>
            /// Same shape as DeleteBranchs: the ID list is sent whole and the returned Int64 array
            /// is passed back untouched.
            /// </summary>
            public Int64[] SuspendBranchs(Int64[] branchIDs)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("SuspendBranchs").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("SuspendBranchs"));
                    base.Endpoint.Contract.Operations.Find("SuspendBranchs").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.SuspendBranchs(branchIDs);
            }

            /// <summary>
            /// Counterpart of SuspendBranchs with identical client-side handling. Nothing here
            /// remembers which IDs were suspended, so any ID list is forwarded.
            /// </summary>
            public Int64[] ResumeBranchs(Int64[] branchIDs)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("ResumeBranchs").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("ResumeBranchs"));
                    base.Endpoint.Contract.Operations.Find("ResumeBranchs").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.ResumeBranchs(branchIDs);
            }

            /// <summary>
            /// Both arguments are forwarded unchanged. The flag only shapes the service request,
            /// not the operation setup.
            /// </summary>
            public BranchSite GetBranchSiteInfo(Int64 branchId, Boolean isNeedGroupInfo)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetBranchSiteInfo").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetBranchSiteInfo"));
                    base.Endpoint.Contract.Operations.Find("GetBranchSiteInfo").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetBranchSiteInfo(branchId, isNeedGroupInfo);
            }
            /// <summary>
            /// The GetBranchFlag value travels with the group ID as given; the operation setup is
            /// the same for every flag.
            /// </summary>
            public BranchGroup GetBranchGroupInfo(Int64 branchGroupId, GetBranchFlag flag)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetBranchGroupInfo").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetBranchGroupInfo"));
                    base.Endpoint.Contract.Operations.Find("GetBranchGroupInfo").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetBranchGroupInfo(branchGroupId, flag);
            }

            /// <summary>
            /// The new group is serialized whole, and the Int64 the service returns is passed
            /// straight back without any check here.
            /// </summary>
            public Int64 AddBranchGroup(BranchGroup newGroup)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("AddBranchGroup").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("AddBranchGroup"));
                    base.Endpoint.Contract.Operations.Find("AddBranchGroup").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.AddBranchGroup(newGroup);
            }

            /// <summary>
            /// groupID and group are sent side by side. Nothing here checks that they describe the
            /// same group.
            /// </summary>
            public void UpdateBranchGroup(Int64 groupID, BranchGroup group)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("UpdateBranchGroup").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("UpdateBranchGroup"));
                    base.Endpoint.Contract.Operations.Find("UpdateBranchGroup").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                base.Channel.UpdateBranchGroup(groupID, group);
            }

            /// <summary>
            /// Group IDs are sent in one array, and the returned Int64 array is given back as
            /// received. Empty, null or duplicate input is not filtered.
            /// </summary>
            public Int64[] DeleteBranchGroups(Int64[] groupIDs)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("DeleteBranchGroups").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("DeleteBranchGroups"));
                    base.Endpoint.Contract.Operations.Find("DeleteBranchGroups").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.DeleteBranchGroups(groupIDs);
            }

            /// <summary>
            /// branchIDs and groupID are forwarded in that order, matching the parameter order of
            /// the IDBService call.
            /// </summary>
            public Int64[] RemoveBranchsFromGroup(Int64[] branchIDs, Int64 groupID)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("RemoveBranchsFromGroup").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("RemoveBranchsFromGroup"));
                    base.Endpoint.Contract.Operations.Find("RemoveBranchsFromGroup").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.RemoveBranchsFromGroup(branchIDs, groupID);
            }

            /// <summary>
            /// oldGroupID and newGroupID are forwarded as given. Equal values are not caught here,
            /// and the argument order must stay in line with the IDBService signature, because
            /// swapping the two Int64 values compiles without error.
            /// </summary>
            public Int64[] MoveBranchsToNewGroup(Int64[] branchIDs, Int64 oldGroupID, Int64 newGroupID)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("MoveBranchsToNewGroup").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("MoveBranchsToNewGroup"));
                    base.Endpoint.Contract.Operations.Find("MoveBranchsToNewGroup").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.MoveBranchsToNewGroup(branchIDs, oldGroupID, newGroupID);
            }

            /// <summary>
            /// Same handling as RemoveBranchsFromGroup, keyed by "AddBranchsIntoGroup"; the
            /// returned Int64 array is not interpreted here.
            /// </summary>
            public Int64[] AddBranchsIntoGroup(Int64[] branchIDs, Int64 groupID)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("AddBranchsIntoGroup").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("AddBranchsIntoGroup"));
                    base.Endpoint.Contract.Operations.Find("AddBranchsIntoGroup").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.AddBranchsIntoGroup(branchIDs, groupID);
            }

            /// <summary>
            /// The LogFilter is serialized as given, and the whole LogSearchResult is deserialized
            /// under the raised limit. A broad filter that returns many entries therefore does not
            /// trip the 65,536-object default.
            /// </summary>
            public LogSearchResult GetCentralServiceLogs(LogFilter filter)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetCentralServiceLogs").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetCentralServiceLogs"));
                    base.Endpoint.Contract.Operations.Find("GetCentralServiceLogs").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetCentralServiceLogs(filter);
            }

            /// <summary>
            /// Takes no arguments and returns nothing; success is signalled only by the channel
            /// call completing without an exception.
            /// </summary>
            public void ClearCentralServiceLogs()
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("ClearCentralServiceLogs").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("ClearCentralServiceLogs"));
                    base.Endpoint.Contract.Operations.Find("ClearCentralServiceLogs").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                base.Channel.ClearCentralServiceLogs();
            }

            /// <summary>
            /// The GDBInfo graph is written into the request under the raised limit. A null
            /// argument is not checked here before sending.
            /// </summary>
            public void ImportGDBInfo(GDBInfo gDBInfo)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("ImportGDBInfo").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("ImportGDBInfo"));
                    base.Endpoint.Contract.Operations.Find("ImportGDBInfo").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                base.Channel.ImportGDBInfo(gDBInfo);
            }

            #region Interface IDBService
            /// <summary>
            /// Uses InitializeOperation rather than the inline behavior setup, like
            /// GetNodeNicTrendData and GetNodeGroups.
            /// </summary>
            public LicenseInformation GetLicenseInformation()
            {
                InitializeOperation();
                return base.Channel.GetLicenseInformation();
            }
            /// <summary>
            /// branchNames is forwarded unchanged; null, empty or repeated names are not screened
            /// before the call.
            /// </summary>
            public void RemoveLicense(String[] branchNames)
            {
                InitializeOperation();
                base.Channel.RemoveLicense(branchNames);
            }

            /// <summary>
            /// Only a single string comes back, yet the operation gets the same raised limit, which
            /// also covers the branchParameter array written into the request.
            /// </summary>
            public string GetDomainName(String primaryServer, BranchParameter[] branchParameter)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetDomainName").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetDomainName"));
                    base.Endpoint.Contract.Operations.Find("GetDomainName").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetDomainName(primaryServer, branchParameter);
            }

            /// <summary>
            /// primaryServer and branchParameter are forwarded as given. The server array is
            /// deserialized under the raised limit.
            /// </summary>
            public Topo_BackupServer[] GetBackupServers(String primaryServer, BranchParameter[] branchParameter)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetBackupServers").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetBackupServers"));
                    base.Endpoint.Contract.Operations.Find("GetBackupServers").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetBackupServers(primaryServer, branchParameter);
            }

            /// <summary>
            /// nodeFilter and branchParameter both travel unchanged. Filtering happens in the
            /// request sent to the service, not on the client after the reply.
            /// </summary>
            public Topo_NodeInfo[] GetAllNodesInfo(String primaryServer, NodeFilter nodeFilter, BranchParameter[] branchParameter)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetAllNodesInfo").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetAllNodesInfo"));
                    base.Endpoint.Contract.Operations.Find("GetAllNodesInfo").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetAllNodesInfo(primaryServer, nodeFilter, branchParameter);
            }

            /// <summary>
            /// Same argument list and handling as GetAllNodesInfo, keyed by "GetAllVMInfo", so each
            /// of the two operations keeps its own raised limit.
            /// </summary>
            public Topo_VMInfo[] GetAllVMInfo(String primaryServer, NodeFilter nodeFilter, BranchParameter[] branchParameter)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetAllVMInfo").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetAllVMInfo"));
                    base.Endpoint.Contract.Operations.Find("GetAllVMInfo").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetAllVMInfo(primaryServer, nodeFilter, branchParameter);
            }

            /// <summary>
            /// Returns the whole device list in one reply under the raised limit. No filter
            /// argument is sent, unlike the node and VM queries above.
            /// </summary>
            public Topo_DeviceInfo[] GetAllDeviceInfo(String primaryServer, BranchParameter[] branchParameter)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetAllDeviceInfo").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetAllDeviceInfo"));
                    base.Endpoint.Contract.Operations.Find("GetAllDeviceInfo").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetAllDeviceInfo(primaryServer, branchParameter);
            }

            /// <summary>
            /// Connection records for the given primaryServer come back in one array. The raised
            /// limit covers this reply independently of GetAllDeviceInfo's.
            /// </summary>
            public Topo_DeviceConnectionInfo[] GetAllDeviceConnectionInfo(String primaryServer, BranchParameter[] branchParameter)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetAllDeviceConnectionInfo").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetAllDeviceConnectionInfo"));
                    base.Endpoint.Contract.Operations.Find("GetAllDeviceConnectionInfo").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetAllDeviceConnectionInfo(primaryServer, branchParameter);
            }

            /// <summary>
            /// includeSharedDevices is passed through as is; the client-side setup is the same for
            /// either value.
            /// </summary>
            public Topo_Device[] GetDevices(String serverName, bool includeSharedDevices, BranchParameter[] branchParameter)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetDevices").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetDevices"));
                    base.Endpoint.Contract.Operations.Find("GetDevices").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetDevices(serverName, includeSharedDevices, branchParameter);
            }

            /// <summary>
            /// deviceID is sent unchanged, even though the reply is an array rather than a single
            /// device.
            /// </summary>
            public Topo_Device[] GetDevicesByID(String deviceID, BranchParameter[] branchParameter)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetDevicesByID").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetDevicesByID"));
                    base.Endpoint.Contract.Operations.Find("GetDevicesByID").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetDevicesByID(deviceID, branchParameter);
            }

            /// <summary>
            /// Takes only branchParameter. The SAN array is deserialized under the operation's own
            /// raised limit.
            /// </summary>
            public Topo_SAN[] GetSANs(BranchParameter[] branchParameter)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetSANs").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetSANs"));
                    base.Endpoint.Contract.Operations.Find("GetSANs").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetSANs(branchParameter);
            }

            /// <summary>
            /// serialno is forwarded without trimming or a null check, together with
            /// branchParameter.
            /// </summary>
            public Topo_Device[] GetChildDevices(String serialno, BranchParameter[] branchParameter)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetChildDevices").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetChildDevices"));
                    base.Endpoint.Contract.Operations.Find("GetChildDevices").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetChildDevices(serialno, branchParameter);
            }

            /// <summary>
            /// lastDays is sent without a range check, so zero or negative values reach the service
            /// as given. backupType, nodeFilter and branchParameter follow in the IDBService
            /// parameter order.
            /// </summary>
            public BackupCapacityInfo[] GetBackupCapacityInfo(int lastDays, BackupType backupType, NodeFilter nodeFilter, BranchParameter[] branchParameter)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("GetBackupCapacityInfo").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("GetBackupCapacityInfo"));
                    base.Endpoint.Contract.Operations.Find("GetBackupCapacityInfo").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                return base.Channel.GetBackupCapacityInfo(lastDays, backupType, nodeFilter, branchParameter);
            }

            /// <summary>
            /// The three arguments are written in the IDBService parameter order. message is not
            /// trimmed or length-checked here, so an empty or very long message is sent as it
            /// stands.
            /// </summary>
            public void AddEventLogIntoDB(Int64 branchID, LogSeverity severity, string message)
            {
                DataContractSerializerOperationBehavior _behavior = base.Endpoint.Contract.Operations.Find("AddEventLogIntoDB").Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (_behavior == null)
                {
                    _behavior = new DataContractSerializerOperationBehavior(base.Endpoint.Contract.Operations.Find("AddEventLogIntoDB"));
                    base.Endpoint.Contract.Operations.Find("AddEventLogIntoDB").Behaviors.Add(_behavior);
                }
                _behavior.MaxItemsInObjectGraph = Int32.MaxValue;

                base.Channel.AddEventLogIntoDB(branchID, severity, message);
            }

            #endregion
        }
    }
}
