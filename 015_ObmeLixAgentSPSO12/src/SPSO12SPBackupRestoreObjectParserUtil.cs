/*
 * Classifies the nodes of a SharePoint backup/restore object tree, answers backup and restore
 * questions about them, and queries SQL Server for the instance details and space figures those
 * operations need. GetObjectDetailType runs a long first-match chain of Is* predicates over a
 * node's IBackupRestore. Most of them compare the exact runtime type name with
 * SPSO12SPBackupRestoreObjectType constants, and the rest use `is` tests or look at a node's
 * parent or first child. Some branches give the final category directly; the rest set a finer kind
 * that GetSortObjectDetailType folds into a broader category. Path helpers join node ids from the
 * root into a separator path and walk such a path back down to a node, and GetDiskSizeRequiredSum
 * adds up per-node size estimates over a subtree, using sp_spaceused through GetDatabaseInuseSize
 * and ParseDatabaseInuseSizeString. The only shared state is the set of SQL strings the static
 * constructor builds once.
 */
using System;
using System.Management;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.Backup;
using Microsoft.SharePoint.UserCode;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Apart from the constant SQL strings below the class holds no state, and every method is
    /// internal static. Callers use it as a function library over SPBackupRestoreObject nodes and
    /// the SPDatabase connections behind them.
    /// </summary>
    internal static class SPSO12SPBackupRestoreObjectParserUtil
    {
        /// <summary>
        /// Column alias for the instance-name query. The same field is used to read the column back
        /// from the result row, so the alias in the SQL and the row lookup always agree.
        /// </summary>
        static private String SQLSelectInstanceNameFiled;
        /// <summary>
        /// Column alias for the machine-name query, shared by the SQL text and the row indexer in
        /// the same way as the instance alias.
        /// </summary>
        static private String SQLSelectMachineNameFiled;
        /// <summary>
        /// Built by the static constructor from the alias field. SERVERPROPERTY('InstanceName')
        /// yields NULL on a default instance, and GetSQLServerInstanceInformation has to handle
        /// that case.
        /// </summary>
        static private String SQLSelectInstanceNameString;
        /// <summary>
        /// Returns the server's machine name as one single-row column, which becomes the host name
        /// for the service lookup.
        /// </summary>
        static private String SQLSelectMachineNameString;
        /// <summary>
        /// Holds the fixed default instance name. For a default instance it is used both as the
        /// reported instance name and as the service name.
        /// </summary>
        static private String DefaultSQLInstanceName;
        /// <summary>
        /// Prefix placed before a named instance to form its service name. For example, instance
        /// SALES gives MSSQL$SALES.
        /// </summary>
        static private String NamedSQLInstanceNamePrefix;
        /// <summary>
        /// Runs without a database argument, so it reports on the database that the connection
        /// string opens. GetDatabaseInuseSize reads the second result set it returns.
        /// </summary>
        static private String SQLExecSpaceUsedString;
        /// <summary>
        /// Runs once, before the class is first used, so every query string exists before any
        /// method builds a command. The alias fields must be set before the query strings that
        /// concatenate them. If the order were swapped, the queries would end in a bare "as" and
        /// fail on the server.
        /// </summary>
        static SPSO12SPBackupRestoreObjectParserUtil()
        {
            SPSO12Log.Verbose("Static SPSO12SPBackupRestoreObjectParserUtil::SPSO12SPBackupRestoreObjectParserUtil() Entered");
            SQLSelectInstanceNameFiled = "InstanceName";
            SQLSelectMachineNameFiled = "MachineName";
            SQLSelectInstanceNameString = "select serverproperty('InstanceName') as " + SQLSelectInstanceNameFiled;
            SQLSelectMachineNameString = "select serverproperty('MachineName') as " + SQLSelectMachineNameFiled;
            DefaultSQLInstanceName = "MSSQLSERVER";
            NamedSQLInstanceNamePrefix = "MSSQL$";
            SQLExecSpaceUsedString = "exec sp_spaceused";
            SPSO12Log.Verbose("Static SPSO12SPBackupRestoreObjectParserUtil::SPSO12SPBackupRestoreObjectParserUtil() Exited");
        }
        /// <summary>
        /// Gets the machine name and instance name of the SQL Server that hosts spDatabase, derives
        /// the Windows service name from them, and can also look up that service's launcher. Each
        /// property is read in its own round trip on the database's connection string. A failure in
        /// either query is logged and rethrown as SPSO12SQLDataClientException, so callers get one
        /// exception type for connection and query errors. Examples: an empty instance name gives
        /// MSSQLSERVER/MSSQLSERVER, and SALES gives SALES/MSSQL$SALES.
        /// </summary>
        internal static SPSO12SQLServerInstanceInformation GetSQLServerInstanceInformation(SPDatabase spDatabase)
        {
            SPSO12Log.Verbose("SPSO12SPBackupRestoreObjectParserUtil::SPSO12SQLServerInstanceInformation() Entered");
            String hostName = null;
            String instanceName = null;
            String serviceName = null;
            // Get SQL Server HostName
            try
            {
                // The command text is logged before running, so a failure can be matched to the
                // query that caused it.
                SPSO12Log.Debug("SPSO12SPBackupRestoreObjectParserUtil::SPSO12SQLServerInstanceInformation() SQL Command {0} Executing", SQLSelectMachineNameString);
                // SqlDataAdapter.Fill opens and closes the connection itself, and the using block
                // disposes the adapter afterward. A server-property SELECT always returns one row,
                // so Tables[0].Rows[0] is present when Fill succeeds.
                using (SqlDataAdapter sqlDA = new SqlDataAdapter(SQLSelectMachineNameString, spDatabase.DatabaseConnectionString))
                {
                    DataSet dataSet = new DataSet();
                    sqlDA.Fill(dataSet);
                    // The machine name comes back as text and is later passed as the host to
                    // SPSO12ServiceInformationRetriever.
                    hostName = dataSet.Tables[0].Rows[0][SQLSelectMachineNameFiled].ToString();
                }

                SPSO12Log.Debug("SPSO12SPBackupRestoreObjectParserUtil::SPSO12SQLServerInstanceInformation() SQL Command {0} Executing", SQLSelectInstanceNameString);
                // This is a second, independent round trip on the same connection string; nothing
                // from the first query is reused here.
                using (SqlDataAdapter sqlDA = new SqlDataAdapter(SQLSelectInstanceNameString, spDatabase.DatabaseConnectionString))
                {
                    DataSet dataSet = new DataSet();
                    sqlDA.Fill(dataSet);
                    // A default instance returns NULL here, which DataSet stores as DBNull.
                    // DBNull.ToString() gives an empty string, so the test after the try block
                    // compares with String.Empty rather than with null.
                    instanceName = dataSet.Tables[0].Rows[0][SQLSelectInstanceNameFiled].ToString();
                }
            }
            catch (Exception e)
            {
                // Both queries share this handler, so if the second query fails, the host name
                // already read is discarded along with it.
                SPSO12Message m = new SPSO12Message(e, SPSO12MessageSeverity.WARNING);
                SPSO12Log.Information(m, "SPSO12SPBackupRestoreObjectParserUtil.::SPSO12SQLServerInstanceInformation() Exception");
                SPSO12Log.Log(m);
                // The server address and database name are logged here so the failing connection
                // can be identified, because the rethrown exception carries only those two values.
                SPSO12Log.Debug("SPSO12SPBackupRestoreObjectParserUtil::SPSO12SQLServerInstanceInformation() SQL Command Executing Error. Database Server = {0}, Database = {1}",
                                       spDatabase.Server.Address, spDatabase.Name);
                // The original exception is only logged above. The exception thrown here is built
                // from just the server address and the database name.
                throw new SPSO12SQLDataClientException(spDatabase.Server.Address, spDatabase.Name);
            }
            SPSO12Log.Debug("SPSO12SPBackupRestoreObjectParserUtil::SPSO12SQLServerInstanceInformation() instanceName: {0}", instanceName);

            // An empty string means a default instance, as explained for the instance query.
            // Reaching this line means both queries succeeded, because any failure has already
            // left the method.
            if (instanceName.Equals(String.Empty))
            {
                // Default SQL Server Instance
                instanceName = DefaultSQLInstanceName;
                // For a default instance the instance name and the service name are the same fixed
                // value, MSSQLSERVER.
                serviceName = DefaultSQLInstanceName;
            }
            else
            {
                // Named SQL Server Instance
                serviceName = NamedSQLInstanceNamePrefix + instanceName;
            }
            SPSO12Log.Debug("SPSO12SPBackupRestoreObjectParserUtil::SPSO12SQLServerInstanceInformation() serviceName : {0}", serviceName);

            // The retriever is created even when the lookup is skipped; only the call to
            // GetServiceInfo contacts the host.
            SPSO12ServiceInformationRetriever sQLServerServiceInformationRetriever = new SPSO12ServiceInformationRetriever(hostName, serviceName);
            SPSO12ServiceInfo sQLServerServiceInfo;
            // A switch read through SPSO12Log. When it is set, no service query is made, and an
            // SPSO12ServiceInfo built from an empty string is used instead.
            if (SPSO12Log.getSkipGetSQLServerServiceInfo())
            {
                SPSO12Log.Debug("SPSO12SPBackupRestoreObjectParserUtil::SPSO12SQLServerInstanceInformation() Skip get SQL Server service info.");
                sQLServerServiceInfo = new SPSO12ServiceInfo("");
            }
            else
            {
                sQLServerServiceInfo = sQLServerServiceInformationRetriever.GetServiceInfo();
            }
            // The launcher name comes from whichever service info was chosen above. With the skip
            // switch on, it is whatever the empty-string info reports.
            SPSO12SQLServerInstanceInformation sPSO12SQLServerInstanceInformation = new SPSO12SQLServerInstanceInformation(
                    hostName,
                    instanceName,
                    serviceName,
                    sQLServerServiceInfo.LauncherName);
            SPSO12Log.Verbose("SPSO12SPBackupRestoreObjectParserUtil::SPSO12SQLServerInstanceInformation() Exited");
            return sPSO12SQLServerInstanceInformation;
        }

        /// <summary>
        /// A node counts as a backup group only when its Information is non-null and has a
        /// non-empty ObjectGroup. A null Information or an empty group means an ordinary object.
        /// </summary>
        internal static bool IsBackupGroup(SPBackupRestoreObject spBRObject)
        {
            if (spBRObject.Information != null && !String.IsNullOrEmpty(spBRObject.Information.ObjectGroup))
                return true;
            return false;
        }

        /// <summary>
        /// Builds the display name. A group is shown by its group name in square brackets, so group
        /// Jobs becomes [Jobs]; any other node uses its own Name, which may be null if the node has
        /// none.
        /// </summary>
        internal static String GetObjectName(SPBackupRestoreObject spBRObject)
        {
            String name = null;
            if (IsBackupGroup(spBRObject))
            {
                name = "[" + spBRObject.Information.ObjectGroup + "]";
            }
            else
            {
                name = spBRObject.Name;
            }
            return name;
        }

        /// <summary>
        /// Returns the full name of the runtime type behind the node, the same string that most Is*
        /// predicates compare. IBackupRestore must not be null, or GetType throws
        /// NullReferenceException.
        /// </summary>
        internal static String GetObjectFullTypeName(SPBackupRestoreObject spBRObject)
        {
            return spBRObject.IBackupRestore.GetType().ToString();
        }

        /// <summary>
        /// Folds a fine-grained kind into the broader category that GetObjectDetailType returns.
        /// Many kinds share one category; for example, TranslationServiceApplicationProxy and
        /// AppManagementServiceApplicationProxy both give IISWebServiceApplicationProxy. A kind
        /// with no case here, Unknown included, falls to the default and comes back as Unknown.
        /// </summary>
        internal static SPSO12SPBackupRestoreObjectDetailType GetSortObjectDetailType(
            SPSO12SPBackupRestoreObjectSmallDetailType smallType)
        {
            SPSO12Log.Verbose("SPSO12SPBackupRestoreObjectParserUtil::GetSortObjectDetailType() Entered");
            SPSO12SPBackupRestoreObjectDetailType detailType = SPSO12SPBackupRestoreObjectDetailType.Unknown;
            SPSO12SPBackupRestoreObjectSmallDetailType tempType = smallType;
            // Case labels listed together share one category. A new kind added to
            // GetObjectDetailType also needs a case here, or it maps to Unknown.
            switch (tempType)
            {
                case SPSO12SPBackupRestoreObjectSmallDetailType.StateService:
                case SPSO12SPBackupRestoreObjectSmallDetailType.InfoPathFormsServiceSetting:
                    // The state service and the forms service settings share
                    // ServiceCanConfigOnlyBak, unlike the other services, which map to
                    // IISWebService.
                    detailType = SPSO12SPBackupRestoreObjectDetailType.ServiceCanConfigOnlyBak;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.SecureStoreService:
                case SPSO12SPBackupRestoreObjectSmallDetailType.MetadataWebService:
                case SPSO12SPBackupRestoreObjectSmallDetailType.WebAnalyticWebService:
                case SPSO12SPBackupRestoreObjectSmallDetailType.WordServicesFileConversionService:
                case SPSO12SPBackupRestoreObjectSmallDetailType.BusinessDataCatalogService:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserProfileService:
                case SPSO12SPBackupRestoreObjectSmallDetailType.AccessServerWebService:
                case SPSO12SPBackupRestoreObjectSmallDetailType.ExcelServerWebService:
                    // These services, from secure store to Excel, all give IISWebService.
                    detailType = SPSO12SPBackupRestoreObjectDetailType.IISWebService;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.MetadataWebServiceProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.VisioGraphicsServiceProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.BusinessDataCatalogServiceProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserProfileServiceProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SearchWebServiceManagerServiceProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.WordServiceProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SecureStoreServiceProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.WebAnalyticsServiceProxy:
                    // Service-level proxies give IISWebServiceProxy, except the state service
                    // proxy just below, which gets the plainer ServiceProxy.
                    detailType = SPSO12SPBackupRestoreObjectDetailType.IISWebServiceProxy;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.StateServiceProxy:
                    detailType = SPSO12SPBackupRestoreObjectDetailType.ServiceProxy;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.InfoPathFormsServices:
                    detailType = SPSO12SPBackupRestoreObjectDetailType.InfoPathFormsServices;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.MossConversionService:
                case SPSO12SPBackupRestoreObjectSmallDetailType.VisioGraphicsService:
                    // The two conversion and Visio services share IISWebServiceCanConfigOnlyBak,
                    // which keeps them apart from the IISWebService group above.
                    detailType = SPSO12SPBackupRestoreObjectDetailType.IISWebServiceCanConfigOnlyBak;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.SharePointAdminDiagnosticsService:
                case SPSO12SPBackupRestoreObjectSmallDetailType.OfficeWebAdminDiagnosticsService:
                case SPSO12SPBackupRestoreObjectSmallDetailType.OfficeServerAdminDiagnosticsService:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SPRSDiagnosticsService:
                case SPSO12SPBackupRestoreObjectSmallDetailType.CeresDiagnosticsAdminDiagnosticsService:
                    // All five diagnostics services fold into one category,
                    // DiagnosticsServiceBase.
                    detailType = SPSO12SPBackupRestoreObjectDetailType.DiagnosticsServiceBase;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.SPUserCodeService:
                    // The user-code service is the only kind mapped to
                    // WindowsServiceCanConfigOnlyBak.
                    detailType = SPSO12SPBackupRestoreObjectDetailType.WindowsServiceCanConfigOnlyBak;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.SPBackupRestoreSharedServices:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SPBackupRestoreSharedServicesApplications:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SPBackupRestoreSharedServicesProxies:
                    // The three shared-services container kinds (services, applications, proxies)
                    // fold into PersistedUpgradableObject.
                    detailType = SPSO12SPBackupRestoreObjectDetailType.PersistedUpgradableObject;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.ApplicationRegistryService:
                    detailType = SPSO12SPBackupRestoreObjectDetailType.Service;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.SSPUserProfileApplication:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SecureStoreServiceApplication:
                case SPSO12SPBackupRestoreObjectSmallDetailType.MetadataWebServiceApplication:
                case SPSO12SPBackupRestoreObjectSmallDetailType.WebAnalyticsServiceApplication:
                case SPSO12SPBackupRestoreObjectSmallDetailType.GSSSearchServiceApplication:
                case SPSO12SPBackupRestoreObjectSmallDetailType.WordServiceApplication:
                case SPSO12SPBackupRestoreObjectSmallDetailType.BusinessDataCatalogServiceApplication:
                case SPSO12SPBackupRestoreObjectSmallDetailType.AccessServerWebServiceApplication:
                case SPSO12SPBackupRestoreObjectSmallDetailType.ExcelServerWebServiceApplication:
                case SPSO12SPBackupRestoreObjectSmallDetailType.BIMonitoringServiceApplication:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SPSecurityTokenServiceApplication:
                case SPSO12SPBackupRestoreObjectSmallDetailType.WorkManagementServiceApplication:
                case SPSO12SPBackupRestoreObjectSmallDetailType.AccessServicesWebServiceApplication:
                case SPSO12SPBackupRestoreObjectSmallDetailType.TranslationServiceApplication:
                case SPSO12SPBackupRestoreObjectSmallDetailType.PowerPointConversionServiceApplication:
                case SPSO12SPBackupRestoreObjectSmallDetailType.AppManagementServiceApplication:
                    // The service applications served over IIS share IISWebServiceApplication,
                    // including the user profile application, whose kind is named
                    // SSPUserProfileApplication.
                    detailType = SPSO12SPBackupRestoreObjectDetailType.IISWebServiceApplication;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.StateServiceApplication:
                    // The state service application gets its own category,
                    // ServiceApplicationCanConfigOnlyBak, instead of IISWebServiceApplication.
                    detailType = SPSO12SPBackupRestoreObjectDetailType.ServiceApplicationCanConfigOnlyBak;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.MetadataWebServiceApplicationProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.VisioGraphicsServiceApplicationProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.BusinessDataCatalogServiceApplicationProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserProfileApplicationProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.WordServiceApplicationProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SecureStoreServiceApplicationProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.WebAnalyticsServiceApplicationProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.BIMonitoringServiceApplicationProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.WorkManagementServiceApplicationProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.AccessServicesWebServiceApplicationProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.TranslationServiceApplicationProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.PowerPointConversionServiceApplicationProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.AccessServerWebServiceApplicationProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.AppManagementServiceApplicationProxy:
                    // Application-level proxies for IIS-hosted applications share
                    // IISWebServiceApplicationProxy. The state and search proxies each get their
                    // own category just below.
                    detailType = SPSO12SPBackupRestoreObjectDetailType.IISWebServiceApplicationProxy;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.StateServiceApplicationProxy:
                    detailType = SPSO12SPBackupRestoreObjectDetailType.ServiceApplicationProxyCanConfigOnlyBak;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.SearchServiceApplicationProxy:
                    detailType = SPSO12SPBackupRestoreObjectDetailType.SearchServiceApplicationProxy;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.SPLicenseEntityMappingManager:
                case SPSO12SPBackupRestoreObjectSmallDetailType.InfoPathFormsServiceDataConnectionLibrary:
                case SPSO12SPBackupRestoreObjectSmallDetailType.InfoPathFormsServiceFormTemplates:
                case SPSO12SPBackupRestoreObjectSmallDetailType.InfoPathFormsServiceExemptUserAgents:
                    // The license mapping manager is grouped with the three InfoPath collections
                    // under PersistedChildCollection.
                    detailType = SPSO12SPBackupRestoreObjectDetailType.PersistedChildCollection;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.WordViewingServiceApplication:
                case SPSO12SPBackupRestoreObjectSmallDetailType.VisioGraphicsServiceApplication:
                    // The word viewing and Visio applications share
                    // IISWebServiceApplicationCanConfigOnlyBak, which keeps them apart from the
                    // IISWebServiceApplication group.
                    detailType = SPSO12SPBackupRestoreObjectDetailType.IISWebServiceApplicationCanConfigOnlyBak;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.ApplicationRegistryServiceApplication:
                    detailType = SPSO12SPBackupRestoreObjectDetailType.ServiceApplication;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.SPUserCodePopularityLoadBalancerProvider:
                    detailType = SPSO12SPBackupRestoreObjectDetailType.UserCodeLoadBalancerProvider;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.SearchServiceApplicationBRAdminComponent:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SearchServiceApplicationBRCrawlComponent:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SearchServiceApplicationBRQueryComponent:
                case SPSO12SPBackupRestoreObjectSmallDetailType.BRTopologyComponent:
                case SPSO12SPBackupRestoreObjectSmallDetailType.BRIndexComponent:
                    // The search admin, crawl, query, topology and index components all fold into
                    // BRSearchComponect.
                    detailType = SPSO12SPBackupRestoreObjectDetailType.BRSearchComponect;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationAlternateUrlCollection:
                    detailType = SPSO12SPBackupRestoreObjectDetailType.UserWebApplicationAlternateUrlCollection;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.SearchServiceApplicationBRIndexPartition:
                    detailType = SPSO12SPBackupRestoreObjectDetailType.SearchServiceApplicationBRIndexPartition;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.StateDatabase:
                    detailType = SPSO12SPBackupRestoreObjectDetailType.StateDatabase;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.PeopleProfileDatabase:
                case SPSO12SPBackupRestoreObjectSmallDetailType.PeopleSynchronizationDatabase:
                case SPSO12SPBackupRestoreObjectSmallDetailType.PeopleSocialDatabase:
                    // The three people databases (profile, synchronization, social) share
                    // BaseDataBase.
                    detailType = SPSO12SPBackupRestoreObjectDetailType.BaseDataBase;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobWorkflowFailover:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobUnpublish:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobSolutionDailyResourceUsage:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobAuditLogTrimming:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobPropogateVariationPage:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobChangeLogExpiration:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobDeadSiteDelete:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobImmediateAlerts:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobSolutionResourceUsageUpdate:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobRecycleBinCleanup:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobSiteInventoryUsageCollection:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobUsageAnalysis:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobDiskQuotaWarning:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobSolutionResourceUsageLog:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobWorkflowAutoClean:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobUpgradeWorkItem:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobSiteDeletion:
                case SPSO12SPBackupRestoreObjectSmallDetailType.IisWebServiceEndpoint:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobSubscriberTimer:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobUpdateHiddenList:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobCreateVariationPage:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobCreateVariationSite:
                case SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobCreateVariationHierarchies:
                case SPSO12SPBackupRestoreObjectSmallDetailType.PeopleJobLanguageSynchronization:
                case SPSO12SPBackupRestoreObjectSmallDetailType.PeopleJobILMProfileSynchronization:
                case SPSO12SPBackupRestoreObjectSmallDetailType.PeopleJobUserProfileChange:
                case SPSO12SPBackupRestoreObjectSmallDetailType.PeopleJobUserProfileImport:
                case SPSO12SPBackupRestoreObjectSmallDetailType.PeopleJobUserProfileChangeCleanup:
                case SPSO12SPBackupRestoreObjectSmallDetailType.PeopleJobMySiteEmail:
                case SPSO12SPBackupRestoreObjectSmallDetailType.PeopleJobAudienceCompilation:
                case SPSO12SPBackupRestoreObjectSmallDetailType.PeopleJobSocialRatingSync:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SPDefaultSolutionValidator:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SPUserCodeExecutionTier:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SPResourceMeasure:
                case SPSO12SPBackupRestoreObjectSmallDetailType.ExpirationJobDefinition:
                case SPSO12SPBackupRestoreObjectSmallDetailType.HoldReportJobDefinition:
                case SPSO12SPBackupRestoreObjectSmallDetailType.PolicyUpdatesJobDefinition:
                case SPSO12SPBackupRestoreObjectSmallDetailType.RecordsRepositoryJobDefinition:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SearchAndProcessWIJD:
                case SPSO12SPBackupRestoreObjectSmallDetailType.BulkWorkflowWIJD:
                case SPSO12SPBackupRestoreObjectSmallDetailType.DocIdEnableWorkItemJobDefinition:
                case SPSO12SPBackupRestoreObjectSmallDetailType.DocIdWorkItemJobDefinition:
                case SPSO12SPBackupRestoreObjectSmallDetailType.DocumentSetMetadataSyncJobDefinition:
                case SPSO12SPBackupRestoreObjectSmallDetailType.ActivityFeedCleanupUPAJob:
                case SPSO12SPBackupRestoreObjectSmallDetailType.ActivityFeedUPAJob:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SocialDataMaintenanceJob:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SPFileFragmentsTableCleanupJobDefinition:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SPFileFragmentsUserDataDeletionJob:
                case SPSO12SPBackupRestoreObjectSmallDetailType.PreservationJobDefinition:
                case SPSO12SPBackupRestoreObjectSmallDetailType.EducationBulkOperationJob:
                case SPSO12SPBackupRestoreObjectSmallDetailType.VideoQueryRuleProvisionerJobDefinition:
                case SPSO12SPBackupRestoreObjectSmallDetailType.ProjectPolicyTeamMailBoxJobDefinition:
                case SPSO12SPBackupRestoreObjectSmallDetailType.TranslationExportTimerJobDefinition:
                case SPSO12SPBackupRestoreObjectSmallDetailType.DocumentSetTemplateUpdateJobDefinition:
                case SPSO12SPBackupRestoreObjectSmallDetailType.PropagateListItemJob:
                case SPSO12SPBackupRestoreObjectSmallDetailType.PersistedNavigationTermSetSyncJobDefinition:
                case SPSO12SPBackupRestoreObjectSmallDetailType.TranslationImportTimerJobDefinition:
                    // BackupGroup collects the timer-job kinds together with several kinds that
                    // are not jobs: IisWebServiceEndpoint, SPDefaultSolutionValidator,
                    // SPUserCodeExecutionTier and SPResourceMeasure.
                    detailType = SPSO12SPBackupRestoreObjectDetailType.BackupGroup;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.InfoPathFormsServiceExemptUserAgent:
                    detailType = SPSO12SPBackupRestoreObjectDetailType.InfoPathFormsServiceExemptUserAgent;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.SecureStoreServiceDatabase:
                case SPSO12SPBackupRestoreObjectSmallDetailType.EnterpriseMetadataWebServiceApplicationDataBase:
                case SPSO12SPBackupRestoreObjectSmallDetailType.WordServicesFileConversionApplicationDataBase:
                case SPSO12SPBackupRestoreObjectSmallDetailType.BusinessDataCatalogServiceDataBase:
                case SPSO12SPBackupRestoreObjectSmallDetailType.ApplicationRegistryServiceDatabase:
                case SPSO12SPBackupRestoreObjectSmallDetailType.BIMonitoringServiceDatabase:
                case SPSO12SPBackupRestoreObjectSmallDetailType.AppManagementServiceDatabase:
                case SPSO12SPBackupRestoreObjectSmallDetailType.TranslationServicesQueueDatabase:
                    // The service databases listed here give SPDatabaseCantSelectBak, while the
                    // two web analytics databases just below give plain SPDatabase. The only thing
                    // that decides between them is which case list a kind appears in.
                    detailType = SPSO12SPBackupRestoreObjectDetailType.SPDatabaseCantSelectBak;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.WebAnalyticsWebServiceStagingDataBase:
                case SPSO12SPBackupRestoreObjectSmallDetailType.WebAnalyticsWebServiceReportingDataBase:
                    detailType = SPSO12SPBackupRestoreObjectDetailType.SPDatabase;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.GSSSearchServiceApplicationPropertyStoreDataBase:
                case SPSO12SPBackupRestoreObjectSmallDetailType.GSSSearchServiceApplicationCrawlStoreDataBase:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SearchLinksDatabase:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SearchAnalyticsReportingDatabase:
                    // The property store, crawl store, links and analytics reporting databases
                    // give SearchDatabaseCantSelectBak. The search admin database, next, is the
                    // only kind mapped to SearchDatabase.
                    detailType = SPSO12SPBackupRestoreObjectDetailType.SearchDatabaseCantSelectBak;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.GSSSearchServiceApplicationDataBase:
                    detailType = SPSO12SPBackupRestoreObjectDetailType.SearchDatabase;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.WorkflowServiceProxy:
                case SPSO12SPBackupRestoreObjectSmallDetailType.ApplicationRegistryServiceApplicationProxy:
                    // The workflow service proxy and the application registry application proxy
                    // share ServiceApplicationProxy.
                    detailType = SPSO12SPBackupRestoreObjectDetailType.ServiceApplicationProxy;
                    break;
                case SPSO12SPBackupRestoreObjectSmallDetailType.SPClaimEncodingManager:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SPSecurityTokenServiceManager:
                case SPSO12SPBackupRestoreObjectSmallDetailType.SPClaimProviderManager:
                    // The three claims and token managers share PersistedObject.
                    detailType = SPSO12SPBackupRestoreObjectDetailType.PersistedObject;
                    break;
                default:
                    // Unmatched kinds keep the initial Unknown.
                    break;
            }
            SPSO12Log.Verbose("SPSO12SPBackupRestoreObjectParserUtil::GetSortObjectDetailType() Exited");
            return detailType;
        }

        /// <summary>
        /// Classifies a node by trying its predicates in a fixed order and stopping at the first
        /// one that matches. A branch either sets the final category directly or sets a
        /// fine-grained kind that GetSortObjectDetailType then folds. If nothing matches, both stay
        /// Unknown and Unknown is returned. Most predicates call GetType on IBackupRestore, so the
        /// node must carry one. Example: a node whose type name equals
        /// StateServiceApplicationProxyType gets the kind StateServiceApplicationProxy, which folds
        /// to ServiceApplicationProxyCanConfigOnlyBak.
        /// </summary>
        internal static SPSO12SPBackupRestoreObjectDetailType GetObjectDetailType(SPBackupRestoreObject spBRObject)
        {
            SPSO12Log.Verbose("SPSO12SPBackupRestoreObjectParserUtil::GetObjectDetailType() Entered");
            SPSO12SPBackupRestoreObjectDetailType detailType = SPSO12SPBackupRestoreObjectDetailType.Unknown;
            // Holds the fine-grained kind. It stays Unknown when a branch sets detailType
            // directly, and that tells the final step whether to fold.
            SPSO12SPBackupRestoreObjectSmallDetailType smallType = SPSO12SPBackupRestoreObjectSmallDetailType.Unknown;
            // Judege Root Node
            if (IsSPFarm(spBRObject))
            {
                // The farm test uses `is`, so a null IBackupRestore yields false here. The
                // name-based tests that follow would throw on a null IBackupRestore instead.
                detailType = SPSO12SPBackupRestoreObjectDetailType.Farm;
            }
            else if (IsSPConfigDatabase(spBRObject))
            {
                detailType = SPSO12SPBackupRestoreObjectDetailType.ConfigurationDatabase;
            }
            else if (IsUserWebService(spBRObject))
            {
                // The two SPWebService tests are complementary because both look only at the first
                // child, so exactly one of them claims any web service node and their order does
                // not matter.
                detailType = SPSO12SPBackupRestoreObjectDetailType.UserWebService;
            }
            else if (IsWSSAdministrationWebService(spBRObject))
            {
                detailType = SPSO12SPBackupRestoreObjectDetailType.WSSAdministrationWebService;
            }
            else if (IsSharedResourceProvider(spBRObject))
            {
                detailType = SPSO12SPBackupRestoreObjectDetailType.SharedServiceProvider;
            }
            else if (IsSearchService(spBRObject))
            {
                detailType = SPSO12SPBackupRestoreObjectDetailType.GlobalSearchSettings;
            }
            else if (IsSsoDatabase(spBRObject))
            {
                detailType = SPSO12SPBackupRestoreObjectDetailType.SsoDatabase;
            }
            else if (IsSPSearchService(spBRObject))
            {
                detailType = SPSO12SPBackupRestoreObjectDetailType.WSSServicesSearch;
            }
            else if (IsFormsServiceBackup(spBRObject))
            {
                // Service-level nodes come next. Each of these branches only records a kind, and
                // the category is fixed by the fold after the chain.
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.InfoPathFormsServices;
            }
            else if (IsSecureStoreService(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SecureStoreService;
            }
            else if (IsMossConversionService(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.MossConversionService;
            }
            else if (IsVisioGraphicsService(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.VisioGraphicsService;
            }
            else if (IsMetadataWebService(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.MetadataWebService;
            }
            else if (IsWebAnalyticWebService(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.WebAnalyticWebService;
            }
            else if (IsMetadataWebServiceProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.MetadataWebServiceProxy;
            }
            else if (IsWordService(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.WordServicesFileConversionService;
            }
            else if (IsBdcService(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.BusinessDataCatalogService;
            }
            else if (IsVisioGraphicsServiceProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.VisioGraphicsServiceProxy;
            }
            else if (IsSharePointAdminDiagnosticsService(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SharePointAdminDiagnosticsService;
            }
            else if (IsBdcServiceProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.BusinessDataCatalogServiceProxy;
            }
            else if (IsStateService(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.StateService;
            }
            else if (IsStateServiceProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.StateServiceProxy;
            }
            else if (IsUserProfileService(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserProfileService;
            }
            else if (IsUserProfileServiceProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserProfileServiceProxy;
            }
            else if (IsAccessServerWebService(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.AccessServerWebService;
            }
            else if (IsSearchWebServiceManagerServiceProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SearchWebServiceManagerServiceProxy;
            }
            else if (IsWordServiceProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.WordServiceProxy;
            }
            else if (IsExcelServerWebService(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.ExcelServerWebService;
            }
            else if (IsSecureStoreServiceProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SecureStoreServiceProxy;
            }
            else if (IsWebAnalyticsServiceProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.WebAnalyticsServiceProxy;
            }
            else if (IsOfficeWebAdminDiagnosticsService(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.OfficeWebAdminDiagnosticsService;
            }
            else if (IsOfficeServerAdminDiagnosticsService(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.OfficeServerAdminDiagnosticsService;
            }
            else if (IsSPUserCodeService(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SPUserCodeService;
            }
            else if (IsSPBackupRestoreSharedServices(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SPBackupRestoreSharedServices;
            }
            else if (IsSPBackupRestoreSharedServicesApplications(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SPBackupRestoreSharedServicesApplications;
            }
            else if (IsSPBackupRestoreSharedServicesProxies(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SPBackupRestoreSharedServicesProxies;
            }
            else if (IsApplicationRegistryService(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.ApplicationRegistryService;
            }
            else if (IsSPRSDiagnosticsService(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SPRSDiagnosticsService;
            }
            else if (IsWorkflowServiceProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.WorkflowServiceProxy;
            }
            else if (IsSPLicenseEntityMappingManager(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SPLicenseEntityMappingManager;
            }
            else if (IsCeresDiagnosticsAdminDiagnosticsService(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.CeresDiagnosticsAdminDiagnosticsService;
            }
            else if (IsUserWebApplication(spBRObject))
            {
                detailType = SPSO12SPBackupRestoreObjectDetailType.UserWebApplication;
            }
            else if (IsSPAdministrationWebApplication(spBRObject))
            {
                detailType = SPSO12SPBackupRestoreObjectDetailType.WSSAdministrationWebApplication;
            }
            else if (IsSSPAdministrationWebApplication(spBRObject))
            {
                detailType = SPSO12SPBackupRestoreObjectDetailType.SSPAdministrationWebApplication;
            }
            else if (IsSharedDatabase(spBRObject))
            {
                detailType = SPSO12SPBackupRestoreObjectDetailType.SSPDatabase;
            }
            else if (IsUserProfileApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SSPUserProfileApplication;
            }
            else if (IsSessionStateSharedApplication(spBRObject))
            {
                detailType = SPSO12SPBackupRestoreObjectDetailType.SSPSessionStateSharedApplication;
            }
            else if (IsSearchSharedApplication(spBRObject))
            {
                detailType = SPSO12SPBackupRestoreObjectDetailType.SSPSearchIndex;
            }
            else if (IsSPSearchServiceInstance(spBRObject))
            {
                detailType = SPSO12SPBackupRestoreObjectDetailType.WSSSearchinstance;
            }
            else if (IsProjectPSISharedApplication(spBRObject))
            {
                detailType = SPSO12SPBackupRestoreObjectDetailType.ProjectPSISharedApplication;
            }
            else if (IsFormsService(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.InfoPathFormsServiceSetting;
            }
            else if (IsDataConnectionFileCollection(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.InfoPathFormsServiceDataConnectionLibrary;
            }
            else if (IsFormTemplateCollection(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.InfoPathFormsServiceFormTemplates;
            }
            else if (IsExemptUserAgentCollection(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.InfoPathFormsServiceExemptUserAgents;
            }
            else if (IsSecureStoreServiceApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SecureStoreServiceApplication;
            }
            else if (IsConversionServiceApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.WordViewingServiceApplication;
            }
            else if (IsVisioGraphicsServiceApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.VisioGraphicsServiceApplication;
            }
            else if (IsMetadataWebServiceApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.MetadataWebServiceApplication;
            }
            else if (IsWebAnalyticsServiceApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.WebAnalyticsServiceApplication;
            }
            else if (IsMetadataWebServiceApplicationProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.MetadataWebServiceApplicationProxy;
            }
            else if (IsSearchServiceApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.GSSSearchServiceApplication;
            }
            else if (IsWordServiceApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.WordServiceApplication;
            }
            else if (IsBdcServiceApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.BusinessDataCatalogServiceApplication;
            }
            else if (IsVisioGraphicsServiceApplicationProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.VisioGraphicsServiceApplicationProxy;
            }
            else if (IsBdcServiceApplicationProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.BusinessDataCatalogServiceApplicationProxy;
            }
            else if (IsStateServiceApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.StateServiceApplication;
            }
            else if (IsStateServiceApplicationProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.StateServiceApplicationProxy;
            }
            else if (IsUserProfileApplicationProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserProfileApplicationProxy;
            }
            else if (IsAccessServerWebServiceApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.AccessServerWebServiceApplication;
            }
            else if (IsSearchServiceApplicationProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SearchServiceApplicationProxy;
            }
            else if (IsWordServiceApplicationProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.WordServiceApplicationProxy;
            }
            else if (IsExcelServerWebServiceApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.ExcelServerWebServiceApplication;
            }
            else if (IsSecureStoreServiceApplicationProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SecureStoreServiceApplicationProxy;
            }
            else if (IsWebAnalyticsServiceApplicationProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.WebAnalyticsServiceApplicationProxy;
            }
            else if (IsBIMonitoringServiceApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.BIMonitoringServiceApplication;
            }
            else if (IsBIMonitoringServiceApplicationProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.BIMonitoringServiceApplicationProxy;
            }
            else if (IsApplicationRegistryServiceApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.ApplicationRegistryServiceApplication;
            }
            else if (IsSPUserCodePopularityLoadBalancerProvider(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SPUserCodePopularityLoadBalancerProvider;
            }
            else if (IsUserWebApplicationContentDatabase(spBRObject))
            {
                detailType = SPSO12SPBackupRestoreObjectDetailType.UserWebApplicationContentDatabase;
            }
            else if (IsWSSAdministrationWebApplicationContentDatabase(spBRObject))
            {
                detailType = SPSO12SPBackupRestoreObjectDetailType.WSSAdministrationWebApplicationContentDatabase;
            }
            else if (IsSSPAdministrationWebApplicationContentDatabase(spBRObject))
            {
                detailType = SPSO12SPBackupRestoreObjectDetailType.SSPAdministrationWebApplicationContentDatabase;
            }
            else if (IsSearchSharedDatabase(spBRObject))
            {
                detailType = SPSO12SPBackupRestoreObjectDetailType.SSPSearchIndexDatabase;
            }
            else if (IsSPSearchDatabase(spBRObject))
            {
                detailType = SPSO12SPBackupRestoreObjectDetailType.WSSSearchInstanceDatabase;
            }
            else if (IsExemptUserAgent(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.InfoPathFormsServiceExemptUserAgent;
            }
            else if (IsSecureStoreServiceDatabase(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SecureStoreServiceDatabase;
            }
            else if (IsSPWorkflowFailOverJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobWorkflowFailover;
            }
            else if (IsUnpublishJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobUnpublish;
            }
            else if (IsSPSolutionDailyResourceUsageJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobSolutionDailyResourceUsage;
            }
            else if (IsSPAuditLogTrimmingJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobAuditLogTrimming;
            }
            else if (IsPropogateVariationPageJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobPropogateVariationPage;
            }
            else if (IsSPChangeLogJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobChangeLogExpiration;
            }
            else if (IsSPDeadSiteDeleteJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobDeadSiteDelete;
            }
            else if (IsSPImmediateAlertsJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobImmediateAlerts;
            }
            else if (IsSPSolutionResourceUsageUpdateJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobSolutionResourceUsageUpdate;
            }
            else if (IsSPRecycleBinCleanupJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobRecycleBinCleanup;
            }
            else if (IsSPSiteInventoryCollectionJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobSiteInventoryUsageCollection;
            }
            else if (IsSPUsageAnalysisJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobUsageAnalysis;
            }
            else if (IsSPDiskQuotaWarningJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobDiskQuotaWarning;
            }
            else if (IsSPSolutionResourceUsageLogJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobSolutionResourceUsageLog;
            }
            else if (IsSPWorkflowAutoCleanJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobWorkflowAutoClean;
            }
            else if (IsMetadataWebServiceDatabase(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.EnterpriseMetadataWebServiceApplicationDataBase;
            }
            else if (IsWebAnalyticsStagerDatabase(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.WebAnalyticsWebServiceStagingDataBase;
            }
            else if (IsWebAnalyticsWarehouseDatabase(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.WebAnalyticsWebServiceReportingDataBase;
            }
            else if (IsSearchAdminDatabase(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.GSSSearchServiceApplicationDataBase;
            }
            else if (IsSearchPropertyStoreDatabase(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.GSSSearchServiceApplicationPropertyStoreDataBase;
            }
            else if (IsSearchGathererDatabase(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.GSSSearchServiceApplicationCrawlStoreDataBase;
            }
            else if (IsQueueDatabase(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.WordServicesFileConversionApplicationDataBase;
            }
            else if (IsBdcServiceDatabase(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.BusinessDataCatalogServiceDataBase;
            }
            else if (IsBRAdminComponent(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SearchServiceApplicationBRAdminComponent;
            }
            else if (IsStateDatabase(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.StateDatabase;
            }
            else if (IsProfileDatabase(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.PeopleProfileDatabase;
            }
            else if (IsSynchronizationDatabase(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.PeopleSynchronizationDatabase;
            }
            else if (IsSocialDatabase(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.PeopleSocialDatabase;
            }
            else if (IsBRIndexPartition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SearchServiceApplicationBRIndexPartition;
            }
            else if (IsBRCrawlComponent(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SearchServiceApplicationBRCrawlComponent;
            }
            else if (IsSPAlternateUrlCollection(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationAlternateUrlCollection;
            }
            else if (IsSPUpgradeWorkItemJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobUpgradeWorkItem;
            }
            else if (IsSPSiteDeletionJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobSiteDeletion;
            }
            else if (IsSPIisWebServiceEndpoint(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.IisWebServiceEndpoint;
            }
            else if (IsSubscriberTimerJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobSubscriberTimer;
            }
            else if (IsUpdateHiddenListJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobUpdateHiddenList;
            }
            else if (IsCreateVariationPageJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobCreateVariationPage;
            }
            else if (IsCreateVariationSiteJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobCreateVariationSite;
            }
            else if (IsCreateVariationHierarchiesJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.UserWebApplicationJobCreateVariationHierarchies;
            }
            else if (IsLanguageSynchronizationJob(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.PeopleJobLanguageSynchronization;
            }
            else if (IsILMProfileSynchronizationJob(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.PeopleJobILMProfileSynchronization;
            }
            else if (IsUserProfileChangeJob(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.PeopleJobUserProfileChange;
            }
            else if (IsUserProfileImportJob(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.PeopleJobUserProfileImport;
            }
            else if (IsUserProfileChangeCleanupJob(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.PeopleJobUserProfileChangeCleanup;
            }
            else if (IsMySiteEmailJob(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.PeopleJobMySiteEmail;
            }
            else if (IsAudienceCompilationJob(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.PeopleJobAudienceCompilation;
            }
            else if (IsSocialRatingSyncJob(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.PeopleJobSocialRatingSync;
            }
            else if (IsSPDefaultSolutionValidator(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SPDefaultSolutionValidator;
            }
            else if (IsSPUserCodeExecutionTier(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SPUserCodeExecutionTier;
            }
            else if (IsSPResourceMeasure(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SPResourceMeasure;
            }
            else if (IsExpirationJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.ExpirationJobDefinition;
            }
            else if (IsHoldReportJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.HoldReportJobDefinition;
            }
            else if (IsPolicyUpdatesJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.PolicyUpdatesJobDefinition;
            }
            else if (IsRecordsRepositoryJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.RecordsRepositoryJobDefinition;
            }
            else if (IsSearchAndProcessWIJD(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SearchAndProcessWIJD;
            }
            else if (IsBulkWorkflowWIJD(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.BulkWorkflowWIJD;
            }
            else if (IsDocIdEnableWorkItemJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.DocIdEnableWorkItemJobDefinition;
            }
            else if (IsDocIdWorkItemJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.DocIdWorkItemJobDefinition;
            }
            else if (IsDocumentSetMetadataSyncJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.DocumentSetMetadataSyncJobDefinition;
            }
            else if (IsActivityFeedCleanupUPAJob(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.ActivityFeedCleanupUPAJob;
            }
            else if (IsActivityFeedUPAJob(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.ActivityFeedUPAJob;
            }
            else if (IsSocialDataMaintenanceJob(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SocialDataMaintenanceJob;
            }
            else if (IsApplicationRegistryServiceDatabase(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.ApplicationRegistryServiceDatabase;
            }
            else if (IsBIMonitoringServiceDatabase(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.BIMonitoringServiceDatabase;
            }
            else if (IsApplicationRegistryServiceApplicationProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.ApplicationRegistryServiceApplicationProxy;
            }
            else if (IsSPFileFragmentsTableCleanupJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SPFileFragmentsTableCleanupJobDefinition;
            }
            else if (IsSPFileFragmentsUserDataDeletionJob(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SPFileFragmentsUserDataDeletionJob;
            }
            else if (IsSPSecurityTokenServiceApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SPSecurityTokenServiceApplication;
            }
            else if (IsSPClaimEncodingManager(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SPClaimEncodingManager;
            }
            else if (IsSPSecurityTokenServiceManager(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SPSecurityTokenServiceManager;
            }
            else if (IsSPClaimProviderManager(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SPClaimProviderManager;
            }
            else if (IsWorkManagementServiceApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.WorkManagementServiceApplication;
            }
            else if (IsWorkManagementServiceApplicationProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.WorkManagementServiceApplicationProxy;
            }
            else if (IsAccessServicesWebServiceApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.AccessServicesWebServiceApplication;
            }
            else if (IsAccessServicesWebServiceApplicationProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.AccessServicesWebServiceApplicationProxy;
            }
            else if (IsTranslationServiceApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.TranslationServiceApplication;
            }
            else if (IsTranslationServiceApplicationProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.TranslationServiceApplicationProxy;
            }
            else if (IsPowerPointConversionServiceApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.PowerPointConversionServiceApplication;
            }
            else if (IsPowerPointConversionServiceApplicationProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.PowerPointConversionServiceApplicationProxy;
            }
            else if (IsAccessServerWebServiceApplicationProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.AccessServerWebServiceApplicationProxy;
            }
            else if (IsAppManagementServiceApplication(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.AppManagementServiceApplication;
            }
            else if (IsAppManagementServiceApplicationProxy(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.AppManagementServiceApplicationProxy;
            }
            else if (IsPreservationJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.PreservationJobDefinition;
            }
            else if (IsEducationBulkOperationJob(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.EducationBulkOperationJob;
            }
            else if (IsVideoQueryRuleProvisionerJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.VideoQueryRuleProvisionerJobDefinition;
            }
            else if (IsProjectPolicyTeamMailBoxJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.ProjectPolicyTeamMailBoxJobDefinition;
            }
            else if (IsTranslationExportTimerJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.TranslationExportTimerJobDefinition;
            }
            else if (IsDocumentSetTemplateUpdateJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.DocumentSetTemplateUpdateJobDefinition;
            }
            else if (IsPropagateListItemJob(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.PropagateListItemJob;
            }
            else if (IsPersistedNavigationTermSetSyncJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.PersistedNavigationTermSetSyncJobDefinition;
            }
            else if (IsTranslationImportTimerJobDefinition(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.TranslationImportTimerJobDefinition;
            }
            else if (IsBRQueryComponent(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SearchServiceApplicationBRQueryComponent;
            }
            else if (IsBRTopologyComponent(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.BRTopologyComponent;
            }
            else if (IsBRIndexComponent(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.BRIndexComponent;
            }
            else if (IsSearchLinksDatabase(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SearchLinksDatabase;
            }
            else if (IsSearchAnalyticsReportingDatabase(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.SearchAnalyticsReportingDatabase;
            }
            else if (IsAppManagementServiceDatabase(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.AppManagementServiceDatabase;
            }
            else if (IsTranslationServicesQueueDatabase(spBRObject))
            {
                smallType = SPSO12SPBackupRestoreObjectSmallDetailType.TranslationServicesQueueDatabase;
            }
            // Only the fine-grained branches set smallType, and those branches leave detailType
            // Unknown, so folding here never overwrites a category that was set directly.
            if (SPSO12SPBackupRestoreObjectSmallDetailType.Unknown != smallType)
            {
                detailType = GetSortObjectDetailType(smallType);
            }
            SPSO12Log.Verbose("SPSO12SPBackupRestoreObjectParserUtil::GetObjectDetailType() Exited");
            return detailType;
        }

        // Root Node
        internal static bool IsSPFarm(SPBackupRestoreObject spBRObject)
        {
            // The test uses `is`, so SPFarm subclasses match and a null IBackupRestore gives
            // false. GetObjectDetailType tries it first, and a match gives the Farm category.
            if (spBRObject.IBackupRestore is SPFarm)
                return true;
            return false;
        }

        // Config Node
        internal static bool IsSPConfigDatabase(SPBackupRestoreObject spBRObject)
        {
            // Compares the full runtime type name with a constant using ordinal, case-sensitive
            // equality, so only that exact type matches and subclasses do not. Gives
            // ConfigurationDatabase in GetObjectDetailType. The alternative-location helpers also
            // use it to flag nodes that need an entire-farm restore.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPConfigurationDatabaseType))
                return true;
            return false;
        }

        // SPWebService Node
        internal static bool IsSPWebService(SPBackupRestoreObject spBRObject)
        {
            // Building block for IsUserWebService, IsWSSAdministrationWebService and
            // IsUserWebApplication. Because it uses `is`, any SPWebService subclass counts as a
            // web service.
            if (spBRObject.IBackupRestore is SPWebService)
                return true;
            return false;
        }

        // SS Node
        internal static bool IsSharedResourceProvider(SPBackupRestoreObject spBRObject)
        {
            // Gives SharedServiceProvider in GetObjectDetailType. It also serves as the parent
            // test in IsSSPAdministrationWebApplication, so renaming its constant changes both
            // results.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SharedResourceProviderType))
                return true;
            return false;
        }

        // SQL Node
        internal static bool IsSsoDatabase(SPBackupRestoreObject spBRObject)
        {
            // An exact type-name match, which makes the node an SsoDatabase in
            // GetObjectDetailType.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SsoDatabaseType))
                return true;
            return false;
        }

        // Global Search Node
        internal static bool IsSearchService(SPBackupRestoreObject spBRObject)
        {
            // A match gives GlobalSearchSettings. It compares against SearchServiceType, a
            // different constant from the one IsSPSearchService uses.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SearchServiceType))
                return true;
            return false;
        }

        // WSS Service Search Node
        internal static bool IsSPSearchService(SPBackupRestoreObject spBRObject)
        {
            // A match gives WSSServicesSearch. GetObjectDetailType tries it after IsSearchService,
            // and the two constants differ.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPSearchServiceType))
                return true;
            return false;
        }

        // Service
        // FormService
        internal static bool IsFormsServiceBackup(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind InfoPathFormsServices, which folds to the same-named category.
            // This is separate from IsFormsService, whose kind folds to ServiceCanConfigOnlyBak.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.FormServiceBackupType))
                return true;
            return false;
        }
        // SecureStore
        internal static bool IsSecureStoreService(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SecureStoreService, which folds to IISWebService.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SecureStoreServiceType))
                return true;
            return false;
        }
        // MossConversionService
        internal static bool IsMossConversionService(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind MossConversionService, which folds to
            // IISWebServiceCanConfigOnlyBak.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.MossConversionServiceType))
                return true;
            return false;
        }
        // VisioGraphicsService
        internal static bool IsVisioGraphicsService(SPBackupRestoreObject spBRObject)
        {
            // A match folds to IISWebServiceCanConfigOnlyBak, the same category as the conversion
            // service.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.VisioGraphicsServiceType))
                return true;
            return false;
        }
        // MetadataWebService
        internal static bool IsMetadataWebService(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind MetadataWebService, which folds to IISWebService.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.MetadataWebServiceType))
                return true;
            return false;
        }

        // WebAnalyticWebService
        internal static bool IsWebAnalyticWebService(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind WebAnalyticWebService, which folds to IISWebService.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.WebAnalyticWebServiceType))
                return true;
            return false;
        }

        // MetadataWebServiceProxy
        internal static bool IsMetadataWebServiceProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind MetadataWebServiceProxy, which folds to IISWebServiceProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.MetadataWebServiceProxyType))
                return true;
            return false;
        }
        // WordService
        internal static bool IsWordService(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind WordServicesFileConversionService, which folds to
            // IISWebService.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.WordServiceType))
                return true;
            return false;
        }
        // BdcService
        internal static bool IsBdcService(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind BusinessDataCatalogService, which folds to IISWebService.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.BdcServiceType))
                return true;
            return false;
        }
        // VisioGraphicsServiceProxy
        internal static bool IsVisioGraphicsServiceProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind VisioGraphicsServiceProxy, which folds to IISWebServiceProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.VisioGraphicsServiceProxyType))
                return true;
            return false;
        }
        // SharePointAdminDiagnosticsService
        internal static bool IsSharePointAdminDiagnosticsService(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SharePointAdminDiagnosticsService, which folds to
            // DiagnosticsServiceBase.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SharePointAdminDiagnosticsServiceType))
                return true;
            return false;
        }
        // BdcServiceProxy
        internal static bool IsBdcServiceProxy(SPBackupRestoreObject spBRObject)
        {
            // Compares against BusinessDataCatalogServiceProxyType, not a Bdc-prefixed constant. A
            // match folds to IISWebServiceProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.BusinessDataCatalogServiceProxyType))
                return true;
            return false;
        }
        // IStateService
        internal static bool IsStateService(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind StateService, which folds to ServiceCanConfigOnlyBak.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.StateServiceType))
                return true;
            return false;
        }
        // IStateServiceProxy
        internal static bool IsStateServiceProxy(SPBackupRestoreObject spBRObject)
        {
            // A match folds to ServiceProxy, unlike most other service proxies, which fold to
            // IISWebServiceProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.StateServiceProxyType))
                return true;
            return false;
        }
        // UserProfileService
        internal static bool IsUserProfileService(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserProfileService, which folds to IISWebService.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.UserProfileServiceType))
                return true;
            return false;
        }
        //UserProfileServiceProxy
        internal static bool IsUserProfileServiceProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserProfileServiceProxy, which folds to IISWebServiceProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.UserProfileServiceProxyType))
                return true;
            return false;
        }
        // AccessServerWebService
        internal static bool IsAccessServerWebService(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind AccessServerWebService, which folds to IISWebService.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.AccessServerWebServiceType))
                return true;
            return false;
        }
        // SearchWebServiceManagerServiceProxy
        internal static bool IsSearchWebServiceManagerServiceProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SearchWebServiceManagerServiceProxy, which folds to
            // IISWebServiceProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SearchWebServiceManagerServiceProxyType))
                return true;
            return false;
        }
        // WordServiceProxy
        internal static bool IsWordServiceProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind WordServiceProxy, which folds to IISWebServiceProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.WordServiceProxyType))
                return true;
            return false;
        }
        // ExcelServerWebService
        internal static bool IsExcelServerWebService(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind ExcelServerWebService, which folds to IISWebService.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.ExcelServerWebServiceType))
                return true;
            return false;
        }
        // SecureStoreServiceProxy
        internal static bool IsSecureStoreServiceProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SecureStoreServiceProxy, which folds to IISWebServiceProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SecureStoreServiceProxyType))
                return true;
            return false;
        }
        // WebAnalyticsServiceProxy
        internal static bool IsWebAnalyticsServiceProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind WebAnalyticsServiceProxy, which folds to IISWebServiceProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.WebAnalyticsServiceProxyType))
                return true;
            return false;
        }
        // OfficeWebAdminDiagnosticsService
        internal static bool IsOfficeWebAdminDiagnosticsService(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind OfficeWebAdminDiagnosticsService, which folds to
            // DiagnosticsServiceBase.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.OfficeWebAdminDiagnosticsServiceType))
                return true;
            return false;
        }
        // OfficeServerAdminDiagnosticsService
        internal static bool IsOfficeServerAdminDiagnosticsService(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind OfficeServerAdminDiagnosticsService, which folds to
            // DiagnosticsServiceBase.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.OfficeServerAdminDiagnosticsServiceType))
                return true;
            return false;
        }
        // SPUserCodeService
        internal static bool IsSPUserCodeService(SPBackupRestoreObject spBRObject)
        {
            // A type test with `is`, so subclasses also match. A match sets the kind
            // SPUserCodeService, which folds to WindowsServiceCanConfigOnlyBak.
            if (spBRObject.IBackupRestore is SPUserCodeService)
                return true;
            return false;
        }
        // SPBackupRestoreSharedServices
        internal static bool IsSPBackupRestoreSharedServices(SPBackupRestoreObject spBRObject)
        {
            // The first of three shared-services container tests; all three fold to
            // PersistedUpgradableObject.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPBackupRestoreSharedServicesType))
                return true;
            return false;
        }
        // SPBackupRestoreSharedServicesApplications
        internal static bool IsSPBackupRestoreSharedServicesApplications(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SPBackupRestoreSharedServicesApplications, which folds to
            // PersistedUpgradableObject.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPBackupRestoreSharedServicesApplicationsType))
                return true;
            return false;
        }
        // SPBackupRestoreSharedServicesProxies
        internal static bool IsSPBackupRestoreSharedServicesProxies(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SPBackupRestoreSharedServicesProxies, which folds to
            // PersistedUpgradableObject.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPBackupRestoreSharedServicesProxiesType))
                return true;
            return false;
        }
        // ApplicationRegistryService
        internal static bool IsApplicationRegistryService(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind ApplicationRegistryService, the only kind that folds to
            // Service.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.ApplicationRegistryServiceType))
                return true;
            return false;
        }
        // SPRSDiagnosticsService
        internal static bool IsSPRSDiagnosticsService(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SPRSDiagnosticsService, which folds to DiagnosticsServiceBase.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPRSDiagnosticsServiceType))
                return true;
            return false;
        }
        // WorkflowServiceProxy
        internal static bool IsWorkflowServiceProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind WorkflowServiceProxy, which folds to ServiceApplicationProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.WorkflowServiceProxyType))
                return true;
            return false;
        }
        // SPLicenseEntityMappingManager
        internal static bool IsSPLicenseEntityMappingManager(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SPLicenseEntityMappingManager, which folds to
            // PersistedChildCollection.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPLicenseEntityMappingManagerType))
                return true;
            return false;
        }
        // CeresDiagnosticsAdminDiagnosticsService
        internal static bool IsCeresDiagnosticsAdminDiagnosticsService(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind CeresDiagnosticsAdminDiagnosticsService, which folds to
            // DiagnosticsServiceBase.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.CeresDiagnosticsAdminDiagnosticsServiceType))
                return true;
            return false;
        }

        // SPWebApplication
        internal static bool IsSPWebApplication(SPBackupRestoreObject spBRObject)
        {
            // Uses `is`, so an SPAdministrationWebApplication, being a kind of SPWebApplication,
            // passes as well. Callers that need only ordinary web applications add a negated
            // IsSPAdministrationWebApplication test.
            if (spBRObject.IBackupRestore is SPWebApplication)
                return true;
            return false;
        }
        // SPAdministrationWebApplication
        internal static bool IsSPAdministrationWebApplication(SPBackupRestoreObject spBRObject)
        {
            // Uses `is`. A match gives WSSAdministrationWebApplication, and the web service tests
            // apply it to a node's first child while the content database tests apply it to a
            // node's parent.
            if (spBRObject.IBackupRestore is SPAdministrationWebApplication)
                return true;
            return false;
        }
        // SharedDatabase
        internal static bool IsSharedDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match gives SSPDatabase.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SharedDatabaseType))
                return true;
            return false;
        }
        // UserProfileApplication
        internal static bool IsUserProfileApplication(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SSPUserProfileApplication, which folds to
            // IISWebServiceApplication. It is also one of the four tests in
            // NoCommonDumpFileGenerated.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.UserProfileApplicationType))
                return true;
            return false;
        }
        // SessionStateSharedApplication
        internal static bool IsSessionStateSharedApplication(SPBackupRestoreObject spBRObject)
        {
            // A match gives SSPSessionStateSharedApplication, and it also counts toward
            // NoCommonDumpFileGenerated.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SessionStateSharedApplicationType))
                return true;
            return false;
        }
        // SearchSharedApplication
        internal static bool IsSearchSharedApplication(SPBackupRestoreObject spBRObject)
        {
            // A match gives SSPSearchIndex, and it also counts toward NoCommonDumpFileGenerated.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SearchSharedApplicationType))
                return true;
            return false;
        }
        // SPSearchServiceInstance
        internal static bool IsSPSearchServiceInstance(SPBackupRestoreObject spBRObject)
        {
            // A match gives WSSSearchinstance.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPSearchServiceInstanceType))
                return true;
            return false;
        }
        // ProjectPSISharedApplication
        internal static bool IsProjectPSISharedApplication(SPBackupRestoreObject spBRObject)
        {
            // A match gives ProjectPSISharedApplication, and it also counts toward
            // NoCommonDumpFileGenerated.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.ProjectPSISharedApplicationType))
                return true;
            return false;
        }
        // FormsService
        internal static bool IsFormsService(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind InfoPathFormsServiceSetting, which folds to
            // ServiceCanConfigOnlyBak. Compare IsFormsServiceBackup, which uses a different
            // constant.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.FormsServiceType))
                return true;
            return false;
        }
        // DataConnectionFileCollection
        internal static bool IsDataConnectionFileCollection(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind InfoPathFormsServiceDataConnectionLibrary, which folds to
            // PersistedChildCollection.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.DataConnectionFileCollectionType))
                return true;
            return false;
        }
        // FormTemplateCollection
        internal static bool IsFormTemplateCollection(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind InfoPathFormsServiceFormTemplates, which folds to
            // PersistedChildCollection.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.FormTemplateCollectionType))
                return true;
            return false;
        }
        // ExemptUserAgentCollection
        internal static bool IsExemptUserAgentCollection(SPBackupRestoreObject spBRObject)
        {
            // Matches the collection of exempt user agents, which folds to
            // PersistedChildCollection. A single agent is matched by IsExemptUserAgent instead.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.ExemptUserAgentCollectionType))
                return true;
            return false;
        }
        // SecureStoreServiceApplication
        internal static bool IsSecureStoreServiceApplication(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SecureStoreServiceApplication, which folds to
            // IISWebServiceApplication.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SecureStoreServiceApplicationType))
                return true;
            return false;
        }
        // ConversionServiceApplication
        internal static bool IsConversionServiceApplication(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind WordViewingServiceApplication, which folds to
            // IISWebServiceApplicationCanConfigOnlyBak.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.ConversionServiceApplicationType))
                return true;
            return false;
        }
        // VisioGraphicsServiceApplication
        internal static bool IsVisioGraphicsServiceApplication(SPBackupRestoreObject spBRObject)
        {
            // A match folds to IISWebServiceApplicationCanConfigOnlyBak, the same category as the
            // conversion application.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.VisioGraphicsServiceApplicationType))
                return true;
            return false;
        }
        // MetadataWebServiceApplication
        internal static bool IsMetadataWebServiceApplication(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind MetadataWebServiceApplication, which folds to
            // IISWebServiceApplication.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.MetadataWebServiceApplicationType))
                return true;
            return false;
        }
        // WebAnalyticsServiceApplication
        internal static bool IsWebAnalyticsServiceApplication(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind WebAnalyticsServiceApplication, which folds to
            // IISWebServiceApplication.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.WebAnalyticsServiceApplicationType))
                return true;
            return false;
        }
        // MetadataWebServiceApplicationProxy
        internal static bool IsMetadataWebServiceApplicationProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind MetadataWebServiceApplicationProxy, which folds to
            // IISWebServiceApplicationProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.MetadataWebServiceApplicationProxyType))
                return true;
            return false;
        }
        // SearchServiceApplication
        internal static bool IsSearchServiceApplication(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind GSSSearchServiceApplication, which folds to
            // IISWebServiceApplication.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SearchServiceApplicationType))
                return true;
            return false;
        }
        // WordServiceApplication
        internal static bool IsWordServiceApplication(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind WordServiceApplication, which folds to
            // IISWebServiceApplication.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.WordServiceApplicationType))
                return true;
            return false;
        }
        // BdcServiceApplication
        internal static bool IsBdcServiceApplication(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind BusinessDataCatalogServiceApplication, which folds to
            // IISWebServiceApplication.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.BdcServiceApplicationType))
                return true;
            return false;
        }
        // VisioGraphicsServiceApplicationProxy
        internal static bool IsVisioGraphicsServiceApplicationProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind VisioGraphicsServiceApplicationProxy, which folds to
            // IISWebServiceApplicationProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.VisioGraphicsServiceApplicationProxyType))
                return true;
            return false;
        }
        // BdcServiceApplicationProxy
        internal static bool IsBdcServiceApplicationProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind BusinessDataCatalogServiceApplicationProxy, which folds to
            // IISWebServiceApplicationProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.BdcServiceApplicationProxyType))
                return true;
            return false;
        }
        // StateServiceApplication
        internal static bool IsStateServiceApplication(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind StateServiceApplication, which folds to
            // ServiceApplicationCanConfigOnlyBak.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.StateServiceApplicationType))
                return true;
            return false;
        }
        // StateServiceApplicationProxy
        internal static bool IsStateServiceApplicationProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind StateServiceApplicationProxy, which folds to
            // ServiceApplicationProxyCanConfigOnlyBak.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.StateServiceApplicationProxyType))
                return true;
            return false;
        }
        // UserProfileApplicationProxy
        internal static bool IsUserProfileApplicationProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserProfileApplicationProxy, which folds to
            // IISWebServiceApplicationProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.UserProfileApplicationProxyType))
                return true;
            return false;
        }
        // AccessServerWebServiceApplication
        internal static bool IsAccessServerWebServiceApplication(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind AccessServerWebServiceApplication, which folds to
            // IISWebServiceApplication.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.AccessServerWebServiceApplicationType))
                return true;
            return false;
        }
        // SearchServiceApplicationProxy
        internal static bool IsSearchServiceApplicationProxy(SPBackupRestoreObject spBRObject)
        {
            // A match folds to a category of its own, SearchServiceApplicationProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SearchServiceApplicationProxyType))
                return true;
            return false;
        }
        // WordServiceApplicationProxy
        internal static bool IsWordServiceApplicationProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind WordServiceApplicationProxy, which folds to
            // IISWebServiceApplicationProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.WordServiceApplicationProxyType))
                return true;
            return false;
        }
        // ExcelServerWebServiceApplication
        internal static bool IsExcelServerWebServiceApplication(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind ExcelServerWebServiceApplication, which folds to
            // IISWebServiceApplication.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.ExcelServerWebServiceApplicationType))
                return true;
            return false;
        }
        // SecureStoreServiceApplicationProxy
        internal static bool IsSecureStoreServiceApplicationProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SecureStoreServiceApplicationProxy, which folds to
            // IISWebServiceApplicationProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SecureStoreServiceApplicationProxyType))
                return true;
            return false;
        }
        // WebAnalyticsServiceApplicationProxy
        internal static bool IsWebAnalyticsServiceApplicationProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind WebAnalyticsServiceApplicationProxy, which folds to
            // IISWebServiceApplicationProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.WebAnalyticsServiceApplicationProxyType))
                return true;
            return false;
        }
        // BIMonitoringServiceApplication
        internal static bool IsBIMonitoringServiceApplication(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind BIMonitoringServiceApplication, which folds to
            // IISWebServiceApplication.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.BIMonitoringServiceApplicationType))
                return true;
            return false;
        }
        // BIMonitoringServiceApplicationProxy
        internal static bool IsBIMonitoringServiceApplicationProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind BIMonitoringServiceApplicationProxy, which folds to
            // IISWebServiceApplicationProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.BIMonitoringServiceApplicationProxyType))
                return true;
            return false;
        }
        // ApplicationRegistryServiceApplication
        internal static bool IsApplicationRegistryServiceApplication(SPBackupRestoreObject spBRObject)
        {
            // A match folds to ServiceApplication, not IISWebServiceApplication.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.ApplicationRegistryServiceApplicationType))
                return true;
            return false;
        }
        // SPUserCodePopularityLoadBalancerProvider
        internal static bool IsSPUserCodePopularityLoadBalancerProvider(SPBackupRestoreObject spBRObject)
        {
            // Uses `is`, so subclasses match too. A match sets the kind
            // SPUserCodePopularityLoadBalancerProvider, which folds to
            // UserCodeLoadBalancerProvider.
            if (spBRObject.IBackupRestore is SPUserCodePopularityLoadBalancerProvider)
                return true;
            return false;
        }
        // SPContentDatabase
        internal static bool IsSPContentDatabase(SPBackupRestoreObject spBRObject)
        {
            // Building block for the three content database tests, which add a condition on the
            // parent node. Because it uses `is`, SPContentDatabase subclasses count as content
            // databases.
            if (spBRObject.IBackupRestore is SPContentDatabase)
                return true;
            return false;
        }
        // SearchSharedDatabase
        internal static bool IsSearchSharedDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match gives SSPSearchIndexDatabase.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SearchSharedDatabaseType))
                return true;
            return false;
        }
        // SPSearchDatabase
        internal static bool IsSPSearchDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match gives WSSSearchInstanceDatabase.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPSearchDatabaseType))
                return true;
            return false;
        }

        // UserWebService
        internal static bool IsUserWebService(SPBackupRestoreObject spBRObject)
        {
            // A user web service is any SPWebService that IsWSSAdministrationWebService would
            // reject, so for any web service node exactly one of the two tests is true.
            if (IsSPWebService(spBRObject))
            {
                // Only the first child is inspected. A web service with no children, or whose
                // first child is not an administration web application, counts as a user web
                // service; for example, children [userApp, adminApp] still give true.
                if ((spBRObject.Children.Count == 0) || (!IsSPAdministrationWebApplication(spBRObject.Children[0])))
                    return true;
            }
            return false;
        }

        // WSSAdministrationWebService
        internal static bool IsWSSAdministrationWebService(SPBackupRestoreObject spBRObject)
        {
            // The Count check guards Children[0] against an empty list. The test is true only when
            // the first child is an administration web application, so children [adminApp,
            // userApp] give true.
            if (IsSPWebService(spBRObject))
                if ((spBRObject.Children.Count >= 1) && (IsSPAdministrationWebApplication(spBRObject.Children[0])))
                    return true;
            return false;
        }

        // UserWebApplication
        internal static bool IsUserWebApplication(SPBackupRestoreObject spBRObject)
        {
            // True for a web application that is not an administration web application and whose
            // parent is a SPWebService. The null check on Parent keeps a parentless web
            // application from throwing; it just gives false.
            if (IsSPWebApplication(spBRObject))
                if ((!IsSPAdministrationWebApplication(spBRObject)) && (null != spBRObject.Parent) && (IsSPWebService(spBRObject.Parent)))
                    return true;
            return false;
        }
        // SSPAdministrationWebApplication
        internal static bool IsSSPAdministrationWebApplication(SPBackupRestoreObject spBRObject)
        {
            // Same as IsUserWebApplication, except the parent must be a shared resource provider.
            // Since that test matches an exact type name that SPWebService would not carry, a node
            // passes at most one of the two.
            if (IsSPWebApplication(spBRObject))
                if ((!IsSPAdministrationWebApplication(spBRObject)) && (null != spBRObject.Parent) && (IsSharedResourceProvider(spBRObject.Parent)))
                    return true;
            return false;
        }


        // SPBRDatabase
        internal static bool IsSPDatabase(SPBackupRestoreObject spBRObject)
        {
            // Uses `is`. GetDiskSizeRequiredSum relies on it to decide which nodes have their
            // in-use size queried, and content databases also pass because SPContentDatabase
            // derives from SPDatabase.
            if (spBRObject.IBackupRestore is SPDatabase)
                return true;
            return false;
        }
        // UserWebApplicationContentDatabase
        internal static bool IsUserWebApplicationContentDatabase(SPBackupRestoreObject spBRObject)
        {
            // Depends on two levels of ancestry: the parent must be a user web application, which
            // in turn needs a SPWebService parent of its own.
            if (IsSPContentDatabase(spBRObject))
                if ((null != spBRObject.Parent) && (IsUserWebApplication(spBRObject.Parent)))
                    return true;
            return false;
        }
        // WSSAdministrationWebApplicationContentDatabase
        internal static bool IsWSSAdministrationWebApplicationContentDatabase(SPBackupRestoreObject spBRObject)
        {
            // True for a content database directly under an SPAdministrationWebApplication. The
            // alternative-location helpers also use this test to flag nodes that need an
            // entire-farm restore.
            if (IsSPContentDatabase(spBRObject))
                if ((null != spBRObject.Parent) && (IsSPAdministrationWebApplication(spBRObject.Parent)))
                    return true;
            return false;
        }
        // SSPAdministrationWebApplicationContentDatabase
        internal static bool IsSSPAdministrationWebApplicationContentDatabase(SPBackupRestoreObject spBRObject)
        {
            // True for a content database whose parent passes IsSSPAdministrationWebApplication,
            // so the grandparent must be a shared resource provider.
            if (IsSPContentDatabase(spBRObject))
                if ((null != spBRObject.Parent) && (IsSSPAdministrationWebApplication(spBRObject.Parent)))
                    return true;
            return false;
        }
        // ExemptUserAgent
        internal static bool IsExemptUserAgent(SPBackupRestoreObject spBRObject)
        {
            // Matches a single exempt user agent, which folds to the category of the same name;
            // the collection that holds the agents is matched separately.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.ExemptUserAgentType))
                return true;
            return false;
        }
        // SecureStoreServiceDatabase
        internal static bool IsSecureStoreServiceDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SecureStoreServiceDatabase, which folds to
            // SPDatabaseCantSelectBak.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SecureStoreServiceDatabaseType))
                return true;
            return false;
        }
        // SPWorkflowFailOverJobDefinition
        internal static bool IsSPWorkflowFailOverJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // Timer-job tests like this one set their own kind, and each of those kinds folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPWorkflowFailOverJobDefinitionType))
                return true;
            return false;
        }
        // UnpublishJobDefinition
        internal static bool IsUnpublishJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobUnpublish, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.UnpublishJobDefinitionType))
                return true;
            return false;
        }
        // SPSolutionDailyResourceUsageJobDefinition
        internal static bool IsSPSolutionDailyResourceUsageJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobSolutionDailyResourceUsage, which folds
            // to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPSolutionDailyResourceUsageJobDefinitionType))
                return true;
            return false;
        }
        // SPAuditLogTrimmingJobDefinition
        internal static bool IsSPAuditLogTrimmingJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobAuditLogTrimming, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPAuditLogTrimmingJobDefinitionType))
                return true;
            return false;
        }
        // PropogateVariationPageJobDefinition
        internal static bool IsPropogateVariationPageJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobPropogateVariationPage, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.PropogateVariationPageJobDefinitionType))
                return true;
            return false;
        }
        // SPChangeLogJobDefinition
        internal static bool IsSPChangeLogJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobChangeLogExpiration, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPChangeLogJobDefinitionType))
                return true;
            return false;
        }
        // SPDeadSiteDeleteJobDefinition
        internal static bool IsSPDeadSiteDeleteJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobDeadSiteDelete, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPDeadSiteDeleteJobDefinitionType))
                return true;
            return false;
        }
        // SPImmediateAlertsJobDefinition
        internal static bool IsSPImmediateAlertsJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobImmediateAlerts, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPImmediateAlertsJobDefinitionType))
                return true;
            return false;
        }
        // SPSolutionResourceUsageUpdateJobDefinition
        internal static bool IsSPSolutionResourceUsageUpdateJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobSolutionResourceUsageUpdate, which folds
            // to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPSolutionResourceUsageUpdateJobDefinitionType))
                return true;
            return false;
        }
        // SPRecycleBinCleanupJobDefinition
        internal static bool IsSPRecycleBinCleanupJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobRecycleBinCleanup, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPRecycleBinCleanupJobDefinitionType))
                return true;
            return false;
        }
        // SPSiteInventoryCollectionJobDefinition
        internal static bool IsSPSiteInventoryCollectionJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // Uses `is` instead of a type-name constant, so subclasses of this job type also
            // match. A match folds to BackupGroup.
            if (spBRObject.IBackupRestore is SPSiteInventoryCollectionJobDefinition)
                return true;
            return false;
        }
        // SPUsageAnalysisJobDefinition
        internal static bool IsSPUsageAnalysisJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobUsageAnalysis, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPUsageAnalysisJobDefinitionType))
                return true;
            return false;
        }
        // SPDiskQuotaWarningJobDefinition
        internal static bool IsSPDiskQuotaWarningJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobDiskQuotaWarning, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPDiskQuotaWarningJobDefinitionType))
                return true;
            return false;
        }
        // SPSolutionResourceUsageLogJobDefinition
        internal static bool IsSPSolutionResourceUsageLogJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobSolutionResourceUsageLog, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPSolutionResourceUsageLogJobDefinitionType))
                return true;
            return false;
        }
        // SPWorkflowAutoCleanJobDefinition
        internal static bool IsSPWorkflowAutoCleanJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobWorkflowAutoClean, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPWorkflowAutoCleanJobDefinitionType))
                return true;
            return false;
        }
        //MetadataWebServiceDatabase
        internal static bool IsMetadataWebServiceDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind EnterpriseMetadataWebServiceApplicationDataBase, which folds
            // to SPDatabaseCantSelectBak.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.MetadataWebServiceDatabaseType))
                return true;
            return false;
        }
        //WebAnalyticsStagerDatabase
        internal static bool IsWebAnalyticsStagerDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind WebAnalyticsWebServiceStagingDataBase, which folds to plain
            // SPDatabase.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.WebAnalyticsStagerDatabaseType))
                return true;
            return false;
        }
        //WebAnalyticsWarehouseDatabase
        internal static bool IsWebAnalyticsWarehouseDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind WebAnalyticsWebServiceReportingDataBase, which folds to plain
            // SPDatabase.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.WebAnalyticsWarehouseDatabaseType))
                return true;
            return false;
        }
        //SearchAdminDatabase
        internal static bool IsSearchAdminDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind GSSSearchServiceApplicationDataBase, the only kind that folds
            // to SearchDatabase.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SearchAdminDatabaseType))
                return true;
            return false;
        }
        //SearchPropertyStoreDatabase
        internal static bool IsSearchPropertyStoreDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind GSSSearchServiceApplicationPropertyStoreDataBase, which folds
            // to SearchDatabaseCantSelectBak.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SearchPropertyStoreDatabaseType))
                return true;
            return false;
        }
        //SearchGathererDatabase
        internal static bool IsSearchGathererDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind GSSSearchServiceApplicationCrawlStoreDataBase, which folds to
            // SearchDatabaseCantSelectBak.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SearchGathererDatabaseType))
                return true;
            return false;
        }
        //QueueDatabase
        internal static bool IsQueueDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind WordServicesFileConversionApplicationDataBase, which folds to
            // SPDatabaseCantSelectBak.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.QueueDatabaseType))
                return true;
            return false;
        }
        
        //BdcServiceDatabase
        internal static bool IsBdcServiceDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind BusinessDataCatalogServiceDataBase, which folds to
            // SPDatabaseCantSelectBak.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.BdcServiceDatabaseType))
                return true;
            return false;
        }
        //BRAdminComponent
        internal static bool IsBRAdminComponent(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SearchServiceApplicationBRAdminComponent, which folds to
            // BRSearchComponect.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.BRAdminComponentType))
                return true;
            return false;
        }
        //StateDatabase
        internal static bool IsStateDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match folds to the category of the same name, StateDatabase.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.StateDatabaseType))
                return true;
            return false;
        }
        //ProfileDatabase
        internal static bool IsProfileDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind PeopleProfileDatabase, which folds to BaseDataBase.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.ProfileDatabaseType))
                return true;
            return false;
        }
        //SynchronizationDatabase
        internal static bool IsSynchronizationDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind PeopleSynchronizationDatabase, which folds to BaseDataBase.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SynchronizationDatabaseType))
                return true;
            return false;
        }
        //SocialDatabase
        internal static bool IsSocialDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind PeopleSocialDatabase, which folds to BaseDataBase.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SocialDatabaseType))
                return true;
            return false;
        }
        //BRIndexPartition
        internal static bool IsBRIndexPartition(SPBackupRestoreObject spBRObject)
        {
            // A match folds to SearchServiceApplicationBRIndexPartition, a category of its own,
            // separate from the search components.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.BRIndexPartitionType))
                return true;
            return false;
        }
        //BRCrawlComponent
        internal static bool IsBRCrawlComponent(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SearchServiceApplicationBRCrawlComponent, which folds to
            // BRSearchComponect.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.BRCrawlComponentType))
                return true;
            return false;
        }
        //SPAlternateUrlCollection
        internal static bool IsSPAlternateUrlCollection(SPBackupRestoreObject spBRObject)
        {
            // A match folds to UserWebApplicationAlternateUrlCollection.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPAlternateUrlCollectionType))
                return true;
            return false;
        }
        //SPUpgradeWorkItemJobDefinition
        internal static bool IsSPUpgradeWorkItemJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobUpgradeWorkItem, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPUpgradeWorkItemJobDefinitionType))
                return true;
            return false;
        }
        //SPSiteDeletionJobDefinition
        internal static bool IsSPSiteDeletionJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobSiteDeletion, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPSiteDeletionJobDefinitionType))
                return true;
            return false;
        }
        //SPIisWebServiceEndpoint
        internal static bool IsSPIisWebServiceEndpoint(SPBackupRestoreObject spBRObject)
        {
            // Uses `is`. A match sets the kind IisWebServiceEndpoint, which folds to BackupGroup
            // even though an endpoint is not a job.
            if (spBRObject.IBackupRestore is SPIisWebServiceEndpoint)
                return true;
            return false;
        }
        //SubscriberTimerJobDefinition
        internal static bool IsSubscriberTimerJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobSubscriberTimer, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SubscriberTimerJobDefinitionType))
                return true;
            return false;
        }
        //UpdateHiddenListJobDefinition
        internal static bool IsUpdateHiddenListJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobUpdateHiddenList, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.UpdateHiddenListJobDefinitionType))
                return true;
            return false;
        }
        //CreateVariationPageJobDefinition
        internal static bool IsCreateVariationPageJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobCreateVariationPage, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.CreateVariationPageJobDefinitionType))
                return true;
            return false;
        }
        //CreateVariationSiteJobDefinition
        internal static bool IsCreateVariationSiteJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobCreateVariationSite, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.CreateVariationSiteJobDefinitionType))
                return true;
            return false;
        }
        //CreateVariationHierarchiesJobDefinition
        internal static bool IsCreateVariationHierarchiesJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind UserWebApplicationJobCreateVariationHierarchies, which folds
            // to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.CreateVariationHierarchiesJobDefinitionType))
                return true;
            return false;
        }
        // LanguageSynchronizationJob
        internal static bool IsLanguageSynchronizationJob(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind PeopleJobLanguageSynchronization, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.LanguageSynchronizationJobType))
                return true;
            return false;
        }
        // ILMProfileSynchronizationJob
        internal static bool IsILMProfileSynchronizationJob(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind PeopleJobILMProfileSynchronization, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.ILMProfileSynchronizationJobType))
                return true;
            return false;
        }
        // UserProfileChangeJob
        internal static bool IsUserProfileChangeJob(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind PeopleJobUserProfileChange, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.UserProfileChangeJobType))
                return true;
            return false;
        }
        // UserProfileImportJob
        internal static bool IsUserProfileImportJob(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind PeopleJobUserProfileImport, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.UserProfileImportJobType))
                return true;
            return false;
        }
        // UserProfileChangeCleanupJob
        internal static bool IsUserProfileChangeCleanupJob(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind PeopleJobUserProfileChangeCleanup, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.UserProfileChangeCleanupJobType))
                return true;
            return false;
        }
        // MySiteEmailJob
        internal static bool IsMySiteEmailJob(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind PeopleJobMySiteEmail, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.MySiteEmailJobType))
                return true;
            return false;
        }
        // AudienceCompilationJob
        internal static bool IsAudienceCompilationJob(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind PeopleJobAudienceCompilation, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.AudienceCompilationJobType))
                return true;
            return false;
        }
        // SocialRatingSyncJob
        internal static bool IsSocialRatingSyncJob(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind PeopleJobSocialRatingSync, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SocialRatingSyncJobType))
                return true;
            return false;
        }
        // SPDefaultSolutionValidator
        internal static bool IsSPDefaultSolutionValidator(SPBackupRestoreObject spBRObject)
        {
            // Uses `is`. A match sets the kind SPDefaultSolutionValidator, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore is SPDefaultSolutionValidator)
                return true;
            return false;
        }
        // SPUserCodeExecutionTier
        internal static bool IsSPUserCodeExecutionTier(SPBackupRestoreObject spBRObject)
        {
            // Uses `is`. A match sets the kind SPUserCodeExecutionTier, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore is SPUserCodeExecutionTier)
                return true;
            return false;
        }
        // SPResourceMeasure
        internal static bool IsSPResourceMeasure(SPBackupRestoreObject spBRObject)
        {
            // Uses `is`. A match sets the kind SPResourceMeasure, which folds to BackupGroup.
            if (spBRObject.IBackupRestore is SPResourceMeasure)
                return true;
            return false;
        }
        // ExpirationJobDefinition
        internal static bool IsExpirationJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind ExpirationJobDefinition, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.ExpirationJobDefinitionType))
                return true;
            return false;
        }
        // HoldReportJobDefinition
        internal static bool IsHoldReportJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind HoldReportJobDefinition, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.HoldReportJobDefinitionType))
                return true;
            return false;
        }
        // PolicyUpdatesJobDefinition
        internal static bool IsPolicyUpdatesJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind PolicyUpdatesJobDefinition, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.PolicyUpdatesJobDefinitionType))
                return true;
            return false;
        }
        // RecordsRepositoryJobDefinition
        internal static bool IsRecordsRepositoryJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind RecordsRepositoryJobDefinition, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.RecordsRepositoryJobDefinitionType))
                return true;
            return false;
        }
        // SearchAndProcessWIJD
        internal static bool IsSearchAndProcessWIJD(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SearchAndProcessWIJD, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SearchAndProcessWIJDType))
                return true;
            return false;
        }
        // BulkWorkflowWIJD
        internal static bool IsBulkWorkflowWIJD(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind BulkWorkflowWIJD, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.BulkWorkflowWIJDType))
                return true;
            return false;
        }
        // DocIdEnableWorkItemJobDefinition
        internal static bool IsDocIdEnableWorkItemJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind DocIdEnableWorkItemJobDefinition, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.DocIdEnableWorkItemJobDefinitionType))
                return true;
            return false;
        }
        // DocIdWorkItemJobDefinition
        internal static bool IsDocIdWorkItemJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind DocIdWorkItemJobDefinition, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.DocIdWorkItemJobDefinitionType))
                return true;
            return false;
        }
        // DocumentSetMetadataSyncJobDefinition 
        internal static bool IsDocumentSetMetadataSyncJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind DocumentSetMetadataSyncJobDefinition, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.DocumentSetMetadataSyncJobDefinitionType))
                return true;
            return false;
        }
        // ActivityFeedCleanupUPAJob
        internal static bool IsActivityFeedCleanupUPAJob(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind ActivityFeedCleanupUPAJob, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.ActivityFeedCleanupUPAJobType))
                return true;
            return false;
        }
        // ActivityFeedUPAJob
        internal static bool IsActivityFeedUPAJob(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind ActivityFeedUPAJob, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.ActivityFeedUPAJobType))
                return true;
            return false;
        }
        // SocialDataMaintenanceJob
        internal static bool IsSocialDataMaintenanceJob(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SocialDataMaintenanceJob, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SocialDataMaintenanceJobType))
                return true;
            return false;
        }
        // ApplicationRegistryServiceDatabase
        internal static bool IsApplicationRegistryServiceDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind ApplicationRegistryServiceDatabase, which folds to
            // SPDatabaseCantSelectBak.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.ApplicationRegistryServiceDatabaseType))
                return true;
            return false;
        }
        // BIMonitoringServiceDatabase
        internal static bool IsBIMonitoringServiceDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind BIMonitoringServiceDatabase, which folds to
            // SPDatabaseCantSelectBak.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.BIMonitoringServiceDatabaseType))
                return true;
            return false;
        }
        // ApplicationRegistryServiceApplicationProxy
        internal static bool IsApplicationRegistryServiceApplicationProxy(SPBackupRestoreObject spBRObject)
        {
            // A match folds to ServiceApplicationProxy, the same category as the workflow service
            // proxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.ApplicationRegistryServiceApplicationProxyType))
                return true;
            return false;
        }
        // SPFileFragmentsTableCleanupJobDefinition
        internal static bool IsSPFileFragmentsTableCleanupJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SPFileFragmentsTableCleanupJobDefinition, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPFileFragmentsTableCleanupJobDefinitionType))
                return true;
            return false;
        }
        // SPFileFragmentsUserDataDeletionJob
        internal static bool IsSPFileFragmentsUserDataDeletionJob(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SPFileFragmentsUserDataDeletionJob, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPFileFragmentsUserDataDeletionJobType))
                return true;
            return false;
        }
        // SPSecurityTokenServiceApplication
        internal static bool IsSPSecurityTokenServiceApplication(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SPSecurityTokenServiceApplication, which folds to
            // IISWebServiceApplication.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPSecurityTokenServiceApplicationType))
                return true;
            return false;
        }
        // SPClaimEncodingManager
        internal static bool IsSPClaimEncodingManager(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SPClaimEncodingManager, which folds to PersistedObject.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPClaimEncodingManagerType))
                return true;
            return false;
        }
        // SPSecurityTokenServiceManager
        internal static bool IsSPSecurityTokenServiceManager(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SPSecurityTokenServiceManager, which folds to PersistedObject.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPSecurityTokenServiceManagerType))
                return true;
            return false;
        }
        // SPClaimProviderManager
        internal static bool IsSPClaimProviderManager(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SPClaimProviderManager, which folds to PersistedObject.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SPClaimProviderManagerType))
                return true;
            return false;
        }
        // WorkManagementServiceApplication
        internal static bool IsWorkManagementServiceApplication(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind WorkManagementServiceApplication, which folds to
            // IISWebServiceApplication.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.WorkManagementServiceApplicationType))
                return true;
            return false;
        }
        // WorkManagementServiceApplicationProxy
        internal static bool IsWorkManagementServiceApplicationProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind WorkManagementServiceApplicationProxy, which folds to
            // IISWebServiceApplicationProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.WorkManagementServiceApplicationProxyType))
                return true;
            return false;
        }
        // AccessServicesWebServiceApplication
        internal static bool IsAccessServicesWebServiceApplication(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind AccessServicesWebServiceApplication, which folds to
            // IISWebServiceApplication. It is distinct from the AccessServer application test,
            // which uses another constant.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.AccessServicesWebServiceApplicationType))
                return true;
            return false;
        }
        // AccessServicesWebServiceApplicationProxy
        internal static bool IsAccessServicesWebServiceApplicationProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind AccessServicesWebServiceApplicationProxy, which folds to
            // IISWebServiceApplicationProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.AccessServicesWebServiceApplicationProxyType))
                return true;
            return false;
        }
        // TranslationServiceApplication
        internal static bool IsTranslationServiceApplication(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind TranslationServiceApplication, which folds to
            // IISWebServiceApplication.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.TranslationServiceApplicationType))
                return true;
            return false;
        }
        // TranslationServiceApplicationProxy
        internal static bool IsTranslationServiceApplicationProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind TranslationServiceApplicationProxy, which folds to
            // IISWebServiceApplicationProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.TranslationServiceApplicationProxyType))
                return true;
            return false;
        }
        // PowerPointConversionServiceApplication
        internal static bool IsPowerPointConversionServiceApplication(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind PowerPointConversionServiceApplication, which folds to
            // IISWebServiceApplication.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.PowerPointConversionServiceApplicationType))
                return true;
            return false;
        }
        // PowerPointConversionServiceApplicationProxy
        internal static bool IsPowerPointConversionServiceApplicationProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind PowerPointConversionServiceApplicationProxy, which folds to
            // IISWebServiceApplicationProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.PowerPointConversionServiceApplicationProxyType))
                return true;
            return false;
        }
        // AccessServerWebServiceApplicationProxy
        internal static bool IsAccessServerWebServiceApplicationProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind AccessServerWebServiceApplicationProxy, which folds to
            // IISWebServiceApplicationProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.AccessServerWebServiceApplicationProxyType))
                return true;
            return false;
        }
        // AppManagementServiceApplication
        internal static bool IsAppManagementServiceApplication(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind AppManagementServiceApplication, which folds to
            // IISWebServiceApplication.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.AppManagementServiceApplicationType))
                return true;
            return false;
        }
        // AppManagementServiceApplicationProxy
        internal static bool IsAppManagementServiceApplicationProxy(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind AppManagementServiceApplicationProxy, which folds to
            // IISWebServiceApplicationProxy.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.AppManagementServiceApplicationProxyType))
                return true;
            return false;
        }
        // PreservationJobDefinition
        internal static bool IsPreservationJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind PreservationJobDefinition, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.PreservationJobDefinitionType))
                return true;
            return false;
        }
        // EducationBulkOperationJob
        internal static bool IsEducationBulkOperationJob(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind EducationBulkOperationJob, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.EducationBulkOperationJobType))
                return true;
            return false;
        }
        // VideoQueryRuleProvisionerJobDefinition
        internal static bool IsVideoQueryRuleProvisionerJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind VideoQueryRuleProvisionerJobDefinition, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.VideoQueryRuleProvisionerJobDefinitionType))
                return true;
            return false;
        }
        // ProjectPolicyTeamMailBoxJobDefinition
        internal static bool IsProjectPolicyTeamMailBoxJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind ProjectPolicyTeamMailBoxJobDefinition, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.ProjectPolicyTeamMailBoxJobDefinitionType))
                return true;
            return false;
        }
        // TranslationExportTimerJobDefinition
        internal static bool IsTranslationExportTimerJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind TranslationExportTimerJobDefinition, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.TranslationExportTimerJobDefinitionType))
                return true;
            return false;
        }
        // DocumentSetTemplateUpdateJobDefinition
        internal static bool IsDocumentSetTemplateUpdateJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind DocumentSetTemplateUpdateJobDefinition, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.DocumentSetTemplateUpdateJobDefinitionType))
                return true;
            return false;
        }
        // PropagateListItemJob
        internal static bool IsPropagateListItemJob(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind PropagateListItemJob, which folds to BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.PropagateListItemJobType))
                return true;
            return false;
        }
        // PersistedNavigationTermSetSyncJobDefinition
        internal static bool IsPersistedNavigationTermSetSyncJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind PersistedNavigationTermSetSyncJobDefinition, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.PersistedNavigationTermSetSyncJobDefinitionType))
                return true;
            return false;
        }
        // TranslationImportTimerJobDefinition
        internal static bool IsTranslationImportTimerJobDefinition(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind TranslationImportTimerJobDefinition, which folds to
            // BackupGroup.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.TranslationImportTimerJobDefinitionType))
                return true;
            return false;
        }
        // BRQueryComponent
        internal static bool IsBRQueryComponent(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SearchServiceApplicationBRQueryComponent, which folds to
            // BRSearchComponect.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.BRQueryComponentType))
                return true;
            return false;
        }
        // SPIisWebServiceApplicationProxy
        internal static bool IsSPIisWebServiceApplicationProxy(SPBackupRestoreObject spBRObject)
        {
            // Uses `is`, so any subclass of SPIisWebServiceApplicationProxy matches, unlike the
            // exact type-name tests around it.
            if (spBRObject.IBackupRestore is SPIisWebServiceApplicationProxy)
                return true;
            return false;
        }
        // BRTopologyComponent
        internal static bool IsBRTopologyComponent(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind BRTopologyComponent, which folds to BRSearchComponect.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.BRTopologyComponentType))
                return true;
            return false;
        }
        // BRIndexComponent
        internal static bool IsBRIndexComponent(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind BRIndexComponent, which folds to BRSearchComponect.
            // GetDiskSizeRequiredSum separately compares against a literal type name ending in
            // BRIndexComponent.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.BRIndexComponentType))
                return true;
            return false;
        }
        // SearchLinksDatabase
        internal static bool IsSearchLinksDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SearchLinksDatabase, which folds to
            // SearchDatabaseCantSelectBak.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SearchLinksDatabaseType))
                return true;
            return false;
        }
        // SearchAnalyticsReportingDatabase
        internal static bool IsSearchAnalyticsReportingDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind SearchAnalyticsReportingDatabase, which folds to
            // SearchDatabaseCantSelectBak.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.SearchAnalyticsReportingDatabaseType))
                return true;
            return false;
        }
        // AppManagementServiceDatabase
        internal static bool IsAppManagementServiceDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind AppManagementServiceDatabase, which folds to
            // SPDatabaseCantSelectBak.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.AppManagementServiceDatabaseType))
                return true;
            return false;
        }
        // TranslationServiceDatabase
        internal static bool IsTranslationServicesQueueDatabase(SPBackupRestoreObject spBRObject)
        {
            // A match sets the kind TranslationServicesQueueDatabase, which folds to
            // SPDatabaseCantSelectBak.
            if (spBRObject.IBackupRestore.GetType().ToString().Equals(SPSO12SPBackupRestoreObjectType.TranslationServicesQueueDatabaseType))
                return true;
            return false;
        }



        /// <summary>
        /// Both the node's CanBackup and its IBackupRestore's CanSelectForBackup must be true. A
        /// node that can be backed up only as part of its parent gives false.
        /// </summary>
        internal static bool CanSelectForBackup(SPBackupRestoreObject spBRObject)
        {
            if (spBRObject.CanBackup && spBRObject.IBackupRestore.CanSelectForBackup)
                return true;
            return false;
        }

        /// <summary>
        /// Both the node's CanRestore and its IBackupRestore's CanSelectForRestore must be true,
        /// mirroring CanSelectForBackup.
        /// </summary>
        internal static bool CanSelectForRestore(SPBackupRestoreObject spBRObject)
        {
            if (spBRObject.CanRestore && spBRObject.IBackupRestore.CanSelectForRestore)
                return true;
            return false;
        }

        /// <summary>
        /// Consults only the IBackupRestore flag and ignores the node's CanRestore.
        /// AlternativeLocationRestoreAllowed adds that check itself.
        /// </summary>
        internal static bool CanRenameOnRestore(SPBackupRestoreObject spBRObject)
        {
            if (spBRObject.IBackupRestore.CanRenameOnRestore)
                return true;
            return false;
        }

        /// <summary>
        /// True only for a node with an IBackupRestore whose Information is not marked as a
        /// failure, that can be renamed on restore, and that can be restored. The null test comes
        /// first, so CanRenameOnRestore never reads through a null IBackupRestore. Information is
        /// read without a null test, so it must be present.
        /// </summary>
        internal static bool AlternativeLocationRestoreAllowed(SPBackupRestoreObject spBRObject)
        {
            if ((null != spBRObject.IBackupRestore) && (!spBRObject.Information.IsFailure))
            {
                if (CanRenameOnRestore(spBRObject) && spBRObject.CanRestore)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// True for the configuration database, for any SPAdministrationWebApplication, and for
        /// content databases directly under one; every other node gives false.
        /// </summary>
        internal static bool AlternativeLocationRestoreRequireEntireFarmRestore(SPBackupRestoreObject spBRObject)
        {
            // The middle test uses `is` directly instead of calling
            // IsSPAdministrationWebApplication, which performs the same check.
            if ((IsSPConfigDatabase(spBRObject))
                || (spBRObject.IBackupRestore is SPAdministrationWebApplication)
                || (IsWSSAdministrationWebApplicationContentDatabase(spBRObject)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the same three conditions as AlternativeLocationRestoreRequireEntireFarmRestore,
        /// so the two methods give the same answer for any node.
        /// </summary>
        internal static bool AlternativeLocationRestoreIsHide(SPBackupRestoreObject spBRObject)
        {
            if ((IsSPConfigDatabase(spBRObject))
                || (spBRObject.IBackupRestore is SPAdministrationWebApplication)
                || (IsWSSAdministrationWebApplicationContentDatabase(spBRObject)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True for the search, session-state, user profile and project shared applications,
        /// matched by exact type name; every other node gives false.
        /// </summary>
        internal static bool NoCommonDumpFileGenerated(SPBackupRestoreObject spBRObject)
        {
            if ((IsSearchSharedApplication(spBRObject))
                || (IsSessionStateSharedApplication(spBRObject))
                || (IsUserProfileApplication(spBRObject))
                || (IsProjectPSISharedApplication(spBRObject)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Decides whether a restore of this node needs account credentials, based on the type of
        /// IBackupRestore and the SPUserName parameter in Information.
        /// </summary>
        internal static bool NeedUserNameAndPassword(SPBackupRestoreObject spBRObject)
        {
            // Tested first, so a configuration object never needs credentials, whatever its
            // restore flag or parameters say. The `as` cast yields null for other types and for a
            // null IBackupRestore.
            if (spBRObject.IBackupRestore as IBackupRestoreConfiguration != null)
            {
                // Binary Config doesn't need UserName and Password
                return false;
            }
            // Credentials are needed only for a restorable node whose Information carries a
            // non-empty SPUserName parameter. Information is read without a null test here.
            if (spBRObject.CanRestore
                && !String.IsNullOrEmpty(spBRObject.Information.GetParameter("SPUserName")))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the id path from the root down to this node by walking upward and putting each Id
        /// in front. For example, root R with child A and grandchild G gives "R", separator, "A",
        /// separator, "G". The parent chain must end at a node whose IsRoot is true.
        /// GetSPBackupRestoreObject walks such a path back down.
        /// </summary>
        internal static String GetSPBackupRestoreObjectFullIdPath(SPBackupRestoreObject spBRObject)
        {
            SPSO12Log.Verbose("SPSO12SPBackupRestoreObjectParserUtil::GetSPBackupRestoreObjectFullIdPath() Entered");
            String tempPath = String.Empty;

            while (true)
            {
                // Putting each Id in front builds the path root-first even though the walk goes
                // upward.
                tempPath = spBRObject.Id + tempPath;
                // Checked after the Id is added, so the root's own Id is part of the path, and a
                // root node alone gives just its Id.
                if (spBRObject.IsRoot)
                {
                    break;
                }
                spBRObject = spBRObject.Parent;
                // The separator is added only after moving to a parent, so the path has no leading
                // or trailing separator.
                tempPath = SPSO12FarmObjectIdentifier.PathSeparator + tempPath;
            }
            SPSO12Log.Verbose("SPSO12SPBackupRestoreObjectParserUtil::GetSPBackupRestoreObjectFullIdPath() Exited");
            return tempPath;
        }

        /// <summary>
        /// Finds the node that a separator path of ids names, starting at topObject. The first
        /// segment stands for topObject itself, and each later segment picks one child of the node
        /// found so far. Example: a path of three ids checks the first against topObject, finds the
        /// second among its children and the third among that child's children, and returns the
        /// third. Throws SPSO12FarmObjectIdentifierNotMatchException when a level has no children
        /// or no matching child.
        /// </summary>
        internal static SPBackupRestoreObject GetSPBackupRestoreObject(
            ISPSO12FarmObjectIdentifier farmObjectIdentifier,
            SPBackupRestoreObject topObject,
            bool ifIgnoreFarmNode)
        {
            SPSO12Log.Verbose("SPSO12SPBackupRestoreObjectParserUtil::GetSPBackupRestoreObject() Entered");

            // Only GUID-based identifiers are accepted, and anything else is rejected before the
            // tree is touched.
            if (!farmObjectIdentifier.IsGUID)
            {
                throw new SPSO12InvalidParameterException("SPSO12SPBackupRestoreObjectParserUtil::GetSPBackupRestoreObject()", "farmObjectIdentifier.IsGUID");
            }
            SPBackupRestoreObject foundObject = topObject;

            // An empty path selects topObject itself.
            if (farmObjectIdentifier.Path.Equals(String.Empty))
            {
                SPSO12Log.Debug("SPSO12SPBackupRestoreObjectParserUtil::GetSPBackupRestoreObject() farmObjectIdentifier.Path is Empty");
            }
            else
            {
                SPSO12Log.Debug("SPSO12SPBackupRestoreObjectParserUtil::GetSPBackupRestoreObject() farmObjectIdentifier.Path = {0}", farmObjectIdentifier.Path);
                String tempPath = farmObjectIdentifier.Path;
                // Splits on the same separator that GetSPBackupRestoreObjectFullIdPath inserts, so
                // the segments line up one-to-one with levels of the tree.
                String[] tempPathList = tempPath.Split(SPSO12FarmObjectIdentifier.PathSeparator);
                // With ifIgnoreFarmNode set, the first segment is not checked at all, but it is
                // still skipped because the loop below starts at index 1.
                if (!ifIgnoreFarmNode)
                {
                    // The id comparison ignores case, so upper-case and lower-case GUID text both
                    // match.
                    if ((farmObjectIdentifier.IsGUID && !tempPathList[0].Equals(foundObject.Id.ToString(), StringComparison.InvariantCultureIgnoreCase))
                        || (!farmObjectIdentifier.IsGUID && !tempPathList[0].Equals(foundObject.Name.ToString())))
                    {
                        throw new SPSO12FarmObjectIdentifierNotMatchException(farmObjectIdentifier);
                    }
                }
                for (int i = 1; i < tempPathList.Length; ++i)
                {
                    // A leaf with segments still left means the path is deeper than the tree.
                    if (0 == foundObject.Children.Count)
                    {
                        throw new SPSO12FarmObjectIdentifierNotMatchException(farmObjectIdentifier);
                    }
                    // check if found
                    bool foundFlag = false;
                    // Children are scanned in order, and the first match wins because of the break
                    // below.
                    foreach (SPBackupRestoreObject childObject in foundObject.Children)
                    {
                        bool matchFlag = false;
                        if (farmObjectIdentifier.IsGUID && tempPathList[i].Equals(childObject.Id.ToString(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            matchFlag = true;
                        }
                        else if (!farmObjectIdentifier.IsGUID)
                        {
                            matchFlag = tempPathList[i].Equals(childObject.Name.ToString());
                        }
                        // When no id matches, the segment is tried as a volatile object. If
                        // SPSO12BrowseManager has a type string recorded for that GUID, a child
                        // whose type string equals it counts as a match, so with several children
                        // of that type the first one is taken.
                        if (!matchFlag)
                        {
                            String searchType;
                            // new Guid throws FormatException when the segment is not GUID text,
                            // and that exception is not caught here.
                            if (SPSO12BrowseManager.GetVolatileObjectType(new Guid(tempPathList[i]), out searchType))
                            {
                                String childObjectType = SPSO12BrowseManager.GetBackupRestoreObjTypeString(childObject);
                                matchFlag = searchType.Equals(childObjectType);
                                SPSO12Log.Verbose("Compare Volatile Object. Result: {0} list[i]: {1}, list[i] Type: {2}, SPObjId: {3}, SPObj Type: {4}", matchFlag, tempPathList[i], searchType, childObject.Id, childObjectType);
                            }
                        }
                        if (matchFlag)
                        {
                            foundObject = childObject;
                            foundFlag = true;
                            SPSO12Log.Debug("SPSO12SPBackupRestoreObjectParserUtil::GetSPBackupRestoreObject() Found Object Name = {0}, Id = {1}, FullPath = {2}", childObject.Name, childObject.Id, childObject.FullPath);
                            break;
                        }
                    }
                    // No child matched this segment, so the whole lookup fails instead of
                    // returning a partial result.
                    if (!foundFlag)
                    {
                        throw new SPSO12FarmObjectIdentifierNotMatchException(farmObjectIdentifier);
                    }
                }
            }

            SPSO12Log.Verbose("SPSO12SPBackupRestoreObjectParserUtil::GetSPBackupRestoreObject() Exited");
            return foundObject;
        }

        /// <summary>
        /// Turns size text of the form "&lt;number&gt; &lt;unit&gt;" into bytes using binary
        /// multiples. Examples: "10 MB" gives 10 × 1,048,576 = 10,485,760, and "8192 KB" gives
        /// 8,388,608. A unit other than KB, MB, GB or TB leaves the number unchanged as bytes.
        /// </summary>
        internal static UInt64 ParseDatabaseInuseSizeString(String dataSize)
        {
            SPSO12Log.Verbose("SPSO12SPBackupRestoreObjectParserUtil::ParseDatabaseInuseSizeString() Entered");
            UInt64 sizeBytes = 0;
            // spaceused format = 9999 KB, so eg:10 MB, 2 GB, 1 KB, split by ' '
            int splitIdx = dataSize.IndexOf(' ');
            // A splitIdx of -1 (no space) or 0 (leading space) means no number comes before the
            // unit, so input such as "512" or " KB" is rejected.
            if (splitIdx <= 0)
            {
                SPSO12Log.Debug("SPSO12SPBackupRestoreObjectParserUtil.ParseDatabaseInuseSizeString() input parameter \"dataSize\" Is Invalid Data");
                throw new SPSO12InvalidParameterException("SPSO12SPBackupRestoreObjectParserUtil.ParseDatabaseInuseSizeString", "dataSize");
            }

            // Everything before the first space is the number, and everything after it is the
            // unit. "10 MB" splits into "10" and "MB", and any further text stays in the unit and
            // makes it unrecognised.
            string sizeString = dataSize.Substring(0, splitIdx);
            string unitString = dataSize.Substring(splitIdx + 1, dataSize.Length - splitIdx - 1);

            // UInt64.Parse throws on decimals, minus signs or an empty number string. Inside
            // GetDatabaseInuseSize such a failure is caught and rethrown as
            // SPSO12SQLDataClientException.
            sizeBytes = System.UInt64.Parse(sizeString);
            // Units are compared case-insensitively through ToUpper, so "kb" and "KB" scale alike.
            if (unitString.ToUpper().Equals("KB"))
            {
                // Math.Pow returns a double, and the cast gives exactly 1,024; the larger powers
                // of two below also convert exactly.
                sizeBytes *= (UInt64)System.Math.Pow(2, 10);
            }
            else if (unitString.ToUpper().Equals("MB"))
            {
                sizeBytes *= (UInt64)System.Math.Pow(2, 20);
            }
            else if (unitString.ToUpper().Equals("GB"))
            {
                sizeBytes *= (UInt64)System.Math.Pow(2, 30);
            }
            else if (unitString.ToUpper().Equals("TB"))
            {
                sizeBytes *= (UInt64)System.Math.Pow(2, 40);
            }

            SPSO12Log.Verbose("SPSO12SPBackupRestoreObjectParserUtil::ParseDatabaseInuseSizeString() Exited");
            return sizeBytes;
        }
        /// <summary>
        /// Returns the bytes an SPDatabase node actually uses, counted as data plus index size from
        /// sp_spaceused. A node that is not an SPDatabase is rejected before any SQL runs. Any
        /// failure in the query or in parsing is logged and rethrown as
        /// SPSO12SQLDataClientException.
        /// </summary>
        internal static UInt64 GetDatabaseInuseSize(SPBackupRestoreObject spBRObject)
        {
            SPSO12Log.Verbose("SPSO12SPBackupRestoreObjectParserUtil::GetDatabaseInuseSize() Entered");
            UInt64 SizeBytes = 0;
            SPDatabase spDatabase = spBRObject.IBackupRestore as SPDatabase;
            if (null == spDatabase)
            {
                SPSO12Log.Debug("SPSO12SPBackupRestoreObjectParserUtil.GetDatabaseInuseSize() input parameter \"spBRObject\" Is Not a \"SPDatabase\"");
                // This throw is outside the try block, so callers get
                // SPSO12InvalidParameterException here rather than the SQL exception type.
                throw new SPSO12InvalidParameterException("SPSO12SPBackupRestoreObjectParserUtil.GetDatabaseInuseSize", "spBRObject");
            }
            try
            {
                using (SqlDataAdapter sqlDA = new SqlDataAdapter(SQLExecSpaceUsedString, spDatabase.DatabaseConnectionString))
                {
                    DataSet dataSet = new DataSet();
                    sqlDA.Fill(dataSet);
                    // sp_spaceused without a name returns two result sets for the current
                    // database, and the second holds reserved, data, index_size and unused as text
                    // such as "8192 KB". Only data and index_size are added: "8192 KB" plus "1024
                    // KB" gives 9,437,184 bytes.
                    string dataString = dataSet.Tables[1].Rows[0]["data"].ToString();
                    string indexString = dataSet.Tables[1].Rows[0]["index_size"].ToString();
                    SizeBytes = ParseDatabaseInuseSizeString(dataString);
                    // A parse failure here is caught by the handler below, so it also comes out as
                    // SPSO12SQLDataClientException.
                    SizeBytes += ParseDatabaseInuseSizeString(indexString);
                }
            }
            catch (Exception e)
            {
                // Logged at warning severity before being turned into the client exception; the
                // original exception is not passed on.
                SPSO12Message m = new SPSO12Message(e, SPSO12MessageSeverity.WARNING);
                SPSO12Log.Information(m, "SPSO12SPBackupRestoreObjectParserUtil::GetDatabaseInuseSize() Exception");
                SPSO12Log.Log(m);
                SPSO12Log.Debug("SPSO12SPBackupRestoreObjectParserUtil::GetDatabaseInuseSize() SQL Command Executing Error. Database Server = {0}, Database = {1}",
                                       spDatabase.Server.Address, spDatabase.Name);
                throw new SPSO12SQLDataClientException(spDatabase.Server.Address, spDatabase.Name);

            }
            SPSO12Log.Verbose("SPSO12SPBackupRestoreObjectParserUtil::GetDatabaseInuseSize() Exited");
            return SizeBytes;
        }
        /// <summary>
        /// Found none API to get IBackupRestore disk size, so estimate this by calculation.
        /// Algorithm: ObjectSize = max(1024, FileSizeByte or DatabaseInusedSize) + 2048, summed over the object and all its descendants;
        /// </summary>
        /// <param name="spBRObject"></param>
        /// <param name="inUse"></param>
        /// <returns></returns>
        internal static UInt64 GetDiskSizeRequiredSum(SPBackupRestoreObject spBRObject, bool inUse)
        {
            // Walks the subtree depth-first in pre-order, adding one estimate per node to a
            // running total that saturates at UInt64.MaxValue. Example: a root with
            // DiskSizeRequired 500 and one database child using 1,048,576 bytes (with inUse set)
            // gives (1,024 + 2,048) + (1,048,576 + 2,048) = 1,053,696.
            SPSO12Log.Verbose("SPSO12SPBackupRestoreObjectParserUtil::GetDiskSizeRequiredSum() Entered");
            UInt64 backupFileSizeSum = 0;
            Queue candidateQueue = new Queue();
            candidateQueue.Enqueue(spBRObject);
            while (0 != candidateQueue.Count)
            {
                SPBackupRestoreObject curObject = (candidateQueue.Dequeue() as SPBackupRestoreObject);
                UInt64 curObjectFileSizeSum = 0;
                // In-use size is queried only when inUse is set and the node is an SPDatabase. An
                // exception from GetDatabaseInuseSize is not caught here and aborts the whole sum.
                if (inUse && IsSPDatabase(curObject))
                {
                    curObjectFileSizeSum = GetDatabaseInuseSize(curObject);
                }
                else
                {
                    try
                    {
                        // Nodes whose runtime type name equals this literal are counted as 0,
                        // which the floor below raises to 1,024.
                        if (curObject.IBackupRestore.GetType().ToString().Equals("Microsoft.Office.Server.Search.Administration.BRIndexComponent"))
                        {
                            curObjectFileSizeSum = 0;
                        }
                        else 
                        {
                            // Reading DiskSizeRequired may throw; the handler below lets the walk
                            // continue.
                            curObjectFileSizeSum = curObject.IBackupRestore.DiskSizeRequired;
                        }
                    }
                    catch (Exception e)
                    {
                        // A node whose size cannot be read is logged and counted as 0, so it still
                        // contributes the floor plus the fixed overhead.
                        SPSO12Message m = new SPSO12Message(e, SPSO12MessageSeverity.ERROR);
                        SPSO12Log.Warning(m, "SPSO12SPBackupRestoreObjectParserUtil::GetDiskSizeRequiredSum() Exception");
                        SPSO12Log.Log(m);
                    }
                }
                // Every node counts as at least 1,024 bytes, so a node reporting 0 or 500
                // contributes 1,024 + 2,048 = 3,072.
                if (curObjectFileSizeSum < 1024)
                {
                    curObjectFileSizeSum = 1024;
                }
                curObjectFileSizeSum += 2048;
                // Adding the previous total into the current value lets the check below detect
                // overflow. In the default unchecked context an unsigned sum that wraps comes out
                // smaller than the previous total, and the total is then pinned at
                // UInt64.MaxValue. Later additions of at least 3,072 wrap again and keep it there.
                curObjectFileSizeSum += backupFileSizeSum;

                // check overflow
                if (curObjectFileSizeSum >= backupFileSizeSum)
                {
                    backupFileSizeSum = curObjectFileSizeSum;
                }
                else
                {
                    backupFileSizeSum = UInt64.MaxValue;
                }

                // Children go to the front and the remaining candidates follow, which gives
                // depth-first pre-order. For root R with children A and B, where A has child A1,
                // the order is R, A, A1, B.
                Queue newQueue = new Queue();
                foreach (SPBackupRestoreObject childObject in curObject.Children)
                {
                    newQueue.Enqueue(childObject);
                }
                foreach (SPBackupRestoreObject technologicalObject in candidateQueue)
                {
                    newQueue.Enqueue(technologicalObject);
                }
                candidateQueue = newQueue;
            }
            SPSO12Log.Verbose("SPSO12SPBackupRestoreObjectParserUtil::GetDiskSizeRequiredSum() Exited");
            // The total can never be below 3,072 for a one-node tree, because of the floor and the
            // fixed overhead.
            return backupFileSizeSum;
        }
    }
}
