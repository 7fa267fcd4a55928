/*
 * Provides report and query calls that each run against a new DBServiceInternal built from the
 * binding and endpoint address given to the constructor. Every public method follows the same
 * path: create the inner object, forward its arguments to the matching operation, return the
 * result, and in finally close it, or abort it when it is faulted or Close fails. No inner object
 * outlives a call, so the only state shared between calls is the two stored fields and the Fault
 * subscribers. When anything in a call throws, IsUserWantToContinue raises Fault with the
 * exception and channel state before that exception leaves the method; with no subscriber the
 * helper throws it itself.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using Common.Utilities;

namespace ObmeLix.CommunicationFoundation.Client
{
    public partial class DBService
    {
        /// <summary>
        /// Raised synchronously from IsUserWantToContinue, at most once per failed call, on the
        /// thread that made the call. A handler can set Renew on the argument, which becomes the
        /// helper's return value; an exception thrown by a handler is swallowed there. Whether
        /// anyone subscribes decides which throw statement sends the exception on: see
        /// IsUserWantToContinue.
        /// </summary>
        public event EventHandler<OperationExecuptionArgument> Fault;

        /// <summary>
        /// Assigned in the constructor and read by every method here to build a new
        /// DBServiceInternal for each call; the same Binding instance is handed to all of them.
        /// </summary>
        private Binding _binding;
        /// <summary>
        /// The endpoint each per-call inner object is built with; like _binding, it is checked for
        /// null only in the constructor.
        /// </summary>
        private EndpointAddress _remoteAddress;

        /// <summary>
        /// Only stores the two values; nothing is created or contacted here, so a bad binding or
        /// address surfaces only when a method builds its DBServiceInternal or calls through it.
        /// </summary>
        public DBService(Binding binding, EndpointAddress remoteAddress)
        {
            // Both arguments are required because every method passes them straight into the
            // DBServiceInternal constructor; rejecting null here keeps that failure out of the
            // Fault path.
            if (binding == null)
                throw new ArgumentNullException("binding");

            if (remoteAddress == null)
                throw new ArgumentNullException("remoteAddress");

            _binding = binding;
            _remoteAddress = remoteAddress;
        }

        /// <summary>
        /// Reports a failed call to Fault subscribers and returns the argument's Renew value. With
        /// no subscriber it throws e itself, which leaves the caller's catch block at once, so the
        /// caller's throw; never runs. With subscribers, an exception thrown by a handler is
        /// swallowed and false is returned. Every caller follows this call with throw;, so the same
        /// exception object reaches the public method's caller in both cases.
        /// </summary>
        private bool IsUserWantToContinue(Exception e, ICommunicationObject channel)
        {
            if (Fault == null)
                throw e;

            // The try covers handler code: without it, a handler that throws would replace the
            // exception being reported, and the caller would rethrow the handler's exception
            // instead.
            try
            {
                // The argument carries the exception and the channel state at the time of failure
                // (Created when the client could not even be built), so handlers can tell a
                // faulted channel from one that was never opened.
                OperationExecuptionArgument argument = new OperationExecuptionArgument(e, channel == null ? CommunicationState.Created : channel.State);
                // Handlers run in subscription order on this thread, so a slow handler delays the
                // exception reaching the public method's caller.
                Fault(this, argument);

                // Renew is read after every handler has run on the same argument object.
                return argument.Renew;
            }
            catch
            {                
            }

            // Reached only when a handler threw.
            return false;
        }

        /// <summary>
        /// Closes the channel; a faulted channel, or one whose Close fails, is aborted instead, so
        /// an exception raised by the call is not replaced.
        /// </summary>
        private static void CloseOrAbort(ICommunicationObject channel)
        {
            try
            {
                // Close on a faulted communication object throws, so the faulted state is tested
                // first and sent straight to Abort.
                if (channel.State == CommunicationState.Faulted)
                    channel.Abort();
                else
                    channel.Close();
            }
            catch
            {
                // Close can fail, for example on a timeout or a communication error; catching that
                // here keeps the finally blocks that call this method from replacing the call's
                // own result or exception, and Abort releases the object without a further
                // exchange.
                channel.Abort();
            }
        }

        /// <summary>
        /// First of the forwarding methods; all later ones repeat this shape with only the inner
        /// operation and its arguments changing. The local starts as null so the catch and finally
        /// can tell whether the inner object was ever built, and that object lives for exactly this
        /// one call.
        /// </summary>
        public int CheckLicense(string primaryServer)
        {
            DBServiceInternal dbService = null;
            try
            {
                // If this constructor throws, dbService stays null: the catch then reports state
                // Created and the finally skips closing.
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                // The return value is computed before the finally runs, and any failure of Close
                // is swallowed inside CloseOrAbort, so closing cannot lose a result already
                // received.
                return dbService.CheckLicense(primaryServer);
            }
            catch (Exception e)
            {
                // Runs for any exception type, whether it comes from the inner object's
                // constructor or from the operation itself.
                IsUserWantToContinue(e, dbService);
                // The bare throw rethrows the original exception with its stack trace; it is
                // reached only when Fault has subscribers.
                throw;
            }
            finally
            {
                // Runs after either the return or the rethrow; the null test covers a constructor
                // that failed.
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// Returns the inner call's array as received; this wrapper adds no null or empty handling,
        /// and neither do the other array-returning methods below.
        /// </summary>
        public ushort[] GetAllMediaDesityCodes()
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetAllMediaDesityCodes();
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// Takes no arguments; like CheckLicense it still builds and closes a separate inner object
        /// for this single call.
        /// </summary>
        public int GetWeeklyRetentionDays()
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetWeeklyRetentionDays();
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// parameters is forwarded as given, null included; nothing here checks its contents.
        /// </summary>
        public double GetBackupSizeInGBLastWeek(BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetBackupSizeInGBLastWeek(parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// The four arguments pass through unchanged in the same order; the result is either
        /// returned or replaced by the rethrown exception, never by a default value.
        /// </summary>
        public BackupStatusReport QueryBackupStatusReport(int days, BackupType backupType, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.QueryBackupStatusReport(days, backupType, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// status is a JSStatusExtention here, while GetBackupJobStatusReportJobInfoList takes a
        /// JSStatus; each is forwarded unchanged to its own inner operation.
        /// </summary>
        public BackupStatusNodeInfo[] QueryNodeListForBackupStatusOfNodesDetail(int days, BackupType backupType, JSStatusExtention status, int dayIndex, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.QueryNodeListForBackupStatusOfNodesDetail(days, backupType, status, dayIndex, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// total is an out parameter filled by the inner call and holds a value only after a normal
        /// return; on any exception the method throws instead. Takes a single long branchId rather
        /// than a BranchParameter array.
        /// </summary>
        public BackupStatusOfNodesLogRecord[] QueryBackupStatusOfNodesLogRecord(int days, BackupType backupType, string agentHost, int dayIndex, LogType types, Pagination pagination, out int total, bool isForLastJobOnly, long branchId)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                // out total passes straight through, so C#'s definite-assignment rule for the out
                // parameter is met by the inner call on every normal return.
                return dbService.QueryBackupStatusOfNodesLogRecord(days, backupType, agentHost, dayIndex, types, pagination, out total, isForLastJobOnly, branchId);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// nodes is a second result delivered through out alongside the returned array; as with
        /// total above, it is only meaningful when the method returns normally.
        /// </summary>
        public BackupStatusDetail[] QueryBackupStatusDetail(int days, BackupType backupType, out NodeBackedupStatus[] nodes, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                // If the inner call throws, control goes to the catch and nodes is never read by
                // the caller.
                return dbService.QueryBackupStatusDetail(days, backupType, out nodes, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// Takes only a node filter; no BranchParameter array is passed for this report.
        /// </summary>
        public LastFullBackupReport QueryLastFullBackupReport(NodeFilter nodeFilter)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.QueryLastFullBackupReport(nodeFilter);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
       
        /// <summary>
        /// top and days are forwarded with no range check here, so zero or negative values reach
        /// the inner operation as they are.
        /// </summary>
        public NodeFailsReport[] QueryTopBackupFailedNodes(int top, int days, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.QueryTopBackupFailedNodes(top, days, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// isFastest is forwarded as given; this wrapper does not sort or trim the returned array.
        /// </summary>
        public NodePerformanceReport[] QueryTopPerformanceNodes(int top, int days, bool isFastest, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.QueryTopPerformanceNodes(top, days, isFastest, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// Takes the same four arguments as QueryWorkloadDetailReport; the two differ only in the
        /// inner operation called and the result type.
        /// </summary>
        public WorkloadReport[] QueryWorkloadReport(int days, BackupMethod method, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.QueryWorkloadReport(days, method, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }

        /// <summary>
        /// domainName is passed unchanged, null or empty included.
        /// </summary>
        public string[] GetCurrentDomainServers(string domainName, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetCurrentDomainServers(domainName, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
       
        /// <summary>
        /// Takes the same arguments as GetBackupJobStatusReportDayByDay; only the inner operation
        /// and the result type differ. jobNamePattern passes through as a plain string, with no
        /// matching or escaping done here.
        /// </summary>
        public BackupJobStatusReport[] GetBackupJobStatusReport(int days, string serverName, BackupType backupType, string jobNamePattern, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetBackupJobStatusReport(days, serverName, backupType, jobNamePattern, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// Adds status and dayIndex to the arguments of GetBackupJobStatusReport and forwards all
        /// eight in declaration order.
        /// </summary>
        public BackupJobStatusJobInfo[] GetBackupJobStatusReportJobInfoList(int days, string serverName, BackupType backupType, JSStatus status, int dayIndex, string jobNamePattern, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetBackupJobStatusReportJobInfoList(days, serverName, backupType, status, dayIndex, jobNamePattern, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// Like QueryBackupStatusOfNodesLogRecord, it takes pagination and a single branchId and
        /// reports total through out, which holds a value only after a normal return.
        /// </summary>
        public BackupJobStatusLogRecord[] GetBackupJobStatusReportLogRecord(int days, int commonJobId, int dayIndex, LogType types, Pagination pagination, out int total, long branchId)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetBackupJobStatusReportLogRecord(days, commonJobId, dayIndex, types, pagination, out total, branchId);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }

        /// <summary>
        /// Same argument list and forwarding order as GetBackupJobStatusReport above.
        /// </summary>
        public BackupJobStatusReportDayByDay[] GetBackupJobStatusReportDayByDay(int days, string serverName, BackupType backupType, string jobNamePattern, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetBackupJobStatusReportDayByDay(days, serverName, backupType, jobNamePattern, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// Same argument list as QueryWorkloadReport, forwarded in the same order to a different
        /// inner operation.
        /// </summary>
        public WorkloadDetailReport[] QueryWorkloadDetailReport(int days, BackupMethod method, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.QueryWorkloadDetailReport(days, method, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// The parameter named BackupMethod shares its type's name; inside the body that name
        /// refers to the parameter, which is what gets forwarded.
        /// </summary>
        public RTORPONodeStatistics GetRTORPONodes(string BackupHostName,BackupMethod BackupMethod, int days, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetRTORPONodes(BackupHostName, BackupMethod, days, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// Same arguments as GetRTORPONodes plus mtype, which is inserted before nodeFilter in the
        /// forwarded call.
        /// </summary>
        public RTORPONodeDetail[] GetRTORPONodesDetail(string BackupHostName, BackupMethod BackupMethod, int days,
                                                        MediaType mtype, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetRTORPONodesDetail(BackupHostName, BackupMethod, days, mtype, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// Forwards to the inner QueryRPONodesDaily, so the public name and the inner operation
        /// name differ here; a search for one will not find the other.
        /// </summary>
        public RPONode[] GetRPONodesDaily(string bkpServerName, int days, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.QueryRPONodesDaily(bkpServerName, days, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }

        }
        
        /// <summary>
        /// The seven arguments are forwarded in declaration order, with no validation of any of
        /// them in this wrapper.
        /// </summary>
        public RPONodeDetail[] QueryRPONodesDetail(string bkpServerName, int days, MediaType mType, BackupMethod bkpMethod, int dayIndex, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.QueryRPONodesDetail(bkpServerName, days, mType, bkpMethod, dayIndex, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }

        }
        
        /// <summary>
        /// recPointsNum and order pass through unchanged; this wrapper applies no limit or ordering
        /// of its own to the result.
        /// </summary>
        public RecoveryPointNode[] QueryRecoveryPoints(int recPointsNum, int days, Relation order, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.QueryRecoveryPoints(recPointsNum, days, order, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// Takes a single branchId instead of a BranchParameter array, and no node filter.
        /// </summary>
        public RecoveryPointDetail[] QueryRecoveryPointDetails(string nodeName, int days, long branchId)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.QueryRecoveryPointDetails(nodeName, days, branchId);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// dayCount is forwarded unchanged, with no check here for zero or negative values.
        /// </summary>
        public NodeWhoseLastBackupFailed[] QueryNodesWhoseLastBackupFailed(int dayCount, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.QueryNodesWhoseLastBackupFailed(dayCount, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }

        /// <summary>
        /// Takes only a node filter, like QueryLastFullBackupReport and CPUReport_GetSummaryByOS.
        /// </summary>
        public NodeInfo[] GetAllNodes(NodeFilter nodeFilter)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.GetAllNodes(nodeFilter);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// osName and servicePackVersion are forwarded as given, null included, ahead of the filter
        /// and branch parameters.
        /// </summary>
        public OSR_NodeOSInfo[] OSR_QueryNodeOSInfo(string osName, string servicePackVersion, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.OSR_QueryNodeOSInfo(osName, servicePackVersion, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// The three DR_ methods take the same days, nodeFilter and parameters arguments, and each
        /// forwards to the inner operation of the same name.
        /// </summary>
        public DR_NodeDRStatus[] DR_GetNodeStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.DR_GetNodeStatus(days, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        public DR_NodesWithoutDRStatus[] DR_GetNodesWithoutDRStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.DR_GetNodesWithoutDRStatus(days, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }

        /// <summary>
        /// dbService is again declared before the try, so a constructor failure leaves it null for
        /// the catch and finally.
        /// </summary>
        public DR_NodesWithDRStatus[] DR_GetNodesWithDRStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;

            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.DR_GetNodesWithDRStatus(days, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// The three ENCR_ methods share the DR_ argument list; each builds and closes its own
        /// inner object, so calling them one after another creates three separate inner objects.
        /// </summary>
        public ENCR_TapeEncryptionStatus[] ENCR_GetTapesByEncryptionStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.ENCR_GetTapesByEncryptionStatus(days, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        public ENCR_TapeWithEncryptedSessionsStatus[] ENCR_GetTapeStatusWithEncryptedSessions(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.ENCR_GetTapeStatusWithEncryptedSessions(days, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        public ENCR_TapeWithoutEncryptedSessionsStatus[] ENCR_GetTapeStatusWithoutEncryptedSessions(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.ENCR_GetTapeStatusWithoutEncryptedSessions(days, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// memSize is forwarded unchanged; this wrapper neither checks nor converts it.
        /// </summary>
        public MemR_MemoryReportData[] MemR_QueryMemory(int memSize, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.MemR_QueryMemory(memSize, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }

        /// <summary>
        /// The three NER_ methods repeat the argument list and forwarding of the ENCR_ methods.
        /// </summary>
        public NER_NodeEncryptionStatus[] NER_GetNodeEncryptionStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.NER_GetNodeEncryptionStatus(days, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        public NER_NodeWithEncryptedSessionsStatus[] NER_GetNodeStatusWithEncryptedSessions(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.NER_GetNodeStatusWithEncryptedSessions(days, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        public NER_NodeWithoutEncryptedSessionsStatus[] NER_GetNodeStatusWithoutEncryptedSessions(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.NER_GetNodeStatusWithoutEncryptedSessions(days, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// Takes no days argument; only the filter and branch parameters are forwarded.
        /// </summary>
        public SnapShortR_SnapShortData[] SnapShortR_QuerySnapShortData(NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.SnapShortR_QuerySnapShortData(nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// Both percentages are forwarded as given; nothing here checks that they lie between 0 and
        /// 100 or that From does not exceed To.
        /// </summary>
        public VolumeR_VolumeReportData[] VolumeR_QueryVolumes(int freeSpacePercentFrom, int freeSpacePercentTo, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.VolumeR_QueryVolumes(freeSpacePercentFrom, freeSpacePercentTo, nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// Same two-argument shape as SnapShortR_QuerySnapShortData.
        /// </summary>
        public DiskR_DiskReportData[] DiskR_QueryDisks(NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.DiskR_QueryDisks(nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// The only CPUReport method here without a BranchParameter array; its sibling below
        /// forwards both arguments.
        /// </summary>
        public CPUReport_SummaryByOS[] CPUReport_GetSummaryByOS(NodeFilter nodeFilter)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.CPUReport_GetSummaryByOS(nodeFilter);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
        
        /// <summary>
        /// Last of the forwarding methods; like every one above, a failure raises Fault at most
        /// once and then leaves with the original exception, and the inner object is closed or
        /// aborted before the method exits.
        /// </summary>
        public CPUReport_SummaryByNumOfCPUs[] CPUReport_GetSummaryByNumOfCPUs(NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            DBServiceInternal dbService = null;
            try
            {
                dbService = new DBServiceInternal(_binding, _remoteAddress);
                return dbService.CPUReport_GetSummaryByNumOfCPUs(nodeFilter, parameters);
            }
            catch (Exception e)
            {
                IsUserWantToContinue(e, dbService);
                throw;
            }
            finally
            {
                if (dbService != null)
                    CloseOrAbort(dbService);
            }
        }
    }
}
