/*
 * Holds fixed, fully qualified .NET type-name strings for SharePoint farm objects, grouped by
 * role: databases, shared and service applications, their proxies, search topology components,
 * diagnostics services and timer jobs. Nothing here computes anything; every member is an internal
 * static string field that other code in the assembly reads by name. Many entries form families
 * that share a namespace and differ only by a suffix such as Application, ApplicationProxy or
 * Database. The #region blocks only fold the source in an editor and have no effect on the values.
 */
using System;

namespace ObmeLix.Agent.SPSO12 {
    /// <summary>
    /// Static, so the class cannot be instantiated. The fields are plain static rather than const
    /// or readonly, so they are read from storage at run time, and any code in the assembly could
    /// assign a new value that every later reader would then see.
    /// </summary>
    internal static class SPSO12SPBackupRestoreObjectType
    {
        #region SharePoint2010
        // Database
        internal static string SPConfigurationDatabaseType = "Microsoft.SharePoint.Administration.SPConfigurationDatabase";

        // Shared services
        internal static string SharedResourceProviderType = "Microsoft.Office.Server.Administration.SharedResourceProvider";

        /// <summary>
        /// Like every value here, this string gives namespace and type name but no assembly name,
        /// in the form Type.FullName produces for a top-level type.
        /// </summary>
        internal static string SsoDatabaseType = "Microsoft.SharePoint.Portal.Administration.SsoDatabase";

        #region Shared Service Application

        // Shared service application
        //---------------------------------------------------------
        // Search Service
        internal static string SearchServiceType = "Microsoft.Office.Server.Search.Administration.SearchService";
        /// <summary>
        /// This type is in the Microsoft.SharePoint.Search namespace, while SearchServiceType is in
        /// Microsoft.Office.Server.Search, and the type name also adds an SP prefix.
        /// </summary>
        internal static string SPSearchServiceType = "Microsoft.SharePoint.Search.Administration.SPSearchService";

        /// <summary>
        /// Unlike its neighbours, this type name ends in Backup; it shares the InfoPath
        /// administration namespace with the forms entries further down.
        /// </summary>
        internal static string FormServiceBackupType = "Microsoft.Office.InfoPath.Server.Administration.FormsServiceBackup";

        // Secure Store Service Application
        internal static string SecureStoreServiceType = "Microsoft.Office.SecureStoreService.Server.SecureStoreService";

        /// <summary>
        /// ConversionServiceApplicationType further down uses the same namespace with Application
        /// appended to this type name.
        /// </summary>
        internal static string MossConversionServiceType = "Microsoft.Office.Web.Environment.Moss.ConversionService";

        // Visio Services
        internal static string VisioGraphicsServiceType = "Microsoft.Office.Visio.Server.Administration.VisioGraphicsService";

        // Business Data Connectivity Services
        #region BDC

        // Web Analytics Service
        internal static string MetadataWebServiceType = "Microsoft.SharePoint.Taxonomy.MetadataWebService";
        /// <summary>
        /// The BDC region holds this web analytics name and the metadata web service name above it;
        /// region labels have no effect on either value.
        /// </summary>
        internal static string WebAnalyticWebServiceType = "Microsoft.Office.Server.WebAnalytics.Administration.WebAnalyticsWebService";

        #endregion

        #region Proxy
        // Metadata Service Proxy
        internal static string MetadataWebServiceProxyType = "Microsoft.SharePoint.Taxonomy.MetadataWebServiceProxy";

        // Word Sevice Proxy
        internal static string WordServiceType = "Microsoft.Office.Word.Server.Service.WordService";

        // Business Data Connectivity Service Proxy
        internal static string BdcServiceType = "Microsoft.SharePoint.BusinessData.SharedService.BdcService";

        // Visio Graphics Service Proxy
        internal static string VisioGraphicsServiceProxyType = "Microsoft.Office.Visio.Server.Administration.VisioGraphicsServiceProxy";

        // Business Data Catalog Service Proxy
        internal static string BusinessDataCatalogServiceProxyType = "Microsoft.SharePoint.BusinessData.SharedService.BdcServiceProxy";

        //Session State Service Proxy
        internal static string StateServiceType = "Microsoft.Office.Server.Administration.StateService";

        /// <summary>
        /// The proxy name is StateServiceType with Proxy appended, in the same namespace.
        /// </summary>
        internal static string StateServiceProxyType = "Microsoft.Office.Server.Administration.StateServiceProxy";

        #endregion

        #endregion

        //User Profile Sevice
        internal static string UserProfileServiceType = "Microsoft.Office.Server.Administration.UserProfileService";
        /// <summary>
        /// Follows the same rule as the state service pair: the service name with Proxy appended.
        /// It sits outside the shared service application region but still inside the
        /// SharePoint2010 region.
        /// </summary>
        internal static string UserProfileServiceProxyType = "Microsoft.Office.Server.Administration.UserProfileServiceProxy";

