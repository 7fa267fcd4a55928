/*
 * Forwards database-service operations for CPU, VM, dedupe, data-distribution, schedule, log,
 * tier, agent and software queries to a DBServiceInternal proxy, creating a new proxy for every
 * call. Each call builds it from the shared _binding and _remoteAddress fields, passes its
 * arguments through unchanged in the same order, and returns whatever the proxy gives back. Most
 * methods send any exception to IsUserWantToContinue and then rethrow it. The schedule and
 * log-message methods instead turn a FaultException into a ServiceException, route only
 * CommunicationException through IsUserWantToContinue, and discard errors raised while closing. In
 * every method the finally block hands a created proxy to CloseOrAbort, so no proxy outlives the
 * call that made it.
 */
using System;
using System.ServiceModel;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Client
{
    public partial class DBService
    {
        /// <summary>
        /// Passes nodeFilter and parameters to the proxy method of the same name and returns its
        /// array without looking at it, so a null or empty array reaches the caller as the service
        /// sent it.
        /// </summary>
        public CPUReport_SummaryByManufacturer[] CPUReport_GetSummaryByManufacturer(NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            // Declared before the try and set to null so the catch and finally blocks can tell
            // whether construction succeeded; if the constructor throws, it stays null.
            DBServiceInternal serviceInternal = null;
            try
            {
                // Only the binding and address are shared between calls; the proxy itself is new
                // each time, so nothing left from an earlier failed call is reused here.
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                // The return value is evaluated before the finally block runs, so the result is
                // already in hand when the proxy is closed.
                return serviceInternal.CPUReport_GetSummaryByManufacturer(nodeFilter, parameters);
            }
            catch (Exception e)
            {
                // Catches every exception type, including one thrown while constructing the proxy,
                // in which case serviceInternal is passed as null. Any value this call returns is
                // ignored; the next line rethrows unless this call throws first.
                IsUserWantToContinue(e, serviceInternal);
                // A bare throw keeps the original stack trace; the finally block still runs before
                // the exception leaves the method.
                throw;
            }
            finally
            {
                // A Close that fails aborts the channel instead, so no exception from it replaces
                // one that is already leaving the try or catch block.
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Same per-call proxy pattern as CPUReport_GetSummaryByManufacturer; only the proxy method
        /// and the returned element type differ.
        /// </summary>
        public CPUReport_SummaryByArchitecture[] CPUReport_GetSummaryByArchitecture(NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.CPUReport_GetSummaryByArchitecture(nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                // Needed for the case where construction threw: there is then no proxy to close,
                // and calling CloseOrAbort with null is avoided.
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Same filter and parameter shape as the summary calls, but it returns CPUReport_Details
        /// rows rather than a summary type.
        /// </summary>
        public CPUReport_Details[] CPUReport_GetDetails(NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.CPUReport_GetDetails(nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Takes no BranchParameter array; osName and servicePack go to the proxy as plain strings,
        /// with no null or empty check here.
        /// </summary>
        public CPUReport_Details[] CPUReport_GetDetailsByOS(string osName, string servicePack, NodeFilter nodeFilter)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                // The argument order differs from the other detail calls, which put nodeFilter
                // first; it must match the proxy signature exactly.
                return serviceInternal.CPUReport_GetDetailsByOS(osName, servicePack, nodeFilter);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// numberOfCPUs is forwarded without a range check, so zero or negative counts reach the
        /// service as given.
        /// </summary>
        public CPUReport_Details[] CPUReport_GetDetailsByNumOfCPUs(int numberOfCPUs, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.CPUReport_GetDetailsByNumOfCPUs(numberOfCPUs, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// The manufacturer string is sent unchanged; no trimming or case folding is done here.
        /// </summary>
        public CPUReport_Details[] CPUReport_GetDetailsByManufacturer(string manufacturer, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.CPUReport_GetDetailsByManufacturer(manufacturer, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// dataWidth is a plain int with no validation here; any value, including zero, is passed
        /// to the proxy.
        /// </summary>
        public CPUReport_Details[] CPUReport_GetDetailsByArchitecture(int dataWidth, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.CPUReport_GetDetailsByArchitecture(dataWidth, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Takes no arguments. Because every failure is rethrown, a false result can only come from
        /// the service itself and never from a caught error.
        /// </summary>
        public bool DR_IsDROptionInstalled()
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.DR_IsDROptionInstalled();
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Parameterless call; the DedupePromotionNode array comes straight from the proxy.
        /// </summary>
        public DedupePromotionNode[] GetMediaInfo()
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetMediaInfo();
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// days and type are forwarded unchecked, so a zero or negative day count reaches the
        /// service as given.
        /// </summary>
        public VMR_VirtualMachineStatus[] VMR_QueryVirtualMachineStatus(NodeFilter nodeFilter, int days, VMType type, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.VMR_QueryVirtualMachineStatus(nodeFilter, days, type, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// The method name is kept exactly as the proxy spells it; renaming one side alone breaks
        /// the call.
        /// </summary>
        public VMR_VirtualMachineRecoveryPoint[] VMR_QueryVirtualMachineReoveryPoints(string vmNodeName, int days, long branchId)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.VMR_QueryVirtualMachineReoveryPoints(vmNodeName, days, branchId);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// masterJobId and commonJobId are both int, so swapping them would still compile; their
        /// order must match the proxy's parameter order.
        /// </summary>
        public VMR_VMRecoveryPointVolume[] VMR_QueryVirtualMachineRecoveryPointVolumes(string vmNodeName, int masterJobId, int commonJobId, long branchId)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.VMR_QueryVirtualMachineRecoveryPointVolumes(vmNodeName, masterJobId, commonJobId, branchId);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Same days, filter and parameter shape as the data-distribution query below; each returns
        /// its own element type.
        /// </summary>
        public DedupeStatus[] Dedupe_QueryDedupeStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.Dedupe_QueryDedupeStatus(days, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Has no BranchParameter array, unlike Dedupe_QueryDedupeStatus; only days and nodeFilter
        /// are sent.
        /// </summary>
        public NodeWithDedupeStatus[] Dedupe_QueryNodesWithDedupeStatus(int days, NodeFilter nodeFilter)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.Dedupe_QueryNodesWithDedupeStatus(days, nodeFilter);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Counterpart to Dedupe_QueryNodesWithDedupeStatus, with the same two arguments but a
        /// different returned element type.
        /// </summary>
        public NodeWithoutDedupeStatus[] Dedupe_QueryNodesWithoutDedupeStatus(int days, NodeFilter nodeFilter)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.Dedupe_QueryNodesWithoutDedupeStatus(days, nodeFilter);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// days, nodeFilter and parameters are forwarded in the order the proxy declares, which
        /// puts days first.
        /// </summary>
        public DataDistributionOnMedia[] DataDistribution_QueryDataDistributionOnMediaStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.DataDistribution_QueryDataDistributionOnMediaStatus(days, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// deviceType is an enum value passed as is; no check is made here that it is a defined
        /// member.
        /// </summary>
        public DedupeStatusNode[] DataDistribution_GetServerListOnDevice(int days, DeviceTypeOnMedia deviceType, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.DataDistribution_GetServerListOnDevice(days, deviceType, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Unlike most calls here, it takes a single branchId and a serverName instead of a
        /// BranchParameter array, and nodeFilter sits fourth in the argument list.
        /// </summary>
        public DataDistributionOnDevice[] DataDistribution_QueryDataDistributionOnDeviceStatus(int days, DeviceTypeOnMedia deviceType, long branchId, NodeFilter nodeFilter, string serverName)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.DataDistribution_QueryDataDistributionOnDeviceStatus(days, deviceType, branchId, nodeFilter, serverName);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }

        }

        /// <summary>
        /// Returns the int the proxy produces. Error handling here differs from the report calls
        /// above: faults are converted and only communication errors are offered to
        /// IsUserWantToContinue.
        /// </summary>
        public int AddNewSchedule(int userId, Schedule schedule)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.AddNewSchedule(userId, schedule);
            }
            catch (System.ServiceModel.FaultException fe)
            {
                // The FaultException is wrapped in a ServiceException carrying its code name and
                // reason text, with the original kept as the inner exception. IsUserWantToContinue
                // is not called for faults.
                throw new ServiceException(fe.Code.Name, fe.Reason.ToString(), fe);
            }
            catch (System.ServiceModel.CommunicationException ce)
            {
                // FaultException derives from CommunicationException, so its clause must come
                // first; in the other order the compiler rejects it as unreachable. Exception
                // types outside both clauses, such as TimeoutException, skip IsUserWantToContinue
                // but still pass through the finally block.
                IsUserWantToContinue(ce, serviceInternal);
                throw;
            }
            finally
            {
                // The empty catch discards any exception from CloseOrAbort, so a close failure can
                // neither replace the exception already leaving nor turn a successful result into
                // an error.
                try
                {
                    if (serviceInternal != null)
                    {
                        CloseOrAbort(serviceInternal);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// scheduleId is sent as given; the Schedule object returned by the proxy is passed back to
        /// the caller untouched.
        /// </summary>
        public Schedule GetSchedule(int scheduleId)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetSchedule(scheduleId);
            }
            catch (System.ServiceModel.FaultException fe)
            {
                throw new ServiceException(fe.Code.Name, fe.Reason.ToString(), fe);
            }
            catch (System.ServiceModel.CommunicationException ce)
            {
                IsUserWantToContinue(ce, serviceInternal);
                throw;
            }
            finally
            {
                try
                {
                    if (serviceInternal != null)
                    {
                        CloseOrAbort(serviceInternal);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns nothing; the only sign of success is that the method returns normally instead of
        /// throwing.
        /// </summary>
        public void UpdateSchedule(Schedule schedule)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                serviceInternal.UpdateSchedule(schedule);
            }
            catch (System.ServiceModel.FaultException fe)
            {
                throw new ServiceException(fe.Code.Name, fe.Reason.ToString(), fe);
            }
            catch (System.ServiceModel.CommunicationException ce)
            {
                IsUserWantToContinue(ce, serviceInternal);
                throw;
            }
            finally
            {
                try
                {
                    if (serviceInternal != null)
                    {
                        CloseOrAbort(serviceInternal);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The id array is forwarded as is; a null or empty array is not caught here and goes to
        /// the service unchanged.
        /// </summary>
        public void DeleteSchedules(int[] scheduleIds)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                serviceInternal.DeleteSchedules(scheduleIds);
            }
            catch (System.ServiceModel.FaultException fe)
            {
                throw new ServiceException(fe.Code.Name, fe.Reason.ToString(), fe);
            }
            catch (System.ServiceModel.CommunicationException ce)
            {
                IsUserWantToContinue(ce, serviceInternal);
                throw;
            }
            finally
            {
                try
                {
                    if (serviceInternal != null)
                    {
                        CloseOrAbort(serviceInternal);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same error handling as the other schedule calls, except that a communication failure is
        /// not rethrown.
        /// </summary>
        public Schedule[] GetScheduleList(int userId)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetScheduleList(userId);
            }
            catch (System.ServiceModel.FaultException fe)
            {
                throw new ServiceException(fe.Code.Name, fe.Reason.ToString(), fe);
            }
            catch (System.ServiceModel.CommunicationException ce)
            {
                // No rethrow follows, so control leaves the catch, the finally block closes the
                // proxy, and execution falls through to the return after the try statement.
                IsUserWantToContinue(ce, serviceInternal);
            }
            finally
            {
                try
                {
                    if (serviceInternal != null)
                    {
                        CloseOrAbort(serviceInternal);
                    }
                }
                catch
                {
                }
            }
            // Reached only after the CommunicationException handler above; callers then receive
            // null and must handle it apart from a normal list.
            return null;
        }

        /// <summary>
        /// startIndex and count go to the service unchecked; this method does no paging or bounds
        /// checks of its own.
        /// </summary>
        public LogMessage[] GetLogMessageList(LogMessageFilter filter, int startIndex, int count)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetLogMessageList(filter, startIndex, count);
            }
            catch (System.ServiceModel.FaultException fe)
            {
                throw new ServiceException(fe.Code.Name, fe.Reason.ToString(), fe);
            }
            catch (System.ServiceModel.CommunicationException ce)
            {
                IsUserWantToContinue(ce, serviceInternal);
                throw;
            }
            finally
            {
                try
                {
                    if (serviceInternal != null)
                    {
                        CloseOrAbort(serviceInternal);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Uses the fault-conversion pattern; a FaultException from the service reaches the caller
        /// as a ServiceException.
        /// </summary>
        public void ClearLogMessages(int userId)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                serviceInternal.ClearLogMessages(userId);
            }
            catch (System.ServiceModel.FaultException fe)
            {
                throw new ServiceException(fe.Code.Name, fe.Reason.ToString(), fe);
            }
            catch (System.ServiceModel.CommunicationException ce)
            {
                IsUserWantToContinue(ce, serviceInternal);
                throw;
            }
            finally
            {
                try
                {
                    if (serviceInternal != null)
                    {
                        CloseOrAbort(serviceInternal);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns a single TierNode rather than an array, and goes back to the catch-all pattern
        /// used by the report calls.
        /// </summary>
        public TierNode GetTierNodes(NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetTierNodes(nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Same arguments as GetTierNodes, but it returns an array of TierNodesDetail values.
        /// </summary>
        public TierNodesDetail[] GetTierNodesDetail(NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetTierNodesDetail(nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Parameterless; the SmtpCfg object comes straight from the proxy, and a failure is
        /// rethrown rather than returning a default.
        /// </summary>
        public SmtpCfg GetSmtpCfg()
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetSmtpCfg();
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Returns one AgentType value, the same type that GetAgentDistribution and
        /// GetAgentInformation take as input.
        /// </summary>
        public AgentType GetAgentNameList(NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetAgentNameList(nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// agentType is forwarded first, ahead of the filter and parameters, matching the proxy's
        /// signature.
        /// </summary>
        public AgentDistribution[] GetAgentDistribution(AgentType agentType, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetAgentDistribution(agentType, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Takes a primaryServerName string instead of a BranchParameter array and returns
        /// AgentDistributionWithBuildNum entries.
        /// </summary>
        public AgentDistributionWithBuildNum[] GetAllAgentDistribution(AgentType agentType, NodeFilter nodeFilter, string primaryServerName)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetAllAgentDistribution(agentType, nodeFilter, primaryServerName);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// minorVersion comes before majorVersion; both are int, so a swapped call would compile,
        /// and the order must match the proxy.
        /// </summary>
        public AgentInformation[] GetAgentInformation(int minorVersion, int majorVersion, AgentType agentType, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetAgentInformation(minorVersion, majorVersion, agentType, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Both strings are forwarded as given; the int id comes straight from the proxy, and a
        /// failed lookup raises an exception rather than a default value.
        /// </summary>
        public int GetUserId(string primaryServer, string userName)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);

                return serviceInternal.GetUserId(primaryServer, userName);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        //Host Resource Monitor -NIC
        public NicR_NicReportData[] NicR_QueryNics(NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            // Same per-call pattern as the report calls; the proxy is built inside the try so a
            // construction failure is also seen by IsUserWantToContinue.
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.NicR_QueryNics(nodeFilter, parameters);            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }
        //Host Resource Monitor -FC
        public FCR_FiberCardInfo[] FCR_GetFiberCardInfo(NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                // nodeFilter and parameters are passed through in the proxy's order and the result
                // is returned as is.
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.FCR_GetFiberCardInfo(nodeFilter, parameters);             
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }
        /// <summary>
        /// Same four-argument shape as VMR_QueryVirtualMachineRecoveryPointVolumes, with both job
        /// ids as int and the branch id as long.
        /// </summary>
        public RecoveryPointPathDetail[] QueryRecoveryPointPathDetails(string nodeName, int masterJobId, int commonJobId, long branchId)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.QueryRecoveryPointPathDetails(nodeName, masterJobId, commonJobId, branchId); 
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Parameterless; the array of NodeTierInfo is returned exactly as the proxy provides it.
        /// </summary>
        public NodeTierInfo[] GetNodeTierInfo()
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetNodeTierInfo();
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }
        //Software Installation Report
        public SoftwareReportStatistics GetSoftwareInstallationStatistics(NodeFilter nodeFilter, int notBacukupDays, BranchParameter[] parameters)
        {
            // notBacukupDays is forwarded unchecked, so zero or negative values reach the service
            // as given.
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetSoftwareInstallationStatistics(nodeFilter, notBacukupDays, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }            
        }

        /// <summary>
        /// appType and getType are enum values passed through as is, ahead of the day count, filter
        /// and parameters.
        /// </summary>
        public BranchNodeInfo[] GetSoftwareInstallationNodes(SoftwareCategory appType, SoftwareStatisticType getType, int notBacukupDays, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetSoftwareInstallationNodes(appType, getType, notBacukupDays, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Takes appType as a plain int, while GetSoftwareInstallationNodes takes a
        /// SoftwareCategory; the branchNode object is sent as given.
        /// </summary>
        public NodeAppInfo[] GetNodeApplications(BranchNodeInfo branchNode, int appType, bool getHistory, SoftwareStatisticType appStatus, int notBacukupDays, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetNodeApplications(branchNode, appType, getHistory, appStatus, notBacukupDays, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Same filter and parameter shape as the other node queries; no day count is involved.
        /// </summary>
        public BranchNodeInfo[] GetAllSoftwareNodes(NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetAllSoftwareNodes(nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// The backup flag and notBackupDays are sent before the filter, in the proxy's declared
        /// order.
        /// </summary>
        public BranchNodeInfo[] GetHyperVNodes(bool backup, int notBackupDays, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetHyperVNodes(backup, notBackupDays, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Returns BranchNodeInfo entries, like the other node queries, from only a filter and
        /// parameters.
        /// </summary>
        public BranchNodeInfo[] GetESXServerNodes(NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetESXServerNodes(nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Returns the same element type as VMR_QueryVirtualMachineStatus but selects by branchId
        /// and a host server name instead of a filter, day count and type.
        /// </summary>
        public VMR_VirtualMachineStatus[] QueryVirtualMachineStatus(long branchId, string vmHostingServer)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.QueryVirtualMachineStatus(branchId, vmHostingServer);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// notBackupDays, nodeFilter and parameters are forwarded unchanged, and the resulting
        /// NodeAppInfo array is returned as is.
        /// </summary>
        public NodeAppInfo[] GetAllApplications(int notBackupDays, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetAllApplications(notBackupDays, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Takes only the BranchParameter array; with no filter, its contents alone go to the
        /// service.
        /// </summary>
        public UnchangedFileDuration[] GetUnchangedFileDuration(BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetUnchangedFileDuration(parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }

        /// <summary>
        /// Last of the pass-through calls; it follows the same create, call, report, rethrow and
        /// close sequence as the others.
        /// </summary>
        public ExcludePattern[] GetMergeCatExclusions(BranchParameter[] parameters)
        {
            DBServiceInternal serviceInternal = null;
            try
            {
                serviceInternal = new DBServiceInternal(_binding, _remoteAddress);
                return serviceInternal.GetMergeCatExclusions(parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, serviceInternal);
                throw;
            }
            finally
            {
                if (serviceInternal != null)
                {
                    CloseOrAbort(serviceInternal);
                }
            }
        }
    }
}
