/*
 * Forwards each IDBService operation through a WCF ClientBase proxy nested inside DBService. Every
 * method except DataDistribution_GetServerListOnDevice first looks up its own operation
 * description by name and makes sure it carries a DataContractSerializerOperationBehavior. It then
 * raises that behavior's MaxItemsInObjectGraph to int.MaxValue and passes its arguments unchanged
 * to the typed channel, returning what the channel returns. The only state involved is the
 * endpoint's contract description, which all calls through one proxy share: the first call of an
 * operation adds the behavior, and later calls find it and set the quota again. No argument is
 * checked and no exception is caught, so faults and communication errors reach the caller
 * directly.
 */
using System.ServiceModel;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Contract;

namespace ObmeLix.CommunicationFoundation.Client
{
    public partial class DBService
    {
        private partial class DBServiceInternal : System.ServiceModel.ClientBase<IDBService>
        {


            /// <summary>
            /// Takes days, a node filter and branch parameters and returns DedupeStatus records. It
            /// is the first of many members that repeat the same preparation keyed on their own
            /// operation name. The steps inside are explained here once; later members differ only
            /// in the name string, the arguments and the result type.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.DedupeStatus[] Dedupe_QueryDedupeStatus(int days, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
            {
                // The string must equal the operation's name in the contract description exactly.
                // Find returns null when nothing matches, and the next line would then throw
                // NullReferenceException before anything is sent. Renaming the contract operation
                // without updating this string breaks only this method, and only when it is
                // called.
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("Dedupe_QueryDedupeStatus");
                // Find<T> returns the first attached behavior of that type, or null. Because the
                // description belongs to the endpoint, the behavior found here may be the one an
                // earlier call to this method added on the same proxy.
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                // This branch runs only when the operation has no serializer behavior yet. Once
                // one is added below, later calls find it, so this code never adds a second one to
                // the same operation.
                if (behavior == null)
                {
                    // The constructor ties the new behavior to this operation description, so its
                    // settings apply to this operation's messages only.
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    // Attaching the behavior to the description is what makes the quota below take
                    // effect. Without this line, the setting would go to an object nothing refers
                    // to once the method returns.
                    operationDescription.Behaviors.Add(behavior);
                }
                // Lifts the cap on how many objects the serializer will handle in one message. For
                // example, under a cap of 65,536, a reply of 40,000 records that each hold one
                // nested object counts about 80,000 items and fails with a quota error. With
                // int.MaxValue, only the binding's message-size limits still constrain the reply.
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                // Arguments go to the channel in the same order they arrive. A null nodeFilter or
                // parameters array is sent as is, and the returned array reaches the caller
                // exactly as the channel produced it.
                return base.Channel.Dedupe_QueryDedupeStatus(days, nodeFilter, parameters);
            }

            /// <summary>
            /// Takes only days and a node filter, with no BranchParameter array, unlike
            /// Dedupe_QueryDedupeStatus. Adding a parameter here also needs the matching change in
            /// IDBService, or the channel call will not compile.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.NodeWithDedupeStatus[] Dedupe_QueryNodesWithDedupeStatus(int days, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("Dedupe_QueryNodesWithDedupeStatus");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.Dedupe_QueryNodesWithDedupeStatus(days, nodeFilter);
            }
            /// <summary>
            /// Same two arguments as the method above, but a separate contract operation. Each
            /// operation therefore gets its own serializer behavior, and raising the quota for one
            /// does not raise it for the other.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.NodeWithoutDedupeStatus[] Dedupe_QueryNodesWithoutDedupeStatus(int days, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("Dedupe_QueryNodesWithoutDedupeStatus");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                // The result array goes back to the caller untouched; nothing here filters out
                // entries or checks it for null.
                return base.Channel.Dedupe_QueryNodesWithoutDedupeStatus(days, nodeFilter);
            }