        /// <summary>
        /// Uses the MossHost namespace segment, as the Excel entry below does; the matching
        /// application and proxy names appear later with Application and ApplicationProxy appended.
        /// </summary>
        internal static string AccessServerWebServiceType = "Microsoft.Office.Access.Server.MossHost.AccessServerWebService";

        // Search Administration Web Service Proxy
        internal static string SearchWebServiceManagerServiceProxyType = "Microsoft.Office.Server.Search.Administration.SearchWebServiceManagerServiceProxy";

        // Word Automation Service Proxy
        internal static string WordServiceProxyType = "Microsoft.Office.Word.Server.Service.WordServiceProxy";

        // Excel Calculation Service Proxy
        internal static string ExcelServerWebServiceType = "Microsoft.Office.Excel.Server.MossHost.ExcelServerWebService";

        // Secure Store Service Proxy
        internal static string SecureStoreServiceProxyType = "Microsoft.Office.SecureStoreService.Server.SecureStoreServiceProxy";

        // Web Analytics Web Service
        internal static string WebAnalyticsServiceProxyType = "Microsoft.Office.Server.WebAnalytics.Administration.WebAnalyticsServiceProxy";

        #endregion

        #region Diagnostics
        /// <summary>
        /// In the same Microsoft.SharePoint.Administration namespace as the configuration database
        /// name near the top of the class.
        /// </summary>
        internal static string SharePointAdminDiagnosticsServiceType = "Microsoft.SharePoint.Administration.SPDiagnosticsService";

        /// <summary>
        /// This entry, the one below and the Ceres entry later all share the short name
        /// DiagnosticsService, so only the namespace part of the string tells them apart.
        /// </summary>
        internal static string OfficeWebAdminDiagnosticsServiceType = "Microsoft.Office.Web.Admin.DiagnosticsService";

        /// <summary>
        /// Shares Microsoft.Office.Server.Administration with the shared resource provider, state
        /// and user profile names.
        /// </summary>
        internal static string OfficeServerAdminDiagnosticsServiceType = "Microsoft.Office.Server.Administration.DiagnosticsService";
        #endregion

        #region SSA backup objects

        /// <summary>
        /// This name and the next two share the Microsoft.SharePoint.Administration.Backup
        /// namespace and differ only in what follows SPBackupRestoreSharedServices: nothing,
        /// Applications or Proxies.
        /// </summary>
        internal static string SPBackupRestoreSharedServicesType = "Microsoft.SharePoint.Administration.Backup.SPBackupRestoreSharedServices";

        internal static string SPBackupRestoreSharedServicesApplicationsType = "Microsoft.SharePoint.Administration.Backup.SPBackupRestoreSharedServicesApplications";

        internal static string SPBackupRestoreSharedServicesProxiesType = "Microsoft.SharePoint.Administration.Backup.SPBackupRestoreSharedServicesProxies";

        /// <summary>
        /// The matching application, proxy and database names appear later under the SharePoint2013
        /// regions, formed by appending Application, ApplicationProxy and Database.
        /// </summary>
        internal static string ApplicationRegistryServiceType = "Microsoft.Office.Server.ApplicationRegistry.SharedService.ApplicationRegistryService";

        #endregion

        /// <summary>
        /// Declared outside any region, between the SSA backup objects and SharePoint2013 regions,
        /// like the workflow proxy name below it.
        /// </summary>
        internal static string SPRSDiagnosticsServiceType = "Microsoft.ReportingServices.SharePoint.Common.SPRSDiagnosticsService";

        /// <summary>
        /// Sits alone in the Microsoft.SharePoint.WorkflowServices namespace; no service or
        /// application name for this proxy appears in the class.
        /// </summary>
        internal static string WorkflowServiceProxyType = "Microsoft.SharePoint.WorkflowServices.WorkflowServiceProxy";

        #region SharePoint2013
        // Shared Services
        internal static string SPLicenseEntityMappingManagerType = "Microsoft.SharePoint.Administration.UserLicensing.SPLicenseEntityMappingManager";

        // Diagnostics
        internal static string CeresDiagnosticsAdminDiagnosticsServiceType = "Microsoft.Ceres.Diagnostics.Administration.DiagnosticsService";
        #endregion

        #region SharePoint2013 Shared Services Databases
        // Shared services databases
        //---------------------------------------------------------
        internal static string SharedDatabaseType = "Microsoft.Office.Server.Administration.SharedDatabase";
        #endregion

        #region SharePoint2013 Shared Services Applications
        // Shared service applications
        //---------------------------------------------------------

