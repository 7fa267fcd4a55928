using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Detail types are grouped by hundreds: 1xx farm, 2xx services, 3xx web applications, 4xx
    /// databases, 5xx sites, 6xx webs, 7xx lists, 8xx items and files, 9xx versions.
    /// </summary>
    [Guid("82C92BBC-1DEC-42b4-9DEC-CAA261A71FCE")]
    public enum SPSO12SPBackupRestoreObjectDetailType : UInt32
    {
        /// <summary>
        /// Zero marks a type that could not be classified.
        /// </summary>
        Unknown = 0,

        // Farm & Services
        Farm = 101,
        ConfigurationDatabase = 201,
        UserWebService = 202,
        WSSAdministrationWebService = 203,
        SharedServiceProvider = 204,
        GlobalSearchSettings = 205,
        SsoDatabase = 206,
        WSSServicesSearch = 207,  //This sheet is not rendered in the GLOBAL SEARCH SETTINGS page, but should be backed up (populated via Get-SPFarmConfig -includechildren).     
        /// <summary>
        /// Types whose names end in CanConfigOnlyBak mark objects that support configuration-only
        /// backup; keep them distinct from their base types.
        /// </summary>
        ServiceCanConfigOnlyBak = 208,//Service can do config only backup
        IISWebService = 209 ,
        IISWebServiceProxy = 210,   //IISWebServiceProxy is allowed.
        ServiceProxy = 211,
        InfoPathFormsServices = 212,    // The special object for InfoPathFormsServices which need to be backup
        IISWebServiceCanConfigOnlyBak = 213,//IISWebService Can do config only restore
        WindowsService = 214,
        DiagnosticsServiceBase = 215,
        WindowsServiceCanConfigOnlyBak = 216,
        PersistedUpgradableObject = 217,
        Service = 218,

        // Farm Web Applications
        UserWebApplication = 301,
        WSSAdministrationWebApplication = 302,    
        SSPAdministrationWebApplication = 303,   
        SSPDatabase = 304,
        SSPUserProfileApplication=305,
        SSPSessionStateSharedApplication=306,
        SSPSearchIndex = 307,   //307 is used SSPSearchIndex is also a tree node.
        WSSSearchinstance = 308,//the 308 is used for the SLItemInit in order to make the step progress right.It will also use as Web node's tree node.
        ProjectPSISharedApplication = 309 ,
        IISWebServiceApplication = 310,
        ServiceApplicationCanConfigOnlyBak = 311,//Service Application can do config only backup
        IISWebServiceApplicationProxy = 312,
        ServiceApplicationProxyCanConfigOnlyBak = 313,
        SearchServiceApplicationProxy = 314,//SearchServiceApplicationProxy can do backup/restore
        PersistedChildCollection = 315,//Set to match the Object Id as Microsoft defined.
        IISWebServiceApplicationCanConfigOnlyBak = 316,//IISWebServiceApplication Can do config only restore
        ServiceApplication = 317,
        UserCodeLoadBalancerProvider = 318,
        // Farm Web Applications Content Database
        UserWebApplicationContentDatabase = 401,
        WSSAdministrationWebApplicationContentDatabase = 402,     
        SSPAdministrationWebApplicationContentDatabase = 403,   
        SSPSearchIndexDatabase = 404,  
        WSSSearchInstanceDatabase = 405,
        BRSearchComponect = 406,//the 406 is used for SSP Search Index database's BRsearchcomponect IdMapping
        UserWebApplicationAlternateUrlCollection = 407,
        SearchServiceApplicationBRIndexPartition = 408,//SearchServiceApplicationBRIndexPartition is allowed.
        StateDatabase = 409,
        BaseDataBase = 410,
        BackupGroup = 411,
        InfoPathFormsServiceExemptUserAgent = 412,
        /// <summary>
        /// Database type that is shown in the tree but cannot be picked for backup.
        /// </summary>
        SPDatabaseCantSelectBak = 413,//which cannot select for backup
        SPDatabase =414,
        SearchDatabaseCantSelectBak = 415,
        SearchDatabase = 416,
        ServiceApplicationProxy = 417,
        PersistedObject = 418,//Set to match the Object Id as Microsoft defined.
        // WSSSite
        Site = 502,

        // WSSWeb
        Web = 601, //601 to 650 is assigned to SPWebApplication

        // SPList
        DocumentLibray = 701,
        Announcement = 702,
        GeneralList = 703,

        // SPListItem
        ListItem = 801,

        // SPFile
        File = 802,

        /// <summary>
        /// Shares the 8xx group with ListItem and File because all three are item-level objects.
        /// </summary>
        Folder = 803,

        // SPVersion 901 to 905 is assigned to SPList
        Version = 901,
    }
}
