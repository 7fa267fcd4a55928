/*
 * Forwards each dashboard query or setting to a remote service. Each method builds a fresh
 * DBServiceInternal from the shared _binding and _remoteAddress, calls the same-named operation
 * with its arguments unchanged, and returns that result. No client outlives its call: every method
 * that creates one closes it in a finally block through CloseOrAbort, after the remote call has
 * returned or thrown, and skips the close when construction failed and sClient is still null.
 * Errors take one of three routes. Most methods hand any exception to IsUserWantToContinue and
 * rethrow it as is. The SRM and preference methods wrap a FaultException in ServiceException and
 * send only CommunicationException to IsUserWantToContinue. The methods from GetBranchSitesEx
 * onward have no catch, and CheckDatabase turns a failure of GetBranchSitesEx into false.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.ServiceModel.Channels;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
namespace ObmeLix.CommunicationFoundation.Client
{
    public partial class DBService
    {
        /// <summary>
        /// Passes all five arguments, including the parameters array, to the remote operation
        /// without checking them. It returns the array it gets back unchanged. Nothing here
        /// validates topNodes or the filters, and null arguments are not rejected locally.
        /// </summary>
        public NodeUnchangedFileStatisticData[] GetNodesLargestUnchangedFileStatistics(int topNodes, NodeUnchangedFileTopFilter topFilter, DurationFilterMode durationFilter, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            // Declared outside the try so the catch and finally blocks can reach it. It stays null
            // if the DBServiceInternal constructor throws, which is why the finally tests for null
            // and why IsUserWantToContinue may receive null.
            DBServiceInternal sClient = null;
            try
            {
                // A new client is created for every call and nothing is shared between calls, so a
                // channel left faulted by an earlier failure is never reused here.
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                // The remote result is evaluated before the finally block runs, so the caller
                // still gets the array even though the client is closed right after the return.
                return sClient.GetNodesLargestUnchangedFileStatistics(topNodes, topFilter, durationFilter, nodeFilter, parameters);
            }
            catch (Exception ex)
            {
                // The catch block runs before the finally block, so IsUserWantToContinue sees the
                // client while it is still open or faulted. Its return value is discarded, and the
                // next line rethrows whatever it decides, so it can react to the failure but
                // cannot suppress it.
                this.IsUserWantToContinue(ex, sClient);
                // A bare throw keeps the original stack trace and exception type. Writing throw ex
                // would restart the trace at this line.
                throw;
            }
            finally
            {
                if (sClient != null)
                {
                    // A Close that fails aborts the channel instead, so it cannot replace
                    // whatever the try block produced.
                    CloseOrAbort(sClient);
                }
            }
        }
        /// <summary>
        /// A void pass-through. The info object goes to the remote SetNodeTierInfo as given, so
        /// success shows only as the absence of an exception.
        /// </summary>
        public void SetNodeTierInfo(NodeTierInfo info)
        {
            DBServiceInternal sClient = null;
            try
            {
                // The binding and remote address are read again on every call, so a change to
                // either field affects the next method call, not one already running.
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                sClient.SetNodeTierInfo( info);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                if (sClient != null)
                {
                    CloseOrAbort(sClient);
                }
            }
        }
        
        /// <summary>
        /// EnableAgentFilter, DisableAgentFilter and IsAgentFilterEnabled each open their own
        /// client. Enabling and then checking the flag therefore costs two round trips with no
        /// client state carried between them.
        /// </summary>
        public void EnableAgentFilter()
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                sClient.EnableAgentFilter();
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                if (sClient != null)
                {
                    CloseOrAbort(sClient);
                }
            }
        }

        /// <summary>
        /// Mirrors EnableAgentFilter with the same catch-and-rethrow handling. Calling it twice in
        /// a row makes two independent remote calls.
        /// </summary>
        public void DisableAgentFilter()
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                sClient.DisableAgentFilter();
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                if (sClient != null)
                {
                    CloseOrAbort(sClient);
                }
            }
        }

        /// <summary>
        /// Returns the remote flag directly. No value is cached on this side, so every call asks
        /// the service again.
        /// </summary>
        public bool IsAgentFilterEnabled()
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.IsAgentFilterEnabled();
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                if (sClient != null)
                {
                    CloseOrAbort(sClient);
                }
            }
        }
        /// <summary>
        /// Unlike the list queries around it, this one takes a single branchId instead of a
        /// BranchParameter array. agentNodeName, days and nodeFilter are forwarded without local
        /// checks.
        /// </summary>
        public DedupeNodeDetail[] QueryNodeDetailForDedupeStatus(string agentNodeName, int days, NodeFilter nodeFilter, long branchId)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.QueryNodeDetailForDedupeStatus(agentNodeName, days, nodeFilter, branchId);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                if (sClient != null)
                {
                    CloseOrAbort(sClient);
                }
            }
        }


        /// <summary>
        /// isBenefitFromDedupe, days, nodeFilter and parameters are forwarded as given. This call
        /// and QueryNodeDetailForDedupeStatus are independent and use separate clients.
        /// </summary>
        public DedupeStatusNode[] QueryNodeNamesForDedupeStatus(int days, bool isBenefitFromDedupe, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.QueryNodeNamesForDedupeStatus(days, isBenefitFromDedupe, nodeFilter, parameters);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                if (sClient != null)
                {
                    CloseOrAbort(sClient);
                }
            }
        }
        /// <summary>
        /// The first of six methods whose catches tell failure types apart. A service-side
        /// FaultException becomes a ServiceException, while other communication failures go through
        /// IsUserWantToContinue.
        /// </summary>
        public SRMConfiguration GetSRMConfiguration()
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetSRMConfiguration();
            }
            catch (FaultException ex)
            {
                // The fault's code name and reason text become the ServiceException's data, and
                // the FaultException itself is kept as the inner exception. IsUserWantToContinue
                // is not called on this path.
                throw new ServiceException(ex.Code.Name, ex.Reason.ToString(), ex);
            }
            catch (CommunicationException ex)
            {
                // Reached only for communication failures that are not faults. FaultException
                // derives from CommunicationException and is caught above; swapping the two
                // clauses would not compile. Exceptions of other types, such as TimeoutException,
                // match neither clause and leave the method without IsUserWantToContinue.
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                // CloseOrAbort aborts a faulted channel; anything still thrown while closing is
                // swallowed, so it cannot replace the exception already leaving the method.
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Same fault handling as GetSRMConfiguration. The config object is sent as given and
        /// nothing comes back, so a completed call is the only sign of success.
        /// </summary>
        public void SetSRMConfiguration(SRMConfiguration config)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                sClient.SetSRMConfiguration(config);
            }
            catch (FaultException ex)
            {
                // A service-side fault reaches callers of the SRM and preference methods as
                // ServiceException, not as the WCF fault type. Code that catches FaultException
                // around these calls will therefore not see it.
                throw new ServiceException(ex.Code.Name, ex.Reason.ToString(), ex);
            }
            catch (CommunicationException ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                // The empty catch discards anything thrown while closing. When the remote call
                // succeeded, this also hides close failures entirely, and the caller gets a normal
                // return.
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Takes no arguments and returns nothing. A failure to start surfaces only as a
        /// ServiceException or a rethrown communication exception.
        /// </summary>
        public void StartSRMProbing()
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                sClient.StartSRMProbing();
            }
            catch (FaultException ex)
            {
                throw new ServiceException(ex.Code.Name, ex.Reason.ToString(), ex);
            }
            catch (CommunicationException ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Status is read in a separate call from StartSRMProbing, each with its own client. A
        /// caller polling for status therefore opens and closes a client per poll.
        /// </summary>
        public SRMProberStatus GetSRMProberStatus()
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetSRMProberStatus();
            }
            catch (FaultException ex)
            {
                throw new ServiceException(ex.Code.Name, ex.Reason.ToString(), ex);
            }
            catch (CommunicationException ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }


        /// <summary>
        /// userId and preferenceInfo are forwarded unchanged. At this layer the preference string
        /// is opaque: it is not parsed, trimmed or size-checked.
        /// </summary>
        public void SavePreferece(int userId, string preferenceInfo)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                sClient.SavePreferece(userId, preferenceInfo);
            }
            catch (FaultException ex)
            {
                throw new ServiceException(ex.Code.Name, ex.Reason.ToString(), ex);
            }
            catch (CommunicationException ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Returns the string stored for userId exactly as the service sends it. No default is
        /// substituted here when nothing is stored.
        /// </summary>
        public string GetPreference(int userId)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetPreference(userId);
            }
            catch (FaultException ex)
            {
                throw new ServiceException(ex.Code.Name, ex.Reason.ToString(), ex);
            }
            catch (CommunicationException ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }


        /// <summary>
        /// Returns to catch-all handling, now paired with a finally that swallows close errors.
        /// Every exception type, FaultException included, reaches IsUserWantToContinue and is
        /// rethrown unwrapped, unlike the ServiceException wrapping used just above.
        /// </summary>
        public AgentLicensingData[] GetAgentLicesingData(BranchParameter[] parameters)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetAgentLicesingData(parameters);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// No local version information is used; the VersionInfo comes entirely from the remote
        /// call.
        /// </summary>
        public VersionInfo GetServerVersion()
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetServerVersion();
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Fetched over its own client, separate from GetServerVersion, so comparing the two
        /// versions takes two round trips.
        /// </summary>
        public DashboardVersion GetDashboardVersion()
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetDashboardVersion();
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Boolean here is the same type as bool elsewhere in the file. The answer is passed back
        /// straight from the service.
        /// </summary>
        public Boolean IsMaintenanceTimeDue()
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.IsMaintenanceTimeDue();
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Tests connectivity by fetching branch sites without group info and discarding them.
        /// Whether that round trip completes is the whole test.
        /// </summary>
        public bool CheckDatabase()
        {
            try
            {
                // GetBranchSitesEx has no catch of its own, so a failure reaches this method
                // without IsUserWantToContinue being called. Its own finally has already closed
                // the client by the time the catch below runs.
                GetBranchSitesEx(false);
            }
            catch
            {
                // The untyped catch takes every exception. A service fault, a timeout or an error
                // while building the client all yield false here rather than propagating.
                return false;
            }

            // Reached only when the call returned normally. An empty site array still counts as
            // success because the result is never inspected.
            return true;
        }

        /// <summary>
        /// days, nodeFilter and parameters pass through untouched, and the status items are
        /// returned as the service sends them.
        /// </summary>
        public MediaAssuranceStatusItem[] GetMediaAssuranceStatus(
             int days,
             NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetMediaAssuranceStatus(days, nodeFilter, parameters);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Takes the same days, nodeFilter and parameters as GetMediaAssuranceStatus plus a
        /// statusType, all forwarded unchanged. The two calls use separate clients.
        /// </summary>
        public MediaAssuranceNode[] GetMediaAssuranceNodeList(MediaAssuranceStatusType statusType,
            int days,
            NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetMediaAssuranceNodeList(statusType, days, nodeFilter, parameters);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Narrows by a single nodeName and branchId instead of a filter and parameter array.
        /// statusType and days are forwarded as given.
        /// </summary>
        public MediaAssuranceReportSession[] GetMediaAssuranceSessions(
            MediaAssuranceStatusType statusType,
            string nodeName,
            int days, long branchId)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetMediaAssuranceSessions(statusType, nodeName, days, branchId);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// result is an out parameter filled by the remote call. If that call throws, the method
        /// exits by exception, so the caller never reads result through a normal return.
        /// </summary>
        public MediaAssuranceReportSession[] GetMediaAssuranceSessionsForNodes(int days, NodeFilter nodeFilter, BranchParameter[] parameters,Pagination pagination ,out int result)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                // The out argument is passed straight through, so result holds whatever the
                // service reports, alongside the array returned for the given pagination.
                return sClient.GetMediaAssuranceSessionsForNodes(days, nodeFilter, parameters, pagination, out result);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// primaryServerName is forwarded as is, and the count comes back without adjustment. No
        /// default or floor is applied on this side.
        /// </summary>
        public int GetCountOfNodesNeedUpgrated(string primaryServerName)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetCountOfNodesNeedUpgrated(primaryServerName);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }



        #region Application data
        /// <summary>
        /// The four application-data methods (trend entry, data over a range, details at one time,
        /// and one node's data) are separate calls, each with its own client.
        /// </summary>
        public ApplicationDataEntry GetApplicationDataTrendEntry(NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetApplicationDataTrendEntry(nodeFilter, parameters);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// from and to are forwarded as given. Nothing here checks that from precedes to or
        /// converts their DateTimeKind.
        /// </summary>
        public ApplicationData[] GetApplicationData(NodeFilter nodeFilter, BranchParameter[] parameters, DateTime from, DateTime to)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetApplicationData(nodeFilter, parameters, from, to);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// appTypes is forwarded as given, including null or empty. Any filtering by application
        /// type happens remotely.
        /// </summary>
        public ApplicationDetails[] GetApplicationDetails(NodeFilter nodeFilter, BranchParameter[] parameters, DateTime time, ApplicationType[] appTypes)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetApplicationDetails(nodeFilter, parameters, time, appTypes);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Takes an ApplicationDetails object, such as one returned by GetApplicationDetails, and
        /// sends it back with the time range to get that node's data.
        /// </summary>
        public ApplicationData[] GetNodeApplicationData(ApplicationDetails detail, DateTime from, DateTime to)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetNodeApplicationData(detail, from, to);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }
        #endregion

        #region Volume trend

        /// <summary>
        /// Opens the volume trend calls. The entry comes back unchanged, and exceptions follow the
        /// same catch-all and swallowed-close handling.
        /// </summary>
        public VolumeTrendEntry GetVolumeTrendEntry(NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetVolumeTrendEntry(nodeFilter, parameters);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// excluded is forwarded as given, alongside the filter and date range. Any exclusion by
        /// its keys is applied remotely, not here.
        /// </summary>
        public VolumeTrendData[] GetVolumeTrendData(NodeFilter nodeFilter, BranchParameter[] parameters, System.DateTime from, System.DateTime to, VolumeDataKey[] excluded)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetVolumeTrendData(nodeFilter, parameters, from, to, excluded);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Queries by branchId, nodeName and a single time point rather than by filter and
        /// parameter array.
        /// </summary>
        public VolumeTrendDetails[] GetVolumeTrendDetails(long branchId, string nodeName, System.DateTime time)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetVolumeTrendDetails(branchId, nodeName, time);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        #endregion

        /// <summary>
        /// The CPU, disk, memory and NIC groups each have three calls: a trend for a filter and
        /// parameters, details at one time, and one node's trend for a detail object and date
        /// range. All twelve are plain pass-throughs, each with its own client.
        /// </summary>
        public TrendLineData GetCPUUtilizationData(NodeFilter nodeFilter, BranchParameter[] parameters, DateType type)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetCPUUtilizationData(nodeFilter, parameters, type);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// time and type are forwarded unchanged, and the CPUUtilization_Details array is returned
        /// as received.
        /// </summary>
        public CPUUtilization_Details[] GetCPUUtilizationDetail(NodeFilter nodeFilter, BranchParameter[] parameters, System.DateTime time, DateType type)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetCPUUtilizationDetail(nodeFilter, parameters, time, type);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// detail is sent back to the service as received. type and the from/to range are not
        /// checked here.
        /// </summary>
        public TrendLineData GetNodeCPUTrendData(CPUUtilization_Details detail, DateType type, System.DateTime from, System.DateTime to)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetNodeCPUTrendData(detail, type, from, to);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Disk counterpart of GetCPUUtilizationData, taking the same filter, parameters and
        /// DateType.
        /// </summary>
        public TrendLineData GetDiskTrendData(NodeFilter nodeFilter, BranchParameter[] parameters, DateType type)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetDiskTrendData(nodeFilter, parameters, type);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Returns the per-item disk details for one time point, with all four arguments forwarded
        /// unchanged.
        /// </summary>
        public DiskTrendDetail[] GetDiskTrendDetails(NodeFilter nodeFilter, BranchParameter[] parameters, System.DateTime time, DateType type)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetDiskTrendDetails(nodeFilter, parameters, time, type);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Takes a DiskTrendDetail, such as one from GetDiskTrendDetails, plus a type and date
        /// range, and returns that node's trend line.
        /// </summary>
        public TrendLineData GetNodeDiskTrendData(DiskTrendDetail detail, DateType type, System.DateTime from, System.DateTime to)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetNodeDiskTrendData(detail, type, from, to);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Memory counterpart of GetDiskTrendData; the TrendLineData is returned without change.
        /// </summary>
        public TrendLineData GetMemoryTrendData(NodeFilter nodeFilter, BranchParameter[] parameters, DateType type)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetMemoryTrendData(nodeFilter, parameters, type);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Returns memory details for one time point, with all four arguments forwarded unchanged.
        /// </summary>
        public MemoryTrendDetail[] GetMemoryTrendDetails(NodeFilter nodeFilter, BranchParameter[] parameters, System.DateTime time, DateType type)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetMemoryTrendDetails(nodeFilter, parameters, time, type);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Takes a MemoryTrendDetail and a date range and returns that node's trend line as
        /// received.
        /// </summary>
        public TrendLineData GetNodeMemoryTrendData(MemoryTrendDetail detail, DateType type, System.DateTime from, System.DateTime to)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetNodeMemoryTrendData(detail, type, from, to);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// NIC counterpart of the other trend entries, taking the same filter, parameters and
        /// DateType.
        /// </summary>
        public TrendLineData GetNicTrendData(NodeFilter nodeFilter, BranchParameter[] parameters, DateType type)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetNicTrendData(nodeFilter, parameters, type);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Returns NIC details for one time point, with all four arguments forwarded unchanged.
        /// </summary>
        public NicTrendDetail[] GetNicTrendDetails(NodeFilter nodeFilter, BranchParameter[] parameters, System.DateTime time, DateType type)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetNicTrendDetails(nodeFilter, parameters, time, type);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Takes a NicTrendDetail and a date range and returns that node's trend line as received.
        /// </summary>
        public TrendLineData GetNodeNicTrendData(NicTrendDetail detail, DateType type, System.DateTime from, System.DateTime to)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetNodeNicTrendData(detail, type, from, to);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }



        /// <summary>
        /// The last method whose close errors are swallowed by an empty catch. The group names come
        /// back exactly as the service returns them.
        /// </summary>
        public string[] GetNodeGroups(BranchParameter[] parameters)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetNodeGroups(parameters);
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                try
                {
                    if (sClient != null)
                    {
                        CloseOrAbort(sClient);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// From here on Close has no try block of its own; a failing Close aborts the channel, so
        /// the original exception still surfaces.
        /// </summary>
        public BranchSite[] GetBranchSites()
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetBranchSites();
            }
            catch (Exception ex)
            {
                // Errors still go through IsUserWantToContinue and are rethrown unchanged. Only
                // the handling of close errors differs from the methods above.
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                if (sClient != null)
                {
                    CloseOrAbort(sClient);
                }
            }
        }

        /// <summary>
        /// Same handling as GetBranchSites; the BranchGroup array is returned as received.
        /// </summary>
        public BranchGroup[] GetBranchGroups()
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetBranchGroups();
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                if (sClient != null)
                {
                    CloseOrAbort(sClient);
                }
            }
        }

        /// <summary>
        /// Same handling as GetBranchSites; returns the sites the service reports as having no
        /// group.
        /// </summary>
        public BranchSite[] GetUngroupedBranchSites()
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetUngroupedBranchSites();
            }
            catch (Exception ex)
            {
                this.IsUserWantToContinue(ex, sClient);
                throw;
            }
            finally
            {
                if (sClient != null)
                {
                    CloseOrAbort(sClient);
                }
            }
        }

        /// <summary>
        /// Has no catch clause, so any exception propagates unchanged and IsUserWantToContinue is
        /// never called, though the finally still closes the client. CheckDatabase calls this with
        /// false and maps any exception to false.
        /// </summary>
        public BranchSite[] GetBranchSitesEx(bool isNeedGroupInfo)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                // isNeedGroupInfo is forwarded as given, so the same call serves both with and
                // without group data.
                return sClient.GetBranchSitesEx(isNeedGroupInfo);
            }
            finally
            {
                if (sClient != null)
                {
                    CloseOrAbort(sClient);
                }
            }
        }



        /// <summary>
        /// flag is forwarded as given. As with GetBranchSitesEx, failures propagate without
        /// IsUserWantToContinue.
        /// </summary>
        public BranchGroup[] GetBranchGroupsEx(GetBranchFlag flag)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetBranchGroupsEx(flag);
            }
            finally
            {
                if (sClient != null)
                {
                    CloseOrAbort(sClient);
                }
            }
        }

        /// <summary>
        /// Saves the whole configuration object in one call. With no catch, a failed save reaches
        /// the caller as the raw exception.
        /// </summary>
        public void SaveCentralConfiguration(CentralConfiguration config)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                sClient.SaveCentralConfiguration(config);
            }
            finally
            {
                if (sClient != null)
                {
                    CloseOrAbort(sClient);
                }
            }
        }

        /// <summary>
        /// Reads the configuration over a new client. It is not cached, so a read after
        /// SaveCentralConfiguration goes back to the service.
        /// </summary>
        public CentralConfiguration GetCentralConfiguration()
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetCentralConfiguration();
            }
            finally
            {
                if (sClient != null)
                {
                    CloseOrAbort(sClient);
                }
            }
        }
        /// <summary>
        /// branchID and setting are forwarded unchanged, and each save opens and closes its own
        /// client.
        /// </summary>
        public void SaveBranchSetting(long branchID, BranchSetting setting)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                sClient.SaveBranchSetting(branchID, setting);
            }
            finally
            {
                if (sClient != null)
                {
                    CloseOrAbort(sClient);
                }
            }
        }

        /// <summary>
        /// Returns the setting for one branchID as received. Nothing is substituted here if the
        /// service returns null.
        /// </summary>
        public BranchSetting GetBranchSetting(long branchID)
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetBranchSetting(branchID);
            }
            finally
            {
                if (sClient != null)
                {
                    CloseOrAbort(sClient);
                }
            }
        }

        /// <summary>
        /// Returns every branch's setting entry in a single call. Failures propagate raw, as in the
        /// other methods without a catch.
        /// </summary>
        public BranchSettingEntry[] GetAllBranchSetting()
        {
            DBServiceInternal sClient = null;
            try
            {
                sClient = new DBServiceInternal(this._binding, this._remoteAddress);
                return sClient.GetAllBranchSetting();
            }
            finally
            {
                if (sClient != null)
                {
                    CloseOrAbort(sClient);
                }
            }
        }
    }
}