        // User Profile Service Application
        internal static string UserProfileApplicationType = "Microsoft.Office.Server.Administration.UserProfileApplication";

        // Session State Service Application
        internal static string SessionStateSharedApplicationType = "Microsoft.Office.Server.Administration.SessionStateSharedApplication";

        // Search Service Application
        internal static string SearchSharedApplicationType = "Microsoft.Office.Server.Search.Administration.SearchSharedApplication";
        /// <summary>
        /// Unlike most names in this region, this one ends in ServiceInstance; it uses the
        /// Microsoft.SharePoint.Search namespace of SPSearchServiceType rather than the Office
        /// search namespace.
        /// </summary>
        internal static string SPSearchServiceInstanceType = "Microsoft.SharePoint.Search.Administration.SPSearchServiceInstance";

        // Project Server Connection Service Application
        internal static string ProjectPSISharedApplicationType = "Microsoft.Office.Project.Server.Administration.ProjectPSISharedApplication";

        // Infopath Forms Service Application
        internal static string FormsServiceType = "Microsoft.Office.InfoPath.Server.Administration.FormsService";
        /// <summary>
        /// This name and the next two are collection types in the InfoPath administration
        /// namespace; ExemptUserAgentType later names the item type behind
        /// ExemptUserAgentCollectionType.
        /// </summary>
        internal static string DataConnectionFileCollectionType = "Microsoft.Office.InfoPath.Server.Administration.DataConnectionFileCollection";
        internal static string FormTemplateCollectionType = "Microsoft.Office.InfoPath.Server.Administration.FormTemplateCollection";
        internal static string ExemptUserAgentCollectionType = "Microsoft.Office.InfoPath.Server.Administration.ExemptUserAgentCollection";

        // Secure Store Service Application
        internal static string SecureStoreServiceApplicationType = "Microsoft.Office.SecureStoreService.Server.SecureStoreServiceApplication";

        /// <summary>
        /// The application counterpart of MossConversionServiceType: the same namespace with
        /// Application appended.
        /// </summary>
        internal static string ConversionServiceApplicationType = "Microsoft.Office.Web.Environment.Moss.ConversionServiceApplication";

        // Visio Services Application
        internal static string VisioGraphicsServiceApplicationType = "Microsoft.Office.Visio.Server.Administration.VisioGraphicsServiceApplication";

        // Managed Metadata Service Application
        internal static string MetadataWebServiceApplicationType = "Microsoft.SharePoint.Taxonomy.MetadataWebServiceApplication";

        // Web Analytics Service Application
        internal static string WebAnalyticsServiceApplicationType = "Microsoft.Office.Server.WebAnalytics.Administration.WebAnalyticsServiceApplication";
        #endregion

        #region SharePoint2013 Service Application Proxies

        // Metadata Service Proxy
        internal static string MetadataWebServiceApplicationProxyType = "Microsoft.SharePoint.Taxonomy.MetadataWebServiceApplicationProxy";

        // Search Service Function
        internal static string SearchServiceApplicationType = "Microsoft.Office.Server.Search.Administration.SearchServiceApplication";

        // Word Automation Service Function
        internal static string WordServiceApplicationType = "Microsoft.Office.Word.Server.Service.WordServiceApplication";

        // Business Data Connectivity Service Proxy
        internal static string BdcServiceApplicationType = "Microsoft.SharePoint.BusinessData.SharedService.BdcServiceApplication";

        // Visio Service Proxy
        internal static string VisioGraphicsServiceApplicationProxyType = "Microsoft.Office.Visio.Server.Administration.VisioGraphicsServiceApplicationProxy";

        // Business Data Catalog Service Proxy
        internal static string BdcServiceApplicationProxyType = "Microsoft.SharePoint.BusinessData.SharedService.BdcServiceApplicationProxy";

        // Session State Service Proxy
        internal static string StateServiceApplicationType = "Microsoft.Office.Server.Administration.StateServiceApplication";

        /// <summary>
        /// Differs from StateServiceApplicationType above only by the Proxy suffix; both are in
        /// Microsoft.Office.Server.Administration.
        /// </summary>
        internal static string StateServiceApplicationProxyType = "Microsoft.Office.Server.Administration.StateServiceApplicationProxy";

        // User Profile Sevice Proxy
        internal static string UserProfileApplicationProxyType = "Microsoft.Office.Server.Administration.UserProfileApplicationProxy";

        // Access Services Service Proxy
        internal static string AccessServerWebServiceApplicationType = "Microsoft.Office.Access.Server.MossHost.AccessServerWebServiceApplication";

        // Search Administration Web Service Proxy
        internal static string SearchServiceApplicationProxyType = "Microsoft.Office.Server.Search.Administration.SearchServiceApplicationProxy";