            /// <summary>
            /// Has the same three-argument shape as the dedupe status query. The quota is raised
            /// before the channel call because the reply is deserialized during that call, so
            /// setting it afterwards would not affect this reply.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.DataDistributionOnMedia[] DataDistribution_QueryDataDistributionOnMediaStatus(int days, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("DataDistribution_QueryDataDistributionOnMediaStatus");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.DataDistribution_QueryDataDistributionOnMediaStatus(days, nodeFilter, parameters);
            }

            /// <summary>
            /// Prepares the call through InitializeOperation instead of the inline behavior lookup
            /// that every other member repeats. Any change to how operations are prepared must
            /// therefore be checked against that helper as well as against the inline blocks.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.DedupeStatusNode[] DataDistribution_GetServerListOnDevice(int days, ObmeLix.CommunicationFoundation.TransferObject.DeviceTypeOnMedia deviceType, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
            {
                this.InitializeOperation();
                // Four arguments pass through in order: days, deviceType, nodeFilter, parameters.
                // deviceType is not interpreted on the client.
                return base.Channel.DataDistribution_GetServerListOnDevice(days, deviceType, nodeFilter, parameters);
            }

            /// <summary>
            /// Takes one long branchId and a serverName string where the neighbouring queries take
            /// a BranchParameter array. Neither value is checked here, so a null or empty
            /// serverName reaches the service unchanged.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.DataDistributionOnDevice[] DataDistribution_QueryDataDistributionOnDeviceStatus(int days, ObmeLix.CommunicationFoundation.TransferObject.DeviceTypeOnMedia deviceType, long branchId, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, string serverName)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("DataDistribution_QueryDataDistributionOnDeviceStatus");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                // Five positional arguments. days and branchId are both numeric, so passing them
                // in each other's place at a call site can compile without warning while sending
                // different values.
                return base.Channel.DataDistribution_QueryDataDistributionOnDeviceStatus(days, deviceType, branchId, nodeFilter, serverName);
            }

            /// <summary>
            /// Sends a Schedule on behalf of userId and returns the int the service produces.
            /// Nothing on the client assigns, checks or stores that value, and the Schedule is sent
            /// in whatever state the caller left it.
            /// </summary>
            public int AddNewSchedule(int userId, ObmeLix.CommunicationFoundation.TransferObject.Schedule schedule)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("AddNewSchedule");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.AddNewSchedule(userId, schedule);
            }

            /// <summary>
            /// Fetches one Schedule by id. Although the result is a single object rather than an
            /// array, its nested members still count toward the object-graph cap, so the quota is
            /// raised here too.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.Schedule GetSchedule(int scheduleId)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("GetSchedule");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.GetSchedule(scheduleId);
            }

            /// <summary>
            /// Sends the whole Schedule and returns nothing. Success is signalled only by the
            /// channel call returning without an exception.
            /// </summary>
            public void UpdateSchedule(ObmeLix.CommunicationFoundation.TransferObject.Schedule schedule)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("UpdateSchedule");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                // No result to hand back, so the method ends as soon as the channel call returns.
                base.Channel.UpdateSchedule(schedule);
            }

            /// <summary>
            /// Passes all ids in one channel call, so n schedules cost one round trip rather than
            /// n. An empty or null array is forwarded as given, and duplicate ids are not removed
            /// on the client.
            /// </summary>
            public void DeleteSchedules(int[] scheduleIds)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("DeleteSchedules");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                base.Channel.DeleteSchedules(scheduleIds);
            }

            /// <summary>
            /// Returns the Schedule array for one userId. The reply grows with the number of
            /// schedules and their nested members, which is where the lifted quota matters.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.Schedule[] GetScheduleList(int userId)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("GetScheduleList");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.GetScheduleList(userId);
            }

            /// <summary>
            /// Forwards the filter, startIndex and count unchanged. Neither integer is
            /// range-checked here, so a negative or very large count reaches the service as
            /// written.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.LogMessage[] GetLogMessageList(ObmeLix.CommunicationFoundation.TransferObject.LogMessageFilter filter, int startIndex, int count)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("GetLogMessageList");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                // Argument order matches the signature; startIndex and count are both int, so
                // swapping them at a call site compiles but sends different values.
                return base.Channel.GetLogMessageList(filter, startIndex, count);
            }

            /// <summary>
            /// Void call keyed on userId. This class keeps no log data of its own, so an array
            /// returned earlier by GetLogMessageList stays as the caller holds it after this call.
            /// </summary>
            public void ClearLogMessages(int userId)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("ClearLogMessages");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                base.Channel.ClearLogMessages(userId);
            }
            /// <summary>
            /// Declared internal while its siblings are public; because the enclosing class is
            /// private, only code inside DBService can reach any of them either way. Takes no
            /// arguments and returns DedupePromotionNode records.
            /// </summary>
            internal ObmeLix.CommunicationFoundation.TransferObject.DedupePromotionNode[] GetMediaInfo()
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("GetMediaInfo");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.GetMediaInfo();
            }

            /// <summary>
            /// Argument order differs from the dedupe and distribution queries: nodeFilter comes
            /// first, then days, the VMType and the branch parameters. The channel call uses the
            /// same order, so callers must follow it.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.VMR_VirtualMachineStatus[] VMR_QueryVirtualMachineStatus(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, int days, ObmeLix.CommunicationFoundation.TransferObject.VMType type, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("VMR_QueryVirtualMachineStatus");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.VMR_QueryVirtualMachineStatus(nodeFilter, days, type, parameters);
            }

            /// <summary>
            /// The lookup string must match the contract's operation name character for character,
            /// including the spelling 'Reovery'. Changing only the string or only the contract
            /// makes Find return null, and the call fails before anything is sent.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.VMR_VirtualMachineRecoveryPoint[] VMR_QueryVirtualMachineReoveryPoints(string vmNodeName, int days,long branchId)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("VMR_QueryVirtualMachineReoveryPoints");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.VMR_QueryVirtualMachineReoveryPoints(vmNodeName, days, branchId);
            }
            /// <summary>
            /// masterJobId and commonJobId are both int and are forwarded in that order. Swapping
            /// them at a call site compiles silently but sends different values to the service.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.VMR_VMRecoveryPointVolume[] VMR_QueryVirtualMachineRecoveryPointVolumes(string vmNodeName, int masterJobId, int commonJobId, long branchId)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("VMR_QueryVirtualMachineRecoveryPointVolumes");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.VMR_QueryVirtualMachineRecoveryPointVolumes(vmNodeName, masterJobId, commonJobId, branchId);
            }

            /// <summary>
            /// Returns one TierNode rather than an array, yet its nested content still counts
            /// toward the object-graph cap that the lines below lift.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.TierNode GetTierNodes(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("GetTierNodes");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.GetTierNodes(nodeFilter, parameters);
            }

            /// <summary>
            /// Takes the same two arguments as GetTierNodes but is a separate operation with its
            /// own description and behavior. Raising one quota does not raise the other.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.TierNodesDetail[] GetTierNodesDetail(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("GetTierNodesDetail");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.GetTierNodesDetail(nodeFilter, parameters);
            }

            /// <summary>
            /// Parameterless read. The preparation still runs on every call, because the reply
            /// passes through this operation's serializer even when nothing is sent.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.SmtpCfg GetSmtpCfg()
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("GetSmtpCfg");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.GetSmtpCfg();
            }


         

            /// <summary>
            /// Returns a single AgentType built from a node filter and branch parameters. That type
            /// is also the first argument of GetAgentDistribution, GetAllAgentDistribution and
            /// GetAgentInformation, though this class never passes the value between them itself.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.AgentType GetAgentNameList(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("GetAgentNameList");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.GetAgentNameList(nodeFilter, parameters);
            }

            /// <summary>
            /// Forwards agentType, nodeFilter and parameters in that order and returns
            /// AgentDistribution records without changing them.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.AgentDistribution[] GetAgentDistribution(ObmeLix.CommunicationFoundation.TransferObject.AgentType agentType, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("GetAgentDistribution");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.GetAgentDistribution(agentType, nodeFilter, parameters);
            }
            /// <summary>
            /// Differs from GetAgentDistribution in its last argument, a primaryServerName string
            /// instead of a BranchParameter array, and in returning AgentDistributionWithBuildNum
            /// records. The string is not checked.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.AgentDistributionWithBuildNum[] GetAllAgentDistribution(ObmeLix.CommunicationFoundation.TransferObject.AgentType agentType, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, string primaryServerName)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("GetAllAgentDistribution");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.GetAllAgentDistribution(agentType, nodeFilter, primaryServerName);
            }

            /// <summary>
            /// minorVersion comes before majorVersion in both this signature and the channel call.
            /// A call written with the major version first still compiles: passing 5 and 2 meant as
            /// version 5.2 sends minorVersion 5 and majorVersion 2.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.AgentInformation[] GetAgentInformation(int minorVersion, int majorVersion, ObmeLix.CommunicationFoundation.TransferObject.AgentType agentType, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("GetAgentInformation");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.GetAgentInformation(minorVersion, majorVersion, agentType, nodeFilter, parameters);
            }

            /// <summary>
            /// Returns the int the service resolves from a primary server name and a user name. Its
            /// type matches the userId parameters of AddNewSchedule, GetScheduleList,
            /// ClearLogMessages and SavePreferece, but nothing here caches the value or links those
            /// calls.
            /// </summary>
            public int GetUserId(string primaryServer, string userName)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("GetUserId");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.GetUserId(primaryServer, userName);
            }

            /// <summary>
            /// Has the same nodeFilter-and-parameters shape as FCR_GetFiberCardInfo below; only the
            /// operation name and the result type differ.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.NicR_NicReportData[] NicR_QueryNics(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("NicR_QueryNics");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.NicR_QueryNics(nodeFilter, parameters);
            }

            /// <summary>
            /// Keyed on its own operation name, so its quota setting is independent of
            /// NicR_QueryNics even though both are called with the same kind of arguments.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.FCR_FiberCardInfo[] FCR_GetFiberCardInfo(ObmeLix.CommunicationFoundation.TransferObject.NodeFilter nodeFilter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("FCR_GetFiberCardInfo");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.FCR_GetFiberCardInfo(nodeFilter, parameters);
            }

            
            /// <summary>
            /// Uses the same argument pattern as VMR_QueryVirtualMachineRecoveryPointVolumes (a
            /// node name, two job ids and a branchId) but is a different operation with a different
            /// result type.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.RecoveryPointPathDetail[] QueryRecoveryPointPathDetails(string nodeName, int masterJobId, int commonJobId, long branchId)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("QueryRecoveryPointPathDetails");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.QueryRecoveryPointPathDetails(nodeName, masterJobId, commonJobId, branchId);
            }

            /// <summary>
            /// Parameterless and returns an array of NodeTierInfo. SetNodeTierInfo below sends a
            /// single entry, so writing back several entries takes one call per element.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.NodeTierInfo[] GetNodeTierInfo()
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("GetNodeTierInfo");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.GetNodeTierInfo();
            }

            /// <summary>
            /// Void call carrying one NodeTierInfo. Nothing on the client keeps the array from
            /// GetNodeTierInfo in step with what is sent here.
            /// </summary>
            public void SetNodeTierInfo(ObmeLix.CommunicationFoundation.TransferObject.NodeTierInfo info)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("SetNodeTierInfo");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                base.Channel.SetNodeTierInfo(info);
            }

            /// <summary>
            /// No arguments and no result; the preparation still runs because the operation's
            /// messages pass through its serializer behavior all the same.
            /// </summary>
            public void EnableAgentFilter()
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("EnableAgentFilter");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                base.Channel.EnableAgentFilter();
            }

            /// <summary>
            /// The counterpart of EnableAgentFilter. This class keeps no flag of its own, so
            /// neither call changes any client state.
            /// </summary>
            public void DisableAgentFilter()
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("DisableAgentFilter");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                base.Channel.DisableAgentFilter();
            }

            /// <summary>
            /// Asks the service on every call instead of remembering the last Enable or Disable
            /// made through this proxy.
            /// </summary>
            public bool IsAgentFilterEnabled()
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("IsAgentFilterEnabled");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                // The bool comes straight from the channel; the client adds no default or
                // fallback.
                return base.Channel.IsAgentFilterEnabled();
            }

            /// <summary>
            /// Reads an SRMConfiguration. The object returned is the one the channel deserialized;
            /// this class keeps no copy of it.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.SRMConfiguration GetSRMConfiguration()
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("GetSRMConfiguration");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.GetSRMConfiguration();
            }

            /// <summary>
            /// Sends the configuration as the caller built it. Nothing is merged with an earlier
            /// GetSRMConfiguration result on the client.
            /// </summary>
            public void SetSRMConfiguration(ObmeLix.CommunicationFoundation.TransferObject.SRMConfiguration config)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("SetSRMConfiguration");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                base.Channel.SetSRMConfiguration(config);
            }

            /// <summary>
            /// Void call with no arguments; this method does not wait on or report the probing's
            /// progress itself.
            /// </summary>
            public void StartSRMProbing()
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("StartSRMProbing");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                base.Channel.StartSRMProbing();
            }

            /// <summary>
            /// Returns an SRMProberStatus and is the read this class pairs with StartSRMProbing.
            /// Any polling between the two calls is left to the caller.
            /// </summary>
            public ObmeLix.CommunicationFoundation.TransferObject.SRMProberStatus GetSRMProberStatus()
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("GetSRMProberStatus");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                return base.Channel.GetSRMProberStatus();
            }

           

            /// <summary>
            /// The lookup string must match the contract's operation name exactly, including the
            /// spelling 'SavePreferece'. userId and preferenceInfo are forwarded unchanged; a null
            /// or empty preferenceInfo is not rejected here.
            /// </summary>
            public void SavePreferece(int userId, string preferenceInfo)
            {
                System.ServiceModel.Description.OperationDescription operationDescription = base.Endpoint.Contract.Operations.Find("SavePreferece");
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operationDescription);
                    operationDescription.Behaviors.Add(behavior);
                }
                behavior.MaxItemsInObjectGraph = int.MaxValue;


                base.Channel.SavePreferece(userId, preferenceInfo);
            }
        }
    }
}