        // Word Automation Service Proxy
        internal static string WordServiceApplicationProxyType = "Microsoft.Office.Word.Server.Service.WordServiceApplicationProxy";

        // Excel Calculation Service Proxy
        internal static string ExcelServerWebServiceApplicationType = "Microsoft.Office.Excel.Server.MossHost.ExcelServerWebServiceApplication";

        // Secure Store Service Proxy
        internal static string SecureStoreServiceApplicationProxyType = "Microsoft.Office.SecureStoreService.Server.SecureStoreServiceApplicationProxy";

        // Web Analytics Web Service
        internal static string WebAnalyticsServiceApplicationProxyType = "Microsoft.Office.Server.WebAnalytics.Administration.WebAnalyticsServiceApplicationProxy";

        /// <summary>
        /// This name, the proxy below and BIMonitoringServiceDatabaseType later form one family in
        /// the Microsoft.PerformancePoint.Scorecards namespace.
        /// </summary>
        internal static string BIMonitoringServiceApplicationType = "Microsoft.PerformancePoint.Scorecards.BIMonitoringServiceApplication";

        /// <summary>
        /// The application name with Proxy appended.
        /// </summary>
        internal static string BIMonitoringServiceApplicationProxyType = "Microsoft.PerformancePoint.Scorecards.BIMonitoringServiceApplicationProxy";

        /// <summary>
        /// The application member of the application registry family, whose base name sits in the
        /// SSA backup objects region.
        /// </summary>
        internal static string ApplicationRegistryServiceApplicationType = "Microsoft.Office.Server.ApplicationRegistry.SharedService.ApplicationRegistryServiceApplication";

        #endregion

        #region SharePoint2013 Service Application Databases
        // Service application databases
        //---------------------------------------------------------

        // Search Service Database
        internal static string SearchSharedDatabaseType = "Microsoft.Office.Server.Search.Administration.SearchSharedDatabase";
        /// <summary>
        /// Uses the Microsoft.SharePoint.Search namespace and the SP prefix, while
        /// SearchSharedDatabaseType above uses the Office search namespace.
        /// </summary>
        internal static string SPSearchDatabaseType = "Microsoft.SharePoint.Search.Administration.SPSearchDatabase";

        // Infopath Forms Service Application
        internal static string ExemptUserAgentType = "Microsoft.Office.InfoPath.Server.Administration.ExemptUserAgent";

        // Secure Store Service Application
        internal static string SecureStoreServiceDatabaseType = "Microsoft.Office.SecureStoreService.Server.SecureStoreServiceDatabase";
        #endregion

        #region SharePoint2013 Service Application Timer
        // Job definitions
        //---------------------------------------------------------

        internal static string SPWorkflowFailOverJobDefinitionType = "Microsoft.SharePoint.Administration.SPWorkflowFailOverJobDefinition";
        /// <summary>
        /// Names from Microsoft.SharePoint.Publishing.Internal are mixed with
        /// Microsoft.SharePoint.Administration ones in this region; their order has no bearing on
        /// any value.
        /// </summary>
        internal static string UnpublishJobDefinitionType = "Microsoft.SharePoint.Publishing.Internal.UnpublishJobDefinition";
        internal static string SPSolutionDailyResourceUsageJobDefinitionType = "Microsoft.SharePoint.Administration.SPSolutionDailyResourceUsageJobDefinition";
        internal static string SPAuditLogTrimmingJobDefinitionType = "Microsoft.SharePoint.Administration.SPAuditLogTrimmingJobDefinition";
        /// <summary>
        /// The type name is spelled PropogateVariationPageJobDefinition here, while
        /// PropagateListItemJobType further down uses Propagate; each string holds its text exactly
        /// as written.
        /// </summary>
        internal static string PropogateVariationPageJobDefinitionType = "Microsoft.SharePoint.Publishing.Internal.PropogateVariationPageJobDefinition";
        internal static string SPChangeLogJobDefinitionType = "Microsoft.SharePoint.Administration.SPChangeLogJobDefinition";
        /// <summary>
        /// Pairs by theme with SPSiteDeletionJobDefinitionType in the site collection jobs region;
        /// both live in Microsoft.SharePoint.Administration.
        /// </summary>
        internal static string SPDeadSiteDeleteJobDefinitionType = "Microsoft.SharePoint.Administration.SPDeadSiteDeleteJobDefinition";
        internal static string SPImmediateAlertsJobDefinitionType = "Microsoft.SharePoint.Administration.SPImmediateAlertsJobDefinition";
        internal static string SPSolutionResourceUsageUpdateJobDefinitionType = "Microsoft.SharePoint.Administration.SPSolutionResourceUsageUpdateJobDefinition";
        /// <summary>
        /// Like every job name in this region, it ends in JobDefinition.
        /// </summary>
        internal static string SPRecycleBinCleanupJobDefinitionType = "Microsoft.SharePoint.Administration.SPRecycleBinCleanupJobDefinition";
        internal static string SPUsageAnalysisJobDefinitionType = "Microsoft.SharePoint.Administration.SPUsageAnalysisJobDefinition";
        internal static string SPDiskQuotaWarningJobDefinitionType = "Microsoft.SharePoint.Administration.SPDiskQuotaWarningJobDefinition";
        internal static string SPSolutionResourceUsageLogJobDefinitionType = "Microsoft.SharePoint.Administration.SPSolutionResourceUsageLogJobDefinition";
        /// <summary>
        /// The workflow clean-up job; SPWorkflowFailOverJobDefinitionType at the top of the region
        /// is the other workflow job here.
        /// </summary>
        internal static string SPWorkflowAutoCleanJobDefinitionType = "Microsoft.SharePoint.Administration.SPWorkflowAutoCleanJobDefinition";
        #endregion

        #region SharePoint2013 Service Application Databases Index
        // Service application databases index
        //---------------------------------------------------------
        internal static string MetadataWebServiceDatabaseType = "Microsoft.SharePoint.Taxonomy.MetadataWebServiceDatabase";
        /// <summary>
        /// This warehouse-style pair shares the WebAnalytics administration namespace with the web
        /// analytics service and proxy names.
        /// </summary>
        internal static string WebAnalyticsStagerDatabaseType = "Microsoft.Office.Server.WebAnalytics.Administration.WebAnalyticsStagerDatabase";
        internal static string WebAnalyticsWarehouseDatabaseType = "Microsoft.Office.Server.WebAnalytics.Administration.WebAnalyticsWarehouseDatabase";
        /// <summary>
        /// This name and the next two are search databases in
        /// Microsoft.Office.Server.Search.Administration; the links and analytics reporting
        /// databases appear near the end of the class.
        /// </summary>
        internal static string SearchAdminDatabaseType = "Microsoft.Office.Server.Search.Administration.SearchAdminDatabase";
        internal static string SearchPropertyStoreDatabaseType = "Microsoft.Office.Server.Search.Administration.SearchPropertyStoreDatabase";
        internal static string SearchGathererDatabaseType = "Microsoft.Office.Server.Search.Administration.SearchGathererDatabase";
        /// <summary>
        /// A type named QueueDatabase appears twice: here under the Word server service and later
        /// under TranslationServices, so only the namespace separates them.
        /// </summary>
        internal static string QueueDatabaseType = "Microsoft.Office.Word.Server.Service.QueueDatabase";
        /// <summary>
        /// Completes the BDC family with BdcServiceType, BdcServiceApplicationType and
        /// BdcServiceApplicationProxyType.
        /// </summary>
        internal static string BdcServiceDatabaseType = "Microsoft.SharePoint.BusinessData.SharedService.BdcServiceDatabase";
        #endregion

        #region SharePoint2013 Service Application Topology
        // Service application topology
        //---------------------------------------------------------
        internal static string BRAdminComponentType = "Microsoft.Office.Server.Search.Administration.BRAdminComponent";
        #endregion

        #region User Profile Service Databases
        /// <summary>
        /// Shares Microsoft.Office.Server.Administration with the state service and state service
        /// application names, though the region label groups it with user profile databases.
        /// </summary>
        internal static string StateDatabaseType = "Microsoft.Office.Server.Administration.StateDatabase";
        internal static string ProfileDatabaseType = "Microsoft.Office.Server.Administration.ProfileDatabase";
        internal static string SynchronizationDatabaseType = "Microsoft.Office.Server.Administration.SynchronizationDatabase";
        /// <summary>
        /// The four databases in this region share one namespace and differ only in the word before
        /// Database.
        /// </summary>
        internal static string SocialDatabaseType = "Microsoft.Office.Server.Administration.SocialDatabase";
        #endregion

        #region Content Search Index Components
        /// <summary>
        /// One of the BR search components in Microsoft.Office.Server.Search.Administration, along
        /// with the admin, crawl, query, topology and index component names.
        /// </summary>
        internal static string BRIndexPartitionType = "Microsoft.Office.Server.Search.Administration.BRIndexPartition";
        #endregion

        #region Crawl Components
        /// <summary>
        /// Kept in its own region, though it shares its namespace and BR prefix with the other
        /// search component names.
        /// </summary>
        internal static string BRCrawlComponentType = "Microsoft.Office.Server.Search.Administration.BRCrawlComponent";
        #endregion

        #region SharePoint2013 Web Application Jobs
        //Alternate URL collection
        internal static string SPAlternateUrlCollectionType = "Microsoft.SharePoint.Administration.SPAlternateUrlCollection";
        #endregion

        #region SharePoint2013 Site Collection Jobs

        /// <summary>
        /// This region mixes Microsoft.SharePoint.Administration, Taxonomy and Publishing.Internal
        /// namespaces; the region label groups them only in the editor.
        /// </summary>
        internal static string SPUpgradeWorkItemJobDefinitionType = "Microsoft.SharePoint.Administration.SPUpgradeWorkItemJobDefinition";
        internal static string SPSiteDeletionJobDefinitionType = "Microsoft.SharePoint.Administration.SPSiteDeletionJobDefinition";
        internal static string SubscriberTimerJobDefinitionType = "Microsoft.SharePoint.Taxonomy.ContentTypeSync.Internal.SubscriberTimerJobDefinition";
        internal static string UpdateHiddenListJobDefinitionType = "Microsoft.SharePoint.Taxonomy.UpdateHiddenListJobDefinition";
        /// <summary>
        /// This variation job and the next two differ only by Page, Site or Hierarchies before
        /// JobDefinition.
        /// </summary>
        internal static string CreateVariationPageJobDefinitionType = "Microsoft.SharePoint.Publishing.Internal.CreateVariationPageJobDefinition";
        internal static string CreateVariationSiteJobDefinitionType = "Microsoft.SharePoint.Publishing.Internal.CreateVariationSiteJobDefinition";
        internal static string CreateVariationHierarchiesJobDefinitionType = "Microsoft.SharePoint.Publishing.Internal.CreateVariationHierarchiesJobDefinition";

        #endregion

        #region User Profile Service Jobs
        /// <summary>
        /// The plus sign marks LanguageSynchronizationJob as a type nested in
        /// UserProfileApplication, the separator Type.FullName uses for nested types; a dot in its
        /// place would name a different, top-level type.
        /// </summary>
        internal static string LanguageSynchronizationJobType = "Microsoft.Office.Server.Administration.UserProfileApplication+LanguageSynchronizationJob";
        internal static string ILMProfileSynchronizationJobType = "Microsoft.Office.Server.Administration.ILMProfileSynchronizationJob";
        /// <summary>
        /// This name and the next three share the Microsoft.Office.Server.UserProfiles namespace,
        /// while the jobs before them use Microsoft.Office.Server.Administration.
        /// </summary>
        internal static string UserProfileChangeJobType = "Microsoft.Office.Server.UserProfiles.UserProfileChangeJob";
        internal static string UserProfileImportJobType = "Microsoft.Office.Server.UserProfiles.UserProfileImportJob";
        internal static string UserProfileChangeCleanupJobType = "Microsoft.Office.Server.UserProfiles.UserProfileChangeCleanupJob";
        internal static string MySiteEmailJobType = "Microsoft.Office.Server.UserProfiles.MySiteEmailJob";
        /// <summary>
        /// Unlike its neighbours, this job sits in the Microsoft.Office.Server.Audience namespace.
        /// </summary>
        internal static string AudienceCompilationJobType = "Microsoft.Office.Server.Audience.AudienceCompilationJob";
        /// <summary>
        /// Shares Microsoft.Office.Server.SocialData with SocialDataMaintenanceJobType in the
        /// second user profile jobs region.
        /// </summary>
        internal static string SocialRatingSyncJobType = "Microsoft.Office.Server.SocialData.SocialRatingSyncJob";
        #endregion

        #region Records Management Service Jobs
        /// <summary>
        /// The first four names here share Microsoft.Office.RecordsManagement.Internal and end in
        /// JobDefinition.
        /// </summary>
        internal static string ExpirationJobDefinitionType = "Microsoft.Office.RecordsManagement.Internal.ExpirationJobDefinition";
        internal static string HoldReportJobDefinitionType = "Microsoft.Office.RecordsManagement.Internal.HoldReportJobDefinition";
        internal static string PolicyUpdatesJobDefinitionType = "Microsoft.Office.RecordsManagement.Internal.PolicyUpdatesJobDefinition";
        internal static string RecordsRepositoryJobDefinitionType = "Microsoft.Office.RecordsManagement.Internal.RecordsRepositoryJobDefinition";
        /// <summary>
        /// This name and the next end in WIJD rather than JobDefinition, and the next sits in
        /// Microsoft.Office.Workflow rather than a records management namespace.
        /// </summary>
        internal static string SearchAndProcessWIJDType = "Microsoft.Office.RecordsManagement.SearchAndProcess.SearchAndProcessWIJD";
        internal static string BulkWorkflowWIJDType = "Microsoft.Office.Workflow.BulkWorkflowWIJD";
        /// <summary>
        /// This name and the next two share Microsoft.Office.DocumentManagement.Internal, as
        /// DocumentSetTemplateUpdateJobDefinitionType does later.
        /// </summary>
        internal static string DocIdEnableWorkItemJobDefinitionType = "Microsoft.Office.DocumentManagement.Internal.DocIdEnableWorkItemJobDefinition";
        internal static string DocIdWorkItemJobDefinitionType = "Microsoft.Office.DocumentManagement.Internal.DocIdWorkItemJobDefinition";
        internal static string DocumentSetMetadataSyncJobDefinitionType = "Microsoft.Office.DocumentManagement.Internal.DocumentSetMetadataSyncJobDefinition";
        #endregion

        #region User Profile Service Jobs
        /// <summary>
        /// This region repeats an earlier label; repeated labels are allowed and change nothing.
        /// </summary>
        internal static string ActivityFeedCleanupUPAJobType = "Microsoft.Office.Server.ActivityFeed.ActivityFeedCleanupUPAJob";
        internal static string ActivityFeedUPAJobType = "Microsoft.Office.Server.ActivityFeed.ActivityFeedUPAJob";
        internal static string SocialDataMaintenanceJobType = "Microsoft.Office.Server.SocialData.SocialDataMaintenanceJob";
        #endregion

        #region SharePoint2013 Service Application Database
        //
        // Service application databases
        //---------------------------------------------------------
        internal static string ApplicationRegistryServiceDatabaseType = "Microsoft.Office.Server.ApplicationRegistry.SharedService.ApplicationRegistryServiceDatabase";
        /// <summary>
        /// Completes the PerformancePoint family with the application and proxy names above.
        /// </summary>
        internal static string BIMonitoringServiceDatabaseType = "Microsoft.PerformancePoint.Scorecards.BIMonitoringServiceDatabase";
        #endregion

        #region SharePoint2013 Shared Services Service Application Proxies
        //
        // Shared service application
        //---------------------------------------------------------
        // Application Registry Service Application
        // Proxy
        internal static string ApplicationRegistryServiceApplicationProxyType = "Microsoft.Office.Server.ApplicationRegistry.SharedService.ApplicationRegistryServiceApplicationProxy";
        #endregion

        #region SharePoint2013.0 SharePoint Innovation Jobs

        // Auxiliary Content
        internal static string SPFileFragmentsTableCleanupJobDefinitionType = "Microsoft.SharePoint.Administration.SPFileFragmentsTableCleanupJobDefinition";
        /// <summary>
        /// Unlike the clean-up job above it, this type name ends in Job rather than JobDefinition.
        /// </summary>
        internal static string SPFileFragmentsUserDataDeletionJobType = "Microsoft.SharePoint.Administration.SPFileFragmentsUserDataDeletionJob";

        // Claims Provider Managers
        internal static string SPSecurityTokenServiceApplicationType = "Microsoft.SharePoint.Administration.Claims.SPSecurityTokenServiceApplication";
        /// <summary>
        /// The claims names share Microsoft.SharePoint.Administration.Claims and differ only in the
        /// type name.
        /// </summary>
        internal static string SPClaimEncodingManagerType = "Microsoft.SharePoint.Administration.Claims.SPClaimEncodingManager";
        internal static string SPSecurityTokenServiceManagerType = "Microsoft.SharePoint.Administration.Claims.SPSecurityTokenServiceManager";
        internal static string SPClaimProviderManagerType = "Microsoft.SharePoint.Administration.Claims.SPClaimProviderManager";

        // Work Management Service Application
        internal static string WorkManagementServiceApplicationType = "Microsoft.Office.Server.WorkManagement.WorkManagementServiceApplication";
        /// <summary>
        /// The proxy adds an Internal namespace segment that the application name lacks, so this
        /// pair differs by more than the Proxy suffix.
        /// </summary>
        internal static string WorkManagementServiceApplicationProxyType = "Microsoft.Office.Server.WorkManagement.Internal.WorkManagementServiceApplicationProxy";

        // Access Services
        internal static string AccessServicesWebServiceApplicationType = "Microsoft.Office.Access.Services.MossHost.AccessServicesWebServiceApplication";
        /// <summary>
        /// Uses Microsoft.Office.Access.Services.MossHost, while the older access names use
        /// Access.Server; only the namespace separates the two families.
        /// </summary>
        internal static string AccessServicesWebServiceApplicationProxyType = "Microsoft.Office.Access.Services.MossHost.AccessServicesWebServiceApplicationProxy";

        // Machine Translation Service
        internal static string TranslationServiceApplicationType = "Microsoft.Office.TranslationServices.TranslationServiceApplication";
        /// <summary>
        /// The application name with Proxy appended, in the same TranslationServices namespace.
        /// </summary>
        internal static string TranslationServiceApplicationProxyType = "Microsoft.Office.TranslationServices.TranslationServiceApplicationProxy";

        // Power Point Conversion Service
        internal static string PowerPointConversionServiceApplicationType = "Microsoft.Office.Server.PowerPoint.Administration.PowerPointConversionServiceApplication";
        /// <summary>
        /// The application name with Proxy appended, in the PowerPoint administration namespace.
        /// </summary>
        internal static string PowerPointConversionServiceApplicationProxyType = "Microsoft.Office.Server.PowerPoint.Administration.PowerPointConversionServiceApplicationProxy";

        //---- Access Services 2010 type class ----
        internal static string AccessServerWebServiceApplicationProxyType = "Microsoft.Office.Access.Server.MossHost.AccessServerWebServiceApplicationProxy";

        // App Management Service
        internal static string AppManagementServiceApplicationType = "Microsoft.SharePoint.AppManagement.AppManagementServiceApplication";
        /// <summary>
        /// The application name with Proxy appended; AppManagementServiceDatabaseType near the end
        /// completes this family.
        /// </summary>
        internal static string AppManagementServiceApplicationProxyType = "Microsoft.SharePoint.AppManagement.AppManagementServiceApplicationProxy";

        // Jobs
        internal static string PreservationJobDefinitionType = "Microsoft.Office.RecordsManagement.Preservation.PreservationJobDefinition";
        /// <summary>
        /// The jobs in this group come from several namespaces: education, search, records
        /// management, translation, document management and publishing.
        /// </summary>
        internal static string EducationBulkOperationJobType = "Microsoft.Office.Education.Institution.Jobs.EducationBulkOperationJob";
        internal static string VideoQueryRuleProvisionerJobDefinitionType = "Microsoft.Office.Server.Search.Administration.VideoQueryRuleProvisionerJobDefinition";
        internal static string ProjectPolicyTeamMailBoxJobDefinitionType = "Microsoft.Office.RecordsManagement.InformationPolicy.ProjectPolicyTeamMailBoxJobDefinition";
        /// <summary>
        /// The export job's import counterpart, TranslationImportTimerJobDefinitionType, ends this
        /// group.
        /// </summary>
        internal static string TranslationExportTimerJobDefinitionType = "Microsoft.SharePoint.Translation.TranslationExportTimerJobDefinition";
        internal static string DocumentSetTemplateUpdateJobDefinitionType = "Microsoft.Office.DocumentManagement.Internal.DocumentSetTemplateUpdateJobDefinition";
        /// <summary>
        /// Spelled Propagate, unlike the variation page job name in the timer region.
        /// </summary>
        internal static string PropagateListItemJobType = "Microsoft.SharePoint.Publishing.Internal.PropagateListItemJob";
        internal static string PersistedNavigationTermSetSyncJobDefinitionType = "Microsoft.SharePoint.Publishing.Internal.PersistedNavigationTermSetSyncJobDefinition";
        internal static string TranslationImportTimerJobDefinitionType = "Microsoft.SharePoint.Translation.TranslationImportTimerJobDefinition";
        #endregion

        #region SharePoint2013.0 Service Application Topology Index
        //
        // Service application topology
        //---------------------------------------------------------

        // Query
        internal static string BRQueryComponentType = "Microsoft.Office.Server.Search.Administration.BRQueryComponent";

        // SPResource
        internal static string SPIisWebServiceApplicationProxyType = "Microsoft.SharePoint.Administration.SPIisWebServiceApplicationProxy";

        /// <summary>
        /// Joins the admin, crawl, index partition, query and index component names as the BR
        /// search components.
        /// </summary>
        internal static string BRTopologyComponentType = "Microsoft.Office.Server.Search.Administration.BRTopologyComponent";
        /// <summary>
        /// Differs from BRIndexPartitionType by ending in Component rather than Partition.
        /// </summary>
        internal static string BRIndexComponentType = "Microsoft.Office.Server.Search.Administration.BRIndexComponent";
        #endregion

        #region SharePoint2013.0 Service Application Database Index
        //
        // Service application databases
        //---------------------------------------------------------
        internal static string SearchLinksDatabaseType = "Microsoft.Office.Server.Search.Administration.SearchLinksDatabase";
        /// <summary>
        /// One of the search databases in Microsoft.Office.Server.Search.Administration, next to
        /// the links database above.
        /// </summary>
        internal static string SearchAnalyticsReportingDatabaseType = "Microsoft.Office.Server.Search.Administration.SearchAnalyticsReportingDatabase";
        internal static string AppManagementServiceDatabaseType = "Microsoft.SharePoint.AppManagement.AppManagementServiceDatabase";
        /// <summary>
        /// Shares the short name QueueDatabase with the Word service queue database; the
        /// TranslationServices namespace tells them apart.
        /// </summary>
        internal static string TranslationServicesQueueDatabaseType = "Microsoft.Office.TranslationServices.QueueDatabase";

        #endregion
    }
}
